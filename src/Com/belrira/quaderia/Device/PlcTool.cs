using System.Collections.Generic;
using System.Diagnostics;
using System;
using Com.Toolkit.SiemensS7;

namespace Com.belrira.quaderia.Device
{
    /// <summary>
    /// PLC工具类
    /// </summary>
    public class PlcTool : IPlcTool
    {
        /// <summary>
        /// 获取PLC连接
        /// </summary>
        /// <param name="plcIndex"></param>
        /// <returns></returns>
        public bool GetPlcConnection(int plcIndex)
        {
            return PlcManager.Instance.GetOpcConnect(plcIndex);
        }

        /// <summary>
        /// 获取指定PLC的所有数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int[]> GetAllPlcData()
        {
            return PlcManager.Instance.ReadAllValues();
        }

        /// <summary>
        /// 读取PLC指定节点数据
        /// </summary>
        /// <param name="plcIndex"></param>
        /// <param name="itemName"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool GetPlcData(int plcIndex, string itemName, ref int[] data)
        {
            return PlcManager.Instance.ReadValue(plcIndex, itemName, ref data);
        }

        /// <summary>
        /// 读取PLC指定节点的指定数组片段数据
        /// </summary>
        /// <param name="plcIndex"></param>
        /// <param name="itemName"></param>
        /// <param name="beginIndex"></param>
        /// <param name="dataLength"></param>
        /// <returns></returns>
        public int[] GetPlcData(int plcIndex, string itemName, int beginIndex, int dataLength)
        {
            // The result always has dataLength entries; a failed read comes back as zeros, and a
            // throwing read is logged and thrown to the caller.
            int[] readdata = new int[dataLength];
            try
            {
                int[] data = null;
                if (GetPlcData(plcIndex, itemName, ref data))
                {
                    // Copies data[beginIndex .. beginIndex+dataLength-1]. For example, beginIndex
                    // 3 and dataLength 4 copies data[3..6] into readdata[0..3]. A slice past the
                    // end of the block throws.
                    for (int i = beginIndex; i < beginIndex + dataLength; i++)
                    {
                        readdata[i - beginIndex] = data[i];
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Write(string.Format("plcindex:{0} 数据项:{1} 开始索引:{2} 长度:{3},原因：{4}"
                    , plcIndex, itemName, beginIndex, dataLength, ex.Message), "error");
                throw;
            }
            return readdata;
        }

        /// <summary>
        /// 将指定PLC指定节点数据写入PLC
        /// </summary>
        /// <param name="plcIndex"></param>
        /// <param name="itemName"></param>
        /// <param name="data"></param>
        public bool SetPlcData(int plcIndex, string itemName, int[] data)
        {
            // Convert.ToInt16 throws OverflowException for any value outside -32768..32767, so one
            // out-of-range value stops the whole write before anything reaches the controller.
            short[] values = new short[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                values[i] = Convert.ToInt16(data[i]);
            }
            return PlcManager.Instance.WriteValue(plcIndex, itemName, values);
        }

        public bool SetPlcData(int plcIndex, string itemName, short[] data)
        {
            return PlcManager.Instance.WriteValue(plcIndex, itemName, data);
        }

        public bool SetPlcData(int plcIndex, string itemName, float[] data)
        {
            return PlcManager.Instance.WriteValue(plcIndex, itemName, data);
        }

        public bool ReConnectOpcUa(int plcIndex)
        {
            return PlcManager.Instance.ReConnect(plcIndex);
        }


    }
}
