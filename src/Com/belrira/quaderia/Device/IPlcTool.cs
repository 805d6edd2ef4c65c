using System.Collections.Generic;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// 统一的PLC数据操作接口
    /// </summary>
    public interface IPlcTool
    {

        /// <summary>
        /// Returns a map from item name to values. SortDevice takes it once per cycle and slices
        /// each device's items from it.
        /// </summary>
        Dictionary<string, int[]> GetAllPlcData();
        /// <summary>
        /// 获取PLC数据
        /// </summary>
        /// <param name="plcIndex">PLC在配置文件的中的索引</param>
        /// <param name="itemName">节点名称</param>
        /// <returns></returns>
        int[] GetPlcData(int plcIndex, string itemName, int beginIndex, int dataLength);
        /// <summary>
        /// Returns a success flag and may replace data through ref, so callers also check the
        /// result for null and its length.
        /// </summary>
        bool GetPlcData(int plcIndex, string itemName, ref int[] data);
        /// <summary>
        /// 向PLC中写入数据
        /// </summary>
        /// <param name="plcIndex">PLC在配置文件的中的索引</param>
        /// <param name="itemName">节点名称</param>
        /// <param name="data">写入的字节数据</param>
        /// <returns></returns>
        bool SetPlcData(int plcIndex, string itemName, int[] data);

        /// <summary>
        /// Same write as the int[] overload, for 16-bit values.
        /// </summary>
        bool SetPlcData(int plcIndex, string itemName, short[] data);

        /// <summary>
        /// Same write, for floating-point values.
        /// </summary>
        bool SetPlcData(int plcIndex, string itemName, float[] data);
        /// <summary>
        /// 判断PLC是否连接成功
        /// </summary>
        /// <param name="plcIndex"></param>
        /// <returns></returns>
        bool GetPlcConnection(int plcIndex);

        /// <summary>
        /// 断开连接的PLC，进行重连
        /// </summary>
        /// <param name="plcIndex">配置文件的PLC索引</param>
        /// <returns></returns>
        bool ReConnectOpcUa(int plcIndex);
    }
}
