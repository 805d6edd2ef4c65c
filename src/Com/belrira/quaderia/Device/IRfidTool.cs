using System.Collections.Generic;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// RFID的工具接口
    /// </summary>
    public interface IRfidTool
    {
        /// <summary>
        /// 连接RFID
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        bool Connect(string ip, int port);

        /// <summary>
        /// 设置RFID读写器的输出功率
        /// </summary>
        /// <param name="power"></param>
        /// <returns></returns>
        bool SetOutPower(short power);

        /// <summary>
        /// 读取RFID信息
        /// </summary>
        /// <returns></returns>
        List<string> ReadRfid();


        /// <summary>
        /// 关闭连接
        /// </summary>
        /// <returns></returns>
        bool Close();
    }
}
