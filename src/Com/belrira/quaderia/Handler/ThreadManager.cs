/*
 * Holds three worker thread objects and creates each one lazily the first time its property is
 * read. The two write callbacks route PLC writes requested by the workers through
 * SortDevice.Instance.PlcTool.
 */
using Com.Common;
using Com.Toolkit.ThreadEx;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;


namespace Com.belrira.quaderia.Handler
{
	public class ThreadManager
	{
		private ReceiveYkjlThread _receiveYkjl = null;
		private InOrOutThread _inOrOut = null;
		private OpWeightThread _opWeight = null;

		public InOrOutThread InOrOut
		{
			get
			{
				if (null == this._inOrOut)
				{
					this._inOrOut = new InOrOutThread();
					// Handlers are attached before Register is called and only once, because the
					// object is created only when the field is still null.
					this._inOrOut.OnWritePlcData += OnWritePlcData;
					this._inOrOut.OnWriteTPlcData += OnWriteTPlcData;
					this._inOrOut.Register("烟框出入库处理线程");
				}
				return this._inOrOut;
			}
		}

		public ReceiveYkjlThread ReceiveYkjl
		{
			get
			{
				if (null == this._receiveYkjl )
				{
					this._receiveYkjl = new ReceiveYkjlThread();
					this._receiveYkjl.Register("接收烟框数据处理线程");
				}
				return this._receiveYkjl;
			}
		}

		public OpWeightThread OpWeight
		{
			get
			{
				if (null == this._opWeight)
				{
					this._opWeight = new OpWeightThread();
					this._opWeight.OnWritePlcData += OnWritePlcData;
					this._opWeight.Register("烟框配重处理线程");
				}
				return this._opWeight;
			}
		}

		private bool OnWritePlcData(int plcIndex,string itemName,int[] data)
		{
			return	SortDevice.Instance.PlcTool.SetPlcData(plcIndex, itemName, data);
			
		}
		/// <summary>
		/// Only float arrays are forwarded to the PLC; any other payload type is rejected and the
		/// write reports false.
		/// </summary>
		private bool OnWriteTPlcData(int plcIndex, string itemName, object data)
		{
				if (data is float[])
				{
				float[] f = (float[])data;
				return SortDevice.Instance.PlcTool.SetPlcData(plcIndex, itemName,f);
				}
				return false;
		}
	}
}
