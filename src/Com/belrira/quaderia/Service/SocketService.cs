/*
 * Runs a UTF-8 TCP server whose incoming messages are logged and published unchanged on the
 * EventBus as D_YkjlEvent, leaving parsing to subscribers. Start and Stop attach and detach the
 * receive handler.
 */
using Com.Common;
using Com.TCP;
using Com.belrira.quaderia.Device;
using System;
using System.Net;
using System.Text;

namespace Com.belrira.quaderia.Service
{
    /// <summary>
    /// Socket 服务
    /// </summary>
    public class SocketService
    {
        /// <summary>
        /// Created once in the constructor and reused across every Start and Stop.
        /// </summary>
        private TcpServiceManager tcpSer;

        public SocketService()
        {
            this.tcpSer = new TcpServiceManager();
            // Set before Start so incoming bytes are decoded as UTF-8.
            this.tcpSer.SetEncoding(Encoding.UTF8);
        }


        /// <summary>
        /// 启动
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        public bool Start(string ip, int port)
        {
            try
            {
                bool bR = this.tcpSer.Start(ip, port);
                // The handler is attached whether or not Start succeeded; Stop detaches it, so
                // each Start should be paired with one Stop.
                this.tcpSer.OnReciveMsg += TcpSer_OnReciveMsg;
                if (bR)
                {
                    LogHelper.Info($"socket服务[{ip}:{port}]启动成功！");
                }
                else
                {
                    LogHelper.Error($"socket服务[{ip}:{port}]启动失败！");
                }
                return bR;
            }
            catch (Exception ex)
            {
                LogHelper.Error($"socket服务[{ip}:{port}]启动异常，{ex.Message}！");
                // An exception from tcpSer.Start returns false, just like a failed start, and in
                // that case no handler was attached.
                return false;
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            try
            {
                this.tcpSer.Stop();
                // If tcpSer.Stop throws, this line is skipped and the handler stays attached.
                this.tcpSer.OnReciveMsg -= TcpSer_OnReciveMsg;
                LogHelper.Info("socket服务停止成功！");
            }
            catch (Exception ex)
            {
                LogHelper.Error($"socket服务停止异常，{ex.Message}！");
            }
        }

        /// <summary>
        /// 接收信息委托
        /// </summary>
        /// <param name="ip">客户端的IP端口</param>
        /// <param name="msg">接收的信息</param>
        private void TcpSer_OnReciveMsg(IPEndPoint ip, string msg)
        {
            try
            {
                LogHelper.Warning($"收到分等级出口信息，{ip.ToString()} ：{msg}");
                // The raw text goes out as YkjlJsonStr without checks; exceptions from publishing
                // are caught and logged here.
                EventBus.Instance.Publish(new D_YkjlEvent() { YkjlJsonStr = msg });
            }
            catch (Exception ex)
            {
                LogHelper.Error($"接收分等级出口信息异常，{ex.Message}");
            }
        }
    }
}
