/*
 * Data holder for one weighing result: YkNumber, ChannelNo, DjCode, the YkWeight and OpWeight
 * values and an OpWeightType code.
 */
namespace Com.belrira.quaderia.Device
{
    public class YkOpWeightVm
    {
        public int YkNumber { get; set; }
        public int ChannelNo { get; set; }

        public string DjCode { get; set; }
        public float YkWeight { get; set; }

        public float OpWeight { get; set; }

        /// <summary>
        /// 0：未知
        /// 1：料烟框
        /// 2：好烟框
        /// </summary>
        public int OpWeightType { get; set; }
    }
}
