/*
 * Plain data holder for one box: id, number, RFID, grade code and name, weight, channel, state,
 * the IsCreateInData and IsGoBreakChannel flags and a list of detail ids; it has no logic.
 */
using Com.belrira.quaderia.Db;
using System.Collections.Generic;

namespace Com.belrira.quaderia.Handler
{
    /// <summary>
    /// 烟框数据模型
    /// </summary>
    public class InYkVm
    {
        public long Id { get; set; }
        public int Number { get; set; }
        public string Rfid { get; set; }
        public string DjCode { get; set; }
        public string DjName { get; set; }
        public float Weight { get; set; }
        public int ChannelNo { get; set; }
        /// <summary>
        /// 是否重新生成入库数据
        /// </summary>
        public bool IsCreateInData { get; set; }
        /// <summary>
        ///是否进入的烟道号应该是花叶道
        /// </summary>
        public bool IsGoBreakChannel { get; set; }
        public int State { get; set; }
        /// <summary>
        /// 烟框明细ID集合
        /// </summary>
        public List<long> D_YkIdList { get; set; }
    }
}
