namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// 接口数据
    /// </summary>
    public partial class D_YkjlPage : BaseForm
    {
        public D_YkjlPage()
        {
            Text = "接口数据";
        }
    }
}
