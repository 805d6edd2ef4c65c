/*
 * Groups a nullable batch id with customer and Dj code and name strings as settable properties.
 */
namespace Com.belrira.quaderia.View
{
    public class HisD_YkjlQueryVm
    {
        public long? BatchId { get; set; }


        public string CustCode { get; set; }

        public string CustName { get; set; }

        public string DjCode { get; set; }

        public string DjName { get; set; }




    }
}
