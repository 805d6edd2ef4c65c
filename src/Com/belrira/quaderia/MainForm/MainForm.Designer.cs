namespace Com.belrira.quaderia.MainForm
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblStatus = new Sunny.UI.UILabel();
            this.pnlLeft = new System.Windows.Forms.FlowLayoutPanel();
            this.socketServiceControl = new Com.belrira.quaderia.MainForm.SocketServiceControl();
            this.btnStartSort = new Sunny.UI.UISymbolButton();
            this.btnEndSort = new Sunny.UI.UISymbolButton();
            this.btnStartDevice = new Sunny.UI.UISymbolButton();
            this.btnStopDevice = new Sunny.UI.UISymbolButton();
            this.btnClearChannelYk = new Sunny.UI.UISymbolButton();
            this.btnClearDevice = new Sunny.UI.UISymbolButton();
            this.btnParam = new Sunny.UI.UISymbolButton();
            this.btnOpWeight = new Sunny.UI.UISymbolButton();
            this.btnYyDj = new Sunny.UI.UISymbolButton();
            this.btnYkjl = new Sunny.UI.UISymbolButton();
            this.btnD_Ykjl = new Sunny.UI.UISymbolButton();
            this.btnPackage = new Sunny.UI.UISymbolButton();
            this.drawPanel = new Com.DrawUI.DrawPanel();
            this._timer = new System.Windows.Forms.Timer(this.components);
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStatus.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(1280, 32);
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlLeft.Controls.Add(this.socketServiceControl);
            this.pnlLeft.Controls.Add(this.btnStartSort);
            this.pnlLeft.Controls.Add(this.btnEndSort);
            this.pnlLeft.Controls.Add(this.btnStartDevice);
            this.pnlLeft.Controls.Add(this.btnStopDevice);
            this.pnlLeft.Controls.Add(this.btnClearChannelYk);
            this.pnlLeft.Controls.Add(this.btnClearDevice);
            this.pnlLeft.Controls.Add(this.btnParam);
            this.pnlLeft.Controls.Add(this.btnOpWeight);
            this.pnlLeft.Controls.Add(this.btnYyDj);
            this.pnlLeft.Controls.Add(this.btnYkjl);
            this.pnlLeft.Controls.Add(this.btnD_Ykjl);
            this.pnlLeft.Controls.Add(this.btnPackage);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(210, 800);
            // 
            // socketServiceControl
            // 
            this.socketServiceControl.Name = "socketServiceControl";
            this.socketServiceControl.Size = new System.Drawing.Size(199, 193);
            // 
            // btnStartSort
            // 
            this.btnStartSort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStartSort.Name = "btnStartSort";
            this.btnStartSort.Size = new System.Drawing.Size(176, 35);
            this.btnStartSort.Text = "开始收购";
            this.btnStartSort.Click += new System.EventHandler(this.btnStartSort_Click);
            // 
            // btnEndSort
            // 
            this.btnEndSort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEndSort.Name = "btnEndSort";
            this.btnEndSort.Size = new System.Drawing.Size(176, 35);
            this.btnEndSort.Text = "完成收购";
            this.btnEndSort.Click += new System.EventHandler(this.btnEndSort_Click);
            // 
            // btnStartDevice
            // 
            this.btnStartDevice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStartDevice.Name = "btnStartDevice";
            this.btnStartDevice.Size = new System.Drawing.Size(176, 35);
            this.btnStartDevice.Text = "启动设备";
            this.btnStartDevice.Click += new System.EventHandler(this.btnStartDevice_Click);
            // 
            // btnStopDevice
            // 
            this.btnStopDevice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStopDevice.Name = "btnStopDevice";
            this.btnStopDevice.Size = new System.Drawing.Size(176, 35);
            this.btnStopDevice.Text = "停止设备";
            this.btnStopDevice.Click += new System.EventHandler(this.btnStopDevice_Click);
            // 
            // btnClearChannelYk
            // 
            this.btnClearChannelYk.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClearChannelYk.Name = "btnClearChannelYk";
            this.btnClearChannelYk.Size = new System.Drawing.Size(176, 35);
            this.btnClearChannelYk.Text = "清空通道";
            this.btnClearChannelYk.Click += new System.EventHandler(this.btnClearChannelYk_Click);
            // 
            // btnClearDevice
            // 
            this.btnClearDevice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClearDevice.Name = "btnClearDevice";
            this.btnClearDevice.Size = new System.Drawing.Size(176, 35);
            this.btnClearDevice.Text = "设备清零";
            this.btnClearDevice.Click += new System.EventHandler(this.btnClearDevice_Click);
            // 
            // btnParam
            // 
            this.btnParam.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnParam.Name = "btnParam";
            this.btnParam.Size = new System.Drawing.Size(176, 35);
            this.btnParam.Text = "参数设置";
            this.btnParam.Click += new System.EventHandler(this.btnParam_Click);
            // 
            // btnOpWeight
            // 
            this.btnOpWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpWeight.Name = "btnOpWeight";
            this.btnOpWeight.Size = new System.Drawing.Size(176, 35);
            this.btnOpWeight.Text = "配重窗口";
            this.btnOpWeight.Click += new System.EventHandler(this.btnOpWeight_Click);
            // 
            // btnYyDj
            // 
            this.btnYyDj.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnYyDj.Name = "btnYyDj";
            this.btnYyDj.Size = new System.Drawing.Size(176, 35);
            this.btnYyDj.Text = "等级设置";
            this.btnYyDj.Click += new System.EventHandler(this.btnYyDj_Click);
            // 
            // btnYkjl
            // 
            this.btnYkjl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnYkjl.Name = "btnYkjl";
            this.btnYkjl.Size = new System.Drawing.Size(176, 35);
            this.btnYkjl.Text = "烟框记录";
            this.btnYkjl.Click += new System.EventHandler(this.btnYkjl_Click);
            // 
            // btnD_Ykjl
            // 
            this.btnD_Ykjl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnD_Ykjl.Name = "btnD_Ykjl";
            this.btnD_Ykjl.Size = new System.Drawing.Size(176, 35);
            this.btnD_Ykjl.Text = "接口数据";
            this.btnD_Ykjl.Click += new System.EventHandler(this.btnD_Ykjl_Click);
            // 
            // btnPackage
            // 
            this.btnPackage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPackage.Name = "btnPackage";
            this.btnPackage.Size = new System.Drawing.Size(176, 35);
            this.btnPackage.Text = "包装记录";
            this.btnPackage.Click += new System.EventHandler(this.btnPackage_Click);
            // 
            // drawPanel
            // 
            this.drawPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawPanel.Name = "drawPanel";
            // 
            // _timer
            // 
            this._timer.Interval = 500;
            this._timer.Tick += new System.EventHandler(this._timer_Tick);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1280, 860);
            this.Controls.Add(this.drawPanel);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.lblStatus);
            this.Name = "MainForm";
            this.Text = "烟框分选控制系统";
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Sunny.UI.UILabel lblStatus;
        private System.Windows.Forms.FlowLayoutPanel pnlLeft;
        private Com.belrira.quaderia.MainForm.SocketServiceControl socketServiceControl;
        private Sunny.UI.UISymbolButton btnStartSort;
        private Sunny.UI.UISymbolButton btnEndSort;
        private Sunny.UI.UISymbolButton btnStartDevice;
        private Sunny.UI.UISymbolButton btnStopDevice;
        private Sunny.UI.UISymbolButton btnClearChannelYk;
        private Sunny.UI.UISymbolButton btnClearDevice;
        private Sunny.UI.UISymbolButton btnParam;
        private Sunny.UI.UISymbolButton btnOpWeight;
        private Sunny.UI.UISymbolButton btnYyDj;
        private Sunny.UI.UISymbolButton btnYkjl;
        private Sunny.UI.UISymbolButton btnD_Ykjl;
        private Sunny.UI.UISymbolButton btnPackage;
        private Com.DrawUI.DrawPanel drawPanel;
        private System.Windows.Forms.Timer _timer;
    }
}
