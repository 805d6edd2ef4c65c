/*
 * Serves dynamic graphics by routing their button presses and by looking up device values in
 * SortDevice.Instance.AllDevices by device code and field code. Field lookups search three
 * collections on the matched device in a fixed order. Order text uses a field's value as the
 * number passed to ServiceManager.Device.GetYkInfoByNumber. PLC reads and writes go through
 * SortDevice.Instance.PlcTool, with the int arrays narrowed to short before writing.
 */
using Com.DrawUI;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Service;
using Sunny.UI;
using System;
using System.Linq;
using System.Text;

namespace Com.belrira.quaderia.MainForm
{
    /// <summary>
    /// 定义动态图形描述操作类
    /// </summary>
    class DrawDescribeTool : IDrawDescribeTool
    {

        /// <summary>
        /// Built once in the constructor from the form and kept for the object's lifetime; every
        /// button name is handed to it.
        /// </summary>
        private ButtonClickOp _btnClickOp;

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="form"></param>
        public DrawDescribeTool(UIForm form)
        {
            _btnClickOp = new ButtonClickOp(form);
        }

        /// <summary>
        /// 处理动态图像中按钮按下
        /// </summary>
        /// <param name="name"></param>
        public void DoButtonClick(string name)
        {

            // The switch has only a default branch, so every name reaches OnButtonClick; a case
            // added above default would take that name away from it.
            switch (name)
            {
                default:
                    _btnClickOp.OnButtonClick(name);
                    break;
            }


        }

        /// <summary>
        /// 获取描述的字段值
        /// </summary>
        /// <param name="devicecode">设备code</param>
        /// <param name="filedcode">字段code</param>
        /// <param name="isShow">是否可显示</param>
        /// <returns></returns>
        public object GetDescribeVaule(string devicecode, string filedcode, ref bool isShow)
        {
            // If the device or the field is not found, a fresh bare object is returned rather than
            // null, and isShow stays false.
            object value = new object();
            isShow = false;
            // Only the first device with the code is used. Fields are searched in FiledInfos, then
            // StatusInfos, then DbFiledInfos, and the first hit wins, so a code in both FiledInfos
            // and StatusInfos yields the FiledInfos entry and its Status.
            if (SortDevice.Instance.AllDevices.Where(x => x.Code == devicecode).Any())
            {
                var device = SortDevice.Instance.AllDevices.Where(x => x.Code == devicecode).First();
                if (device.FiledInfos.Where(x => x.Code == filedcode).Any())
                {
                    var model = device.FiledInfos.Where(x => x.Code == filedcode).First();
                    value = model.Value;
                    isShow = model.Status;
                }
                else if (device.StatusInfos.Where(x => x.Code == filedcode).Any())
                {
                    var model = device.StatusInfos.Where(x => x.Code == filedcode).First();
                    value = model.Value;
                    isShow = model.Status;
                }
                else if (device.DbFiledInfos.Where(x => x.Code == filedcode).Any())
                {
                    var model = device.DbFiledInfos.Where(x => x.Code == filedcode).First();
                    value = model.Value;
                    isShow = model.Status;
                }
            }
            return value;

        }
        /// <summary>
        /// 获取描述的字段值
        /// </summary>
        /// <param name="devicecode">设备code</param>
        /// <param name="filedcode">字段code</param>
        /// <returns></returns>
        public object GetDescribeVaule(string devicecode, string filedcode)
        {
            // Same lookup order and not-found result as the overload above, but without reporting
            // the Status flag.
            object value = new object();
            if (SortDevice.Instance.AllDevices.Where(x => x.Code == devicecode).Any())
            {
                var device = SortDevice.Instance.AllDevices.Where(x => x.Code == devicecode).First();
                if (device.FiledInfos.Where(x => x.Code == filedcode).Any())
                {
                    value = device.FiledInfos.Where(x => x.Code == filedcode).First().Value;

                }
                else if (device.StatusInfos.Where(x => x.Code == filedcode).Any())
                {
                    value = device.StatusInfos.Where(x => x.Code == filedcode).First().Value;

                }
                else if (device.DbFiledInfos.Where(x => x.Code == filedcode).Any())
                {
                    value = device.DbFiledInfos.Where(x => x.Code == filedcode).First().Value;
                }
            }
            return value;
        }

        /// <summary>
        /// 获取描述的订单值
        /// </summary>
        /// <param name="devicecode">设备code</param>
        /// <param name="filedcode">字段code</param>
        /// <returns></returns>
        public string GetOrderInfo(string devicecode, string filedcode)
        {
            StringBuilder sb = new StringBuilder();
            // This placeholder is what every early return yields: unknown device, missing field,
            // non-positive value or no order found.
            sb.Append("无");
            var device = SortDevice.Instance.AllDevices.FirstOrDefault(x => x.Code == devicecode);
            if (device == null)
            {
                return sb.ToString();
            }
            var filedinfo = device.FiledInfos.FirstOrDefault(x => x.Code == filedcode);
            // A value of zero or below counts as no order; for example, Value 0 returns the
            // placeholder without calling the service.
            if (filedinfo == null || filedinfo.Value <= 0)
            {
                return sb.ToString();
            }

            var orderinfo = ServiceManager.Device.GetYkInfoByNumber(filedinfo.Value);
            if (orderinfo == null)
                return sb.ToString();

            // The placeholder is cleared first so it never prefixes real data. The text starts
            // with CRLF, and each field sits on its own line padded with three spaces on both
            // sides.
            sb.Clear();
            sb.Append("\r\n");
            sb.Append(string.Format("   烟框编号：{0}   ", orderinfo.YkNumber));
            sb.Append("\r\n");
            sb.Append("   烟叶等级：" + orderinfo.DjCode + "   ");
            sb.Append("\r\n");
            sb.Append("   烟叶重量：" + orderinfo.Weight + "   ");
            sb.Append("\r\n");
            sb.Append(string.Format("   烟道编号：{0}   ", orderinfo.ChannelNo));
            sb.Append("\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// 手动向PLC设备下发指令，一般为某些定时需要向PLC下发的指令
        /// </summary>
        /// <param name="plcindex"></param>
        /// <param name="itemName"></param>
        /// <param name="data"></param>
        public void OtherDeviceOperate(int plcindex, string itemName, int[] data)
        {
            // Convert.ToInt16 throws OverflowException for values outside -32768..32767, such as
            // 40000. Because the whole array is converted before SetPlcData, a bad element means
            // nothing is written.
            short[] ss = new short[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                ss[i] = Convert.ToInt16(data[i]);
            }
            SortDevice.Instance.PlcTool.SetPlcData(plcindex, itemName, ss);
        }

        public int[] GetPlcData(int plcindex, string itemName)
        {
            // Starts as null, and whatever GetPlcData leaves in the ref argument is returned
            // unchanged, without conversion.
            int[] data = null;
            SortDevice.Instance.PlcTool.GetPlcData(plcindex, itemName, ref data);
            return data;
        }
    }
}
