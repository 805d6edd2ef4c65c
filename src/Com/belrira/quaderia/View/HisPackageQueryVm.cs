/*
 * Every member is nullable, so each can be left unset; State and PkFlag are int? here but strings
 * in HisPackageDetVm.
 */
namespace Com.belrira.quaderia.View
{
    public class HisPackageQueryVm
    {
        public long? BatchId { get; set; }
        public int? PackageNo { get; set; }
        public int? ChannelNo { get; set; }
        public string DjCode { get; set; }
        public int? YkNumber { get; set; }
        public int? State { get; set; }

        public int? PkFlag { get; set; }

    }
}
