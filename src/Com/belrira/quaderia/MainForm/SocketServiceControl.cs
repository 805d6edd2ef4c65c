/*
 * Lets the operator set the socket listener's address and port, saves them through the parameter
 * DAO, and starts or stops a SocketService instance the control owns. On load it fills the boxes
 * from the stored parameters and starts the listener at once. After that the button toggles
 * between StartSocket and StopSocket. Its caption, colour and icon record which state is current,
 * and they are the only record of it.
 */
using Com.Common;
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Service;
using Sunny.UI;
using System;
using System.Windows.Forms;

namespace Com.belrira.quaderia.MainForm
{
    public class SocketServiceControl : UIUserControl
    {
        /// <summary>
        /// Created once in the constructor and reused for every start and stop cycle.
        /// </summary>
        private SocketService socketService;
        private System.ComponentModel.IContainer components = null;
        private UISymbolButton btnStartSocket;
        private Label lblSerIp;
        private UITextBox txtSocketIp;
        private UITextBox txtSocketPort;
        private Label label1;

        public SocketServiceControl()
        {
            InitializeComponent();
            socketService = new SocketService();
        }
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // This fills the boxes from the saved parameters and starts the listener on load.
                // Errors are only logged, and base.OnLoad still runs through finally.
                Param param = new ParamDao().Get();
                txtSocketIp.Text = param.SocketIp;
                txtSocketPort.Text = param.SocketPort.ToString();
                // The boxes were just filled from the stored values, so on this first start the
                // comparison in StartSocket finds no difference and skips the update. If reading
                // the parameters throws, the designer defaults stay and the listener is not
                // started.
                StartSocket();
            }
            catch (Exception ex)
            {
                LogHelper.Error("SocketServiceControl 加载异常," + ex.Message);
            }
            finally { base.OnLoad(e); }
        }

        private void btnStartSocket_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the running state, so these captions must match the
            // ones set in StartSocket and StopSocket.
            if (btnStartSocket.Text.Equals("启动Socket服务"))
            {
                StartSocket();
            }
            else
            {
                // Stopping needs OK because grade exit information stops arriving while the
                // listener is down.
                if (MessageBox.Show("请确定是否停止Socket服务，停止后将无法接收到分等级出口信息", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    StopSocket();
                }
            }
        }
        /// <summary>
        /// 启动服务
        /// </summary>
        public void StartSocket()
        {
            try
            {
                // Start receives the values from this same param object, so after an update they
                // equal the box contents.
                ParamDao pdao = DbManager.Param;
                Param param = pdao.Get();
                string ip = txtSocketIp.Text;
                int port = int.Parse(txtSocketPort.Text);
                // The saved address and port are written back only when the text boxes differ, so
                // the listener always starts on the persisted values. A non-numeric port makes
                // int.Parse throw before anything is saved, and that is only logged.
                if (!param.SocketIp.Equals(txtSocketIp.Text) || param.SocketPort != port)
                {
                    param.SocketIp = ip;
                    param.SocketPort = port;
                    pdao.Update(param);
                }
                // The text boxes are locked and the button switches to stop only when Start reports
                // success. On failure the control stays in its start state.
                if (socketService.Start(param.SocketIp, param.SocketPort))
                {
                    txtSocketIp.Enabled = false;
                    txtSocketPort.Enabled = false;
                    btnStartSocket.Text = "停止Socket服务";
                    btnStartSocket.Style = UIStyle.Orange;
                    // 61516 is paired with the stop caption. StopSocket restores 61515, the same
                    // value InitializeComponent sets with the start caption.
                    btnStartSocket.Symbol = 61516;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("启动Socket服务异常，" + ex.Message);
            }
        }
        /// <summary>
        /// 停止服务
        /// </summary>
        public void StopSocket()
        {
            try
            {
                // If Stop throws, the lines below are skipped, so the boxes stay locked and the
                // button still offers stop.
                socketService.Stop();
                txtSocketIp.Enabled = true;
                txtSocketPort.Enabled = true;
                btnStartSocket.Text = "启动Socket服务";
                btnStartSocket.Style = UIStyle.Blue;
                btnStartSocket.Symbol = 61515;
            }
            catch (Exception ex) { LogHelper.Error("停止Socket服务异常，" + ex.Message); }
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnStartSocket = new Sunny.UI.UISymbolButton();
            this.lblSerIp = new System.Windows.Forms.Label();
            this.txtSocketIp = new Sunny.UI.UITextBox();
            this.txtSocketPort = new Sunny.UI.UITextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnStartSocket
            // 
            this.btnStartSocket.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartSocket.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartSocket.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStartSocket.Location = new System.Drawing.Point(12, 146);
            this.btnStartSocket.MinimumSize = new System.Drawing.Size(1, 1);
            this.btnStartSocket.Name = "btnStartSocket";
            this.btnStartSocket.Size = new System.Drawing.Size(176, 35);
            this.btnStartSocket.Symbol = 61515;
            this.btnStartSocket.TabIndex = 9;
            this.btnStartSocket.Text = "启动Socket服务";
            this.btnStartSocket.TipsFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStartSocket.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.btnStartSocket.Click += new System.EventHandler(this.btnStartSocket_Click);
            // 
            // lblSerIp
            // 
            this.lblSerIp.AutoSize = true;
            this.lblSerIp.Location = new System.Drawing.Point(12, 11);
            this.lblSerIp.Name = "lblSerIp";
            this.lblSerIp.Size = new System.Drawing.Size(87, 21);
            this.lblSerIp.TabIndex = 5;
            this.lblSerIp.Text = "Socket_IP:";
            // 
            // txtSocketIp
            // 
            this.txtSocketIp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSocketIp.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSocketIp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSocketIp.Location = new System.Drawing.Point(12, 37);
            this.txtSocketIp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSocketIp.MinimumSize = new System.Drawing.Size(1, 16);
            this.txtSocketIp.Name = "txtSocketIp";
            this.txtSocketIp.ShowText = false;
            this.txtSocketIp.Size = new System.Drawing.Size(176, 29);
            this.txtSocketIp.TabIndex = 7;
            this.txtSocketIp.Text = "127.0.0.1";
            this.txtSocketIp.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtSocketIp.Watermark = "";
            this.txtSocketIp.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // txtSocketPort
            // 
            this.txtSocketPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSocketPort.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSocketPort.DoubleValue = 9999D;
            this.txtSocketPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSocketPort.IntValue = 9999;
            this.txtSocketPort.Location = new System.Drawing.Point(13, 109);
            this.txtSocketPort.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSocketPort.MinimumSize = new System.Drawing.Size(1, 16);
            this.txtSocketPort.Name = "txtSocketPort";
            this.txtSocketPort.ShowText = false;
            this.txtSocketPort.Size = new System.Drawing.Size(176, 29);
            this.txtSocketPort.TabIndex = 8;
            this.txtSocketPort.Text = "9999";
            this.txtSocketPort.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtSocketPort.Watermark = "";
            this.txtSocketPort.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 21);
            this.label1.TabIndex = 6;
            this.label1.Text = "Socket_Port:";
            // 
            // SocketServiceControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnStartSocket);
            this.Controls.Add(this.lblSerIp);
            this.Controls.Add(this.txtSocketIp);
            this.Controls.Add(this.txtSocketPort);
            this.Controls.Add(this.label1);
            this.Name = "SocketServiceControl";
            this.Size = new System.Drawing.Size(199, 193);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
