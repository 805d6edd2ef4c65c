namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// 烟框记录
    /// </summary>
    public partial class YkjlPage : BaseForm
    {
        public YkjlPage()
        {
            Text = "烟框记录";
        }
    }
}
