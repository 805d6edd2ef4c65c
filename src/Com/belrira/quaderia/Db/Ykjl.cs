/*
 * Holds one st_ykjl box record; YkjlDao moves State through 0 (written to PLC), 1 (in channel), 3
 * (packaged) and 4 (out), stamping the matching time fields.
 */
namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 烟框记录（st_ykjl）
    /// </summary>
    public class Ykjl
    {
        public long Id { get; set; }

        public long BatchId { get; set; }

        public int Number { get; set; }

        public string Rfid { get; set; }

        public string DjCode { get; set; }

        public float Weight { get; set; }

        public int ChannelNo { get; set; }

        public int State { get; set; }

        public string InTime { get; set; }

        public string CreatePackageTime { get; set; }

        public string OutTime { get; set; }
    }
}
