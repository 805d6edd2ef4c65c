// Stand-in for the maker's Com.UTF_RFID reader library. The reader is a device, so this is a plain
// stand-in: it connects, and reports no tags.
using Com.Common;
using System.Collections.Generic;
using System.Net;

namespace Com.UTF_RFID
{
    public enum EmConnetType
    {
        NetPort
    }

    public class UTF_RfidManager
    {
        public static UTF_RfidManager Instance => CommonHelper.CreateSingleInstance<UTF_RfidManager>();

        private bool _connected;
        private string _lastError = string.Empty;

        /// <summary>Accepts a NetPort address written "ip:port".</summary>
        public bool Connect(EmConnetType type, string address)
        {
            var pair = address.Split(':');
            _connected = pair.Length == 2 && IPAddress.TryParse(pair[0], out _) && int.TryParse(pair[1], out _);
            _lastError = _connected ? string.Empty : $"地址[{address}]格式错误";
            return _connected;
        }

        public bool DisConnect()
        {
            _connected = false;
            return true;
        }

        public bool SetOutPower(short power)
        {
            _lastError = _connected ? string.Empty : "读写器未连接";
            return _connected;
        }

        public string GetLastError()
        {
            return _lastError;
        }

        public bool ReadRfidList(out List<string> list, string filter)
        {
            list = new List<string>();
            if (!_connected)
            {
                _lastError = "读写器未连接";
                return false;
            }
            return true;
        }
    }
}
