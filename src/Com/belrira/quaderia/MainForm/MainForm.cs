/*
 * Runs the main window of the program. The constructor gives the draw panel a DrawDescribeTool
 * bound to this form, loads its layout from an XML file by relative path, starts the panel and
 * then starts a timer. Each timer tick rebuilds the status line from the SortDevice singleton and
 * the current IdHelper batch. The buttons hand work to ServiceManager.Device, open the parameter
 * dialog against DbManager.Param, or open the record pages as separate windows.
 */
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Service;
using Com.belrira.quaderia.View;
using Com.Common;
using Sunny.UI;
using System;
using System.Windows.Forms;

namespace Com.belrira.quaderia.MainForm
{
    public partial class MainForm : UIForm
    {
        public MainForm()
        {
            InitializeComponent();
            drawPanel.Tool = new DrawDescribeTool(this);
            // The path is relative, so it resolves against the working directory that Main sets to
            // the application base folder before this form is created.
            drawPanel.LoadDescribe("xml/drawui/DrawDescribe.xml");
            drawPanel.Start();
            _timer.Start();
        }

        /// <summary>
        /// 状态栏：PLC、数据库、设备、收购状态和当前批次
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Every value is read afresh on each tick, so the label is at most one timer interval
            // out of date; with no current batch the last part reads 无, otherwise it shows
            // OrderDate and BatchCode joined by a dash.
            SortDevice sort = SortDevice.Instance;
            Batch batch = IdHelper.Batch;
            lblStatus.Text = string.Format("PLC：{0}    数据库：{1}    设备：{2}    收购：{3}    批次：{4}",
                sort.PlcConnection ? "已连接" : "未连接",
                sort.DbConnection ? "已连接" : "未连接",
                sort.IsStartDevice ? "已启动" : "未启动",
                sort.IsStartSort ? "正在收购" : "未收购",
                batch == null ? "无" : $"{batch.OrderDate}-{batch.BatchCode}");
        }

        private void btnStartSort_Click(object sender, EventArgs e)
        {
            var result = ServiceManager.Device.StartSort();
            // Any code other than 200 counts as failure and its message is shown; nothing is shown
            // on success.
            if (result.Code != 200)
            {
                ShowErrorDialog(result.Msg, false);
            }
        }

        private void btnEndSort_Click(object sender, EventArgs e)
        {
            // Two guards run in order before EndSort: the device's own finish check, then a
            // current batch; if either fails, a warning is shown and EndSort is never called.
            var result = ServiceManager.Device.CheckCanFinish();
            if (result.Code != 200)
            {
                ShowWarningDialog(result.Msg, false);
                return;
            }
            if (IdHelper.Batch == null)
            {
                ShowWarningDialog("当前没有收购批次", false);
                return;
            }
            result = ServiceManager.Device.EndSort();
            if (result.Code != 200)
            {
                ShowErrorDialog(result.Msg, false);
            }
        }

        private void btnStartDevice_Click(object sender, EventArgs e)
        {
            ServiceManager.Device.StartDevice();
        }

        private void btnStopDevice_Click(object sender, EventArgs e)
        {
            ServiceManager.Device.StopDevice();
        }

        private void btnClearChannelYk_Click(object sender, EventArgs e)
        {
            ServiceManager.Device.ClearChannelYk();
        }

        private void btnClearDevice_Click(object sender, EventArgs e)
        {
            ServiceManager.Device.ClearDevice();
        }

        private void btnParam_Click(object sender, EventArgs e)
        {
            try
            {
                // Disposed at once, as the pages do with their dialogs: under Mono a warning box it
                // owns is otherwise finalized after the dialog's fonts, which ends the program.
                using (var form = new ParamEditForm { Param = DbManager.Param.Get() })
                {
                    // The edited parameters are written back only when the dialog closes with OK;
                    // cancelling leaves the stored values as they were.
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        DbManager.Param.Update(form.Param);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("保存参数异常，" + ex.Message);
                ShowErrorDialog("保存参数异常，" + ex.Message, false);
            }
        }

        private void btnOpWeight_Click(object sender, EventArgs e)
        {
            // Each click opens a new window without blocking this one, so several copies can be
            // open at once.
            new OpWeightForm().Show();
        }

        private void btnYyDj_Click(object sender, EventArgs e)
        {
            new YyDjPage().Show();
        }

        private void btnYkjl_Click(object sender, EventArgs e)
        {
            new YkjlPage().Show();
        }

        private void btnD_Ykjl_Click(object sender, EventArgs e)
        {
            new D_YkjlPage().Show();
        }

        private void btnPackage_Click(object sender, EventArgs e)
        {
            new PackagePage().Show();
        }
    }
}
