/*
 * Each call creates a new tool: the test implementation when IdHelper.SysRunModel equals
 * EmSysRunModel.测试环境, otherwise the real one.
 */
using Com.belrira.quaderia.Db;

namespace Com.belrira.quaderia.Device
{
    public class ToolFactory
    {
        /// <summary>
        /// 创建PLC操作工具
        /// </summary>
        /// <returns></returns>
        public static IPlcTool CreatePlcTool()
        {
            if (IdHelper.SysRunModel == EmSysRunModel.测试环境)
            {
                // Every PlcToolTest shares TestOpcManager.Instance, so separate test tools read
                // and write the same simulated data.
                return new PlcToolTest();
            }
            else
            {
                return new PlcTool();
            }          
        }

        /// <summary>
        /// 创建RFID操作工具
        /// </summary>
        /// <returns></returns>
        public static IRfidTool CreateRfidTool()
        {
            if (IdHelper.SysRunModel == EmSysRunModel.测试环境)
            {
                return new RfidToolTest();
            }
            else
            {
                return new RfidTool();
            }
        }
    }
}
