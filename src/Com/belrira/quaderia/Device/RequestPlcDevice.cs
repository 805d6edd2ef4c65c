/*
 * PlcDevice adding a request-complete flag, initially true, and an empty overridable ResetRequest
 * hook.
 */
namespace Com.belrira.quaderia.Device
{
    public class RequestPlcDevice :PlcDevice
    {
        /// <summary>
        /// 请求是否完成
        /// </summary>
        public bool IsCompleteRequest = true;

        public  virtual void ResetRequest() { }
    }
}
