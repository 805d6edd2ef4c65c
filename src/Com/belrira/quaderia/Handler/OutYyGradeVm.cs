/*
 * Computes the weights of one grade of outgoing stock: the weight of its channels plus any
 * leftover weight. Derived values read the current lists on every access, so changing the channel
 * list or the leftover object changes the results at once.
 */
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using System.Collections.Generic;
using System.Linq;

namespace Com.belrira.quaderia.Handler
{

	public class OutYyGradeVm
	{
		public string DjCode
		{
			get;
			set;
		}

		/// <summary>
		/// 通道集合
		/// </summary>
		public List<OutChannelVm> ChannelList
		{
			get;
			set;
		}

		/// <summary>
		/// 余烟
		/// </summary>
		public OutYyRemainVm YyRemain
		{
			get; set;
		}

		/// <summary>
		/// 每框最大重量
		/// </summary>
		public float PerKuangMaxWeight
		{
			get; set;
		}

		/// <summary>
		/// A missing leftover or a negative weight counts as zero, so a weight of -2.5 gives 0
		/// rather than lowering the total.
		/// </summary>
		public float RemainWeight
		{
			get
			{
				if (this.YyRemain == null)
				{
					return 0;
				}
				if (this.YyRemain.Weight < 0)
				{
					return 0;
				}
				return this.YyRemain.Weight;
			}
		}

		/// <summary>
		/// 通道个数
		/// </summary>
		public int ChannelCount
		{
			get
			{
				if (this.ChannelList == null)
				{
					return 0;
				}
				// Only channels whose IsEmpty is false are counted.
				return this.ChannelList.Where(x => !x.IsEmpty).Count();
			}
		}

		/// <summary>
		/// 通道总重量
		/// </summary>
		public float ChannelTotalWeight
		{
			get
			{
				if (this.ChannelCount <= 0)
				{
					return 0;
				}
				// Once at least one channel is non-empty, every channel in the list is summed,
				// empty ones included; with none non-empty the result is 0.
				return this.ChannelList.Sum(x => x.TotalWeight);
			}
		}

		/// <summary>
		/// 等级总重量
		/// </summary>
		public float TotalWeight
		{
			get
			{
				// Both parts are already clamped or zeroed, so this sum is never made lower by a
				// negative leftover weight.
				return this.ChannelTotalWeight + this.RemainWeight;
			}
		}
	}
}
