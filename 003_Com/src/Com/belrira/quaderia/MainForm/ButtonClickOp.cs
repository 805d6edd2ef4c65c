using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Service;
using Sunny.UI;
using System;

namespace Com.belrira.quaderia.MainForm
{
    /// <summary>
    /// 按钮处理
    /// </summary>
    class ButtonClickOp
    {
        private UIForm _form;
        public ButtonClickOp(UIForm form) { _form = form; }

        /// <summary>
        /// 处理按下动态图像程序按钮
        /// </summary>
        /// <param name="name"></param>
        public void OnButtonClick(string name)
        {
            try
            {

            }
            catch (Exception ex)
            {
                // An exception from a diagram button is shown as a dialog tagged with the button
                // name instead of propagating to the caller.
                _form.ShowErrorDialog("【" + name + "】操作异常，" + ex.Message, false);
            }
        }

    }
}
