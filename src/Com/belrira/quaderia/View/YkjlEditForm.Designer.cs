namespace Com.belrira.quaderia.View
{
    partial class YkjlEditForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            txtChannelNo = new Sunny.UI.UITextBox();
            uiLabel5 = new Sunny.UI.UILabel();
            txtWeight = new Sunny.UI.UITextBox();
            uiLabel6 = new Sunny.UI.UILabel();
            cbxState = new Com.ControlEx.ComboBoxEx();
            uiLabel3 = new Sunny.UI.UILabel();
            txtDjCode = new Sunny.UI.UITextBox();
            uiLabel4 = new Sunny.UI.UILabel();
            txtNumber = new Sunny.UI.UITextBox();
            uiLabel1 = new Sunny.UI.UILabel();
            txtRfid = new Sunny.UI.UITextBox();
            uiLabel2 = new Sunny.UI.UILabel();
            pnlBtm.SuspendLayout();
            SuspendLayout();
            // 
            // pnlBtm
            // 
            pnlBtm.Location = new System.Drawing.Point(1, 503);
            pnlBtm.Size = new System.Drawing.Size(833, 55);
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(705, 12);
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(590, 12);
            // 
            // txtChannelNo
            // 
            txtChannelNo.Cursor = System.Windows.Forms.Cursors.IBeam;
            txtChannelNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            txtChannelNo.Location = new System.Drawing.Point(322, 289);
            txtChannelNo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            txtChannelNo.MinimumSize = new System.Drawing.Size(1, 16);
            txtChannelNo.Name = "txtChannelNo";
            txtChannelNo.ShowText = false;
            txtChannelNo.Size = new System.Drawing.Size(233, 29);
            txtChannelNo.TabIndex = 68;
            txtChannelNo.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            txtChannelNo.Watermark = "";
            txtChannelNo.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel5
            // 
            uiLabel5.AutoSize = true;
            uiLabel5.Font = new System.Drawing.Font("微软雅黑", 12F);
            uiLabel5.Location = new System.Drawing.Point(225, 295);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.Size = new System.Drawing.Size(90, 21);
            uiLabel5.TabIndex = 67;
            uiLabel5.Text = "烟道编号：";
            uiLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel5.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // txtWeight
            // 
            txtWeight.Cursor = System.Windows.Forms.Cursors.IBeam;
            txtWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            txtWeight.Location = new System.Drawing.Point(322, 240);
            txtWeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            txtWeight.MinimumSize = new System.Drawing.Size(1, 16);
            txtWeight.Name = "txtWeight";
            txtWeight.ShowText = false;
            txtWeight.Size = new System.Drawing.Size(233, 29);
            txtWeight.TabIndex = 66;
            txtWeight.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            txtWeight.Watermark = "";
            txtWeight.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel6
            // 
            uiLabel6.AutoSize = true;
            uiLabel6.Font = new System.Drawing.Font("微软雅黑", 12F);
            uiLabel6.Location = new System.Drawing.Point(225, 243);
            uiLabel6.Name = "uiLabel6";
            uiLabel6.Size = new System.Drawing.Size(90, 21);
            uiLabel6.TabIndex = 65;
            uiLabel6.Text = "烟叶重量：";
            uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel6.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // cbxState
            // 
            cbxState.FormattingEnabled = true;
            cbxState.Location = new System.Drawing.Point(321, 342);
            cbxState.Name = "cbxState";
            cbxState.Size = new System.Drawing.Size(234, 29);
            cbxState.TabIndex = 62;
            cbxState.SelectedIndexChanged += cbxState_SelectedIndexChanged;
            // 
            // uiLabel3
            // 
            uiLabel3.AutoSize = true;
            uiLabel3.Font = new System.Drawing.Font("微软雅黑", 12F);
            uiLabel3.Location = new System.Drawing.Point(225, 345);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Size = new System.Drawing.Size(90, 21);
            uiLabel3.TabIndex = 61;
            uiLabel3.Text = "烟框状态：";
            uiLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel3.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // txtDjCode
            // 
            txtDjCode.Cursor = System.Windows.Forms.Cursors.IBeam;
            txtDjCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            txtDjCode.Location = new System.Drawing.Point(322, 189);
            txtDjCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            txtDjCode.MinimumSize = new System.Drawing.Size(1, 16);
            txtDjCode.Name = "txtDjCode";
            txtDjCode.ShowText = false;
            txtDjCode.Size = new System.Drawing.Size(233, 29);
            txtDjCode.TabIndex = 60;
            txtDjCode.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            txtDjCode.Watermark = "";
            txtDjCode.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel4
            // 
            uiLabel4.AutoSize = true;
            uiLabel4.Font = new System.Drawing.Font("微软雅黑", 12F);
            uiLabel4.Location = new System.Drawing.Point(225, 195);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.Size = new System.Drawing.Size(90, 21);
            uiLabel4.TabIndex = 59;
            uiLabel4.Text = "等级代码：";
            uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel4.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // txtNumber
            // 
            txtNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            txtNumber.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            txtNumber.Location = new System.Drawing.Point(322, 139);
            txtNumber.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            txtNumber.MinimumSize = new System.Drawing.Size(1, 16);
            txtNumber.Name = "txtNumber";
            txtNumber.ShowText = false;
            txtNumber.Size = new System.Drawing.Size(233, 29);
            txtNumber.TabIndex = 58;
            txtNumber.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            txtNumber.Watermark = "";
            txtNumber.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = true;
            uiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            uiLabel1.Location = new System.Drawing.Point(225, 142);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new System.Drawing.Size(90, 21);
            uiLabel1.TabIndex = 57;
            uiLabel1.Text = "烟框编号：";
            uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // txtRfid
            // 
            txtRfid.Cursor = System.Windows.Forms.Cursors.IBeam;
            txtRfid.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            txtRfid.Location = new System.Drawing.Point(322, 89);
            txtRfid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            txtRfid.MinimumSize = new System.Drawing.Size(1, 16);
            txtRfid.Name = "txtRfid";
            txtRfid.ShowText = false;
            txtRfid.Size = new System.Drawing.Size(233, 29);
            txtRfid.TabIndex = 56;
            txtRfid.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            txtRfid.Watermark = "";
            txtRfid.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            uiLabel2.AutoSize = true;
            uiLabel2.Font = new System.Drawing.Font("微软雅黑", 12F);
            uiLabel2.Location = new System.Drawing.Point(225, 89);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Size = new System.Drawing.Size(56, 21);
            uiLabel2.TabIndex = 55;
            uiLabel2.Text = "Rfid：";
            uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel2.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // YkjlEditForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(835, 561);
            Controls.Add(txtChannelNo);
            Controls.Add(uiLabel5);
            Controls.Add(txtWeight);
            Controls.Add(uiLabel6);
            Controls.Add(cbxState);
            Controls.Add(uiLabel3);
            Controls.Add(txtDjCode);
            Controls.Add(uiLabel4);
            Controls.Add(txtNumber);
            Controls.Add(uiLabel1);
            Controls.Add(txtRfid);
            Controls.Add(uiLabel2);
            Name = "YkjlEditForm";
            Text = "烟框信息编辑";
            ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            Controls.SetChildIndex(pnlBtm, 0);
            Controls.SetChildIndex(uiLabel2, 0);
            Controls.SetChildIndex(txtRfid, 0);
            Controls.SetChildIndex(uiLabel1, 0);
            Controls.SetChildIndex(txtNumber, 0);
            Controls.SetChildIndex(uiLabel4, 0);
            Controls.SetChildIndex(txtDjCode, 0);
            Controls.SetChildIndex(uiLabel3, 0);
            Controls.SetChildIndex(cbxState, 0);
            Controls.SetChildIndex(uiLabel6, 0);
            Controls.SetChildIndex(txtWeight, 0);
            Controls.SetChildIndex(uiLabel5, 0);
            Controls.SetChildIndex(txtChannelNo, 0);
            pnlBtm.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Sunny.UI.UITextBox txtChannelNo;
        private Sunny.UI.UILabel uiLabel5;
        private Sunny.UI.UITextBox txtWeight;
        private Sunny.UI.UILabel uiLabel6;

        private ControlEx.ComboBoxEx cbxState;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UITextBox txtDjCode;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UITextBox txtNumber;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox txtRfid;
        private Sunny.UI.UILabel uiLabel2;
    }
}
