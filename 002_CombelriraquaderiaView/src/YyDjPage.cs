namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// 等级设置
    /// </summary>
    public partial class YyDjPage : BaseForm
    {
        public YyDjPage()
        {
            Text = "等级设置";
        }
    }
}
