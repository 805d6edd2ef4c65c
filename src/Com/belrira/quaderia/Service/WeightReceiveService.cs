/*
 * Owns the serial link to the scale. Open rebuilds a 9600-baud, 8N1 port. Each received line is
 * parsed into an S_CmdHelper, kept as WeightInfo and passed to OnWeightReceive subscribers. SendS
 * and SendSI write request commands and clear WeightInfo until the next reply arrives. Failures go
 * to Trace instead of being thrown.
 */
using System;
using System.IO.Ports;

namespace Com.belrira.quaderia.Service
{
    /// <summary>
    /// 称重数据处理
    /// </summary>
    public delegate void WeightReceiveDelegate(S_CmdHelper cmd);

    /// <summary>
    /// 称重服务类
    /// </summary>
    public class WeightReceiveService
    {
        /// <summary>
        /// 称重数据处理事件
        /// </summary>
        public event WeightReceiveDelegate OnWeightReceive;

        private SerialPort serialPort;

        /// <summary>
        /// True only while Open runs; the send methods skip writing during that time.
        /// </summary>
        private bool _isOpening;

        private int _reOpenCount;

        /// <summary>
        /// Holds the latest parsed reply, or null after a send until a reply line arrives.
        /// </summary>
        private S_CmdHelper _cmd;

        /// <summary>
        /// 得到的称重信息
        /// </summary>
        public S_CmdHelper WeightInfo
        {
            get { return this._cmd; }
        }

        /// <summary>
        /// 串口是否打开
        /// </summary>
        public bool IsOpen
        {
            get { return this.serialPort == null ? false : this.serialPort.IsOpen; }
        }

        /// <summary>
        /// 串口是否正在打开中
        /// </summary>
        public bool IsOpening
        {
            get { return this._isOpening; }
        }


        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="comPort">COM口号</param>
        public void Open(int comPort)
        {
            // The port number is saved so ReOpen can reuse it.
            this._isOpening = true;
            this._comPort = comPort;
            try
            {
                // Any previous port is closed and dropped before a new one is built.
                this.Close();
                SerialParam param = new SerialParam()
                {
                    Port = comPort,
                    BaudRate = 9600,
                };
                // PortName adds the COM prefix, so port 2 opens COM2.
                this.serialPort = new SerialPort(param.PortName, param.BaudRate, Parity.None, 8, StopBits.One);
                this.serialPort.DataReceived += this.DataReceivedHandler;
                this.serialPort.Open();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write("打开串口异常，" + ex.Message);
            }
            finally
            {
                // Cleared in finally, so a failed open does not leave the send methods skipping
                // their writes.
                this._isOpening = false;
            }
        }

        /// <summary>
        /// 重新打开串口
        /// </summary>
        public void ReOpen()
        {
            // Calls 1 to 5 reopen the port, calls 6 to 10 do nothing, and the 11th resets the
            // counter and does nothing, so the 12th reopens again. A successful open does not
            // reset the count.
            this._reOpenCount++;
            if (this._reOpenCount > 10)
            {
                this._reOpenCount = 0;
                return;
            }
            else if (this._reOpenCount > 5)
            {
                return;
            }
            this.Open(this._comPort);
        }

        /// <summary>
        /// 收到信息处理
        /// </summary>
        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            var sp = (SerialPort)sender;
            try
            {
                // ReadLine blocks until the port's NewLine, a line feed by default, so a trailing
                // carriage return stays in the line; S_CmdHelper skips it when splitting tokens.
                string line = sp.ReadLine();
                // With no subscriber, the line is read and discarded, and WeightInfo is not
                // updated.
                if (string.IsNullOrEmpty(line) || this.OnWeightReceive == null) return;
                this._cmd = new S_CmdHelper(line);
                // Subscribers run on the serial port's event thread, and their exceptions are
                // caught and traced below.
                this.OnWeightReceive(this._cmd);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write($"称重台数据接收方法处理异常，{ex.Message}", "error");
            }
        }

        /// <summary>
        /// 获取稳态重量(非实时重量，与显示绿灯有关)
        /// </summary>
        public void SendS()
        {
            try
            {
                if (this.IsOpen == false || this.IsOpening) return;
                this._cmd = null;
                // Each command is its letters, a space, and Environment.NewLine.
                string cmdStr = "S " + Environment.NewLine;
                this.serialPort.Write(cmdStr);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write("发送获取稳态重量数据异常，" + ex.Message);
            }
        }

        /// <summary>
        /// 获取稳态的实时重量，显示灯为黄色值
        /// </summary>
        public void SendSI()
        {
            try
            {
                if (this.IsOpen == false || this.IsOpening) return;
                this._cmd = null;
                string cmdStr = "SI " + Environment.NewLine;
                this.serialPort.Write(cmdStr);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write("发送获取当前重量数据异常，" + ex.Message);
            }
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void Close()
        {
            try
            {
                if (this.serialPort == null) return;
                if (this.serialPort.IsOpen)
                {
                    this.serialPort.Close();
                }
                // Dropping the reference makes IsOpen report false afterwards.
                this.serialPort = null;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write("关闭串口异常，" + ex.Message);
            }
        }

        /// <summary>
        /// ReOpen uses this default if Open has never been called.
        /// </summary>
        private int _comPort = 2;
    }

    public class SerialParam
    {
        public int Port { get; set; }

        public int BaudRate { get; set; }

        public string PortName
        {
            get { return "COM" + this.Port; }
        }
    }
}
