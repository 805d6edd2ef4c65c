/*
 * Holds one record row whose dates, weight, export and state are all strings, unlike the numeric
 * BatchCode and Id.
 */
namespace Com.belrira.quaderia.View
{
    public class HisD_YkjlVm
    {
        public string OrderDate { get; set; }
        /// <summary>
        /// This is an int code, distinct from the query model's long? BatchId.
        /// </summary>
        public int BatchCode { get; set; }
        public long Id { get; set; }
        public string Rfid { get; set; }
        public string CustCode { get; set; }

        public string CustName { get; set; }

        public string DjCode { get; set; }

        public string DjName { get; set; }

        public string Weight { get; set; }

        public string Export { get; set; }

        public string State { get; set; }

        public string CreateTime { get; set; }

    }
}
