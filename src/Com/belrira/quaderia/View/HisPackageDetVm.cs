namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// One package detail row. PkFlag and State are strings here but int? in HisPackageQueryVm.
    /// </summary>
    public class HisPackageDetVm
    {
        public string OrderDate { get; set; }
        public int BatchCode { get; set; }
        public int YkIndex { get; set; }
        public int PackageNo { get; set; }
        public int ChannelNo { get; set; }
        public string DjCode { get; set; }
        public int YkNumber { get; set; }
        public string PkFlag { get; set; }
        public float YkWeight { get; set; }

        public float OpWeight { get; set; }


        public string OpWeightType { get; set; }

        public string State { get; set; }

        public string OutTime { get; set; }
    }
}
