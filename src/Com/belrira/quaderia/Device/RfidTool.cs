/*
 * Implements IRfidTool by forwarding each call to the shared UTF_RfidManager singleton. When a
 * call fails, it logs the manager's last error text and then returns the failure to the caller.
 */
using System.Collections.Generic;
using Com.Common;
using Com.UTF_RFID;
using Com.belrira.quaderia.Db;

namespace Com.belrira.quaderia.Device
{
    public class RfidTool : IRfidTool
    {
        public bool Connect(string ip, int port)
        {
            // The manager takes the reader as a single address string, made by joining ip and port
            // with a colon, over a network-port connection.
            string address = $"{ip}:{port}";
            var isConnSuc = UTF_RfidManager.Instance.Connect(EmConnetType.NetPort, address);
            if (!isConnSuc)
            {
                string errMsg = UTF_RfidManager.Instance.GetLastError();
                LogHelper.Error($"连接RFID[{address}]失败，原因：{errMsg}");
            }

            return isConnSuc;
        }

        public bool Close()
        {
            return UTF_RfidManager.Instance.DisConnect();
        }

        public List<string> ReadRfid()
        {
            var errorMsg = string.Empty;


            

            // On failure the error is only logged and the out list is returned as it is, so the
            // return value carries no separate success flag.
            var isSuc = UTF_RfidManager.Instance.ReadRfidList(out List<string> list, "");
            if (!isSuc)
            {
                errorMsg = UTF_RfidManager.Instance.GetLastError();
                LogHelper.Error($"读取RFID卡信息失败，原因：{errorMsg}");
            }


            return list;
        }

        /// <summary>
        /// The power value is passed through unchanged, and a rejected value is logged and reported
        /// as false.
        /// </summary>
        public bool SetOutPower(short power)
        {
            var isSuc= UTF_RfidManager.Instance.SetOutPower(power);
            if (!isSuc)
            {
                string errMsg = UTF_RfidManager.Instance.GetLastError();
                LogHelper.Error($"设置RFID输出功率失败，原因：{errMsg}");
            }

            return isSuc;
        }
    }
}
