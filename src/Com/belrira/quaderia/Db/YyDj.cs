/*
 * Holds one st_yydj grade row; YyDjDao finds it by DjCode or DjFlag and binds every field as a
 * parameter.
 */
namespace Com.belrira.quaderia.Db
{
    /// <summary>
    /// 烟叶等级（st_yydj）
    /// </summary>
    public class YyDj
    {
        public long Id { get; set; }

        public string DjCode { get; set; }

        public string DjName { get; set; }

        public int DjFlag { get; set; }

        public float PerWeight { get; set; }

        public int State { get; set; }
    }
}
