namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// 包装记录
    /// </summary>
    public partial class PackagePage : BaseForm
    {
        public PackagePage()
        {
            Text = "包装记录";
        }
    }
}
