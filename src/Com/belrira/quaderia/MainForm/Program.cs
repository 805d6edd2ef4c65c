/*
 * Starts the program: it makes the executable's folder the working directory so that relative xml
 * paths resolve, registers three event handlers on the shared EventBus, runs service
 * initialisation and then shows the main window.
 */
using Com.Common;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Handler;
using Com.belrira.quaderia.Service;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("Quaderia.Tests")]

namespace Com.belrira.quaderia.MainForm
{
    static class Program
    {
        /// <summary>
        /// 注册事件处理、初始化设备后显示主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            // xml/... 配置文件按相对路径读取
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            EventBus.Instance.Subscribe<InOrOutEvent>(new InOrOutHandler());
            EventBus.Instance.Subscribe<OpWeightRequestEvent>(new OpWeightHandler());
            EventBus.Instance.Subscribe<D_YkjlEvent>(new ReceiveYkjlHandler());
            // The handlers are subscribed before Init, so any of these events raised during
            // initialisation already has a receiver.
            ServiceManager.Init.Init();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
