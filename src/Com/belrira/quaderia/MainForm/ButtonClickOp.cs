/*
 * Turns a diagram button name into a device call. The name is split on underscores: the first
 * piece picks an operation on ServiceManager.Device, and the remaining pieces are parsed as
 * integer arguments. Any failure is reported in an error dialog on the form passed to the
 * constructor.
 */
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Service;
using Sunny.UI;
using System;
using System.Linq;

namespace Com.belrira.quaderia.MainForm
{
    /// <summary>
    /// 按钮处理
    /// </summary>
    class ButtonClickOp
    {
        /// <summary>
        /// Form that hosts the error dialogs shown by OnButtonClick.
        /// </summary>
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
                // 按钮名称形如 GtOperate_1_2_1：操作名后跟整数参数
                var parts = name.Split('_');
                // Every piece after the first is parsed here, before the switch. So a non-integer
                // piece throws even for an operation that takes no arguments. For example,
                // "MenSfOpenDoor_3" gives args [3], and "StartDevice" gives an empty array.
                var args = parts.Skip(1).Select(int.Parse).ToArray();
                var device = ServiceManager.Device;
                // A first piece that matches no case does nothing and shows no error.
                switch (parts[0])
                {
                    case "StartDevice": device.StartDevice(); break;
                    case "StopDevice": device.StopDevice(); break;
                    case "ClearChannelYk": device.ClearChannelYk(); break;
                    case "ClearDevice": device.ClearDevice(); break;
                    // Too few pieces for the chosen case throw an IndexOutOfRangeException, which
                    // the catch turns into the dialog. Extra pieces are ignored.
                    case "MainLineGoExit": device.MainLineGoExit(args[0]); break;
                    case "WriteInYkData": device.WriteInYkData(args[0], args[1]); break;
                    case "GtOperate": device.GtOperate(args[0], args[1], args[2]); break;
                    case "XuanZSFOperate": device.XuanZSFOperate(args[0], args[1]); break;
                    case "XingZSFOperate": device.XingZSFOperate(args[0], args[1]); break;
                    case "TsjOperate": device.TsjOperate(args[0], args[1]); break;
                    case "MenSfOpenDoor": device.MenSfOpenDoor(args[0]); break;
                    case "MenSfCloseDoor": device.MenSfCloseDoor(args[0]); break;
                }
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
