using System.Drawing;
using System.Windows.Forms;
using Com.ControlEx;

namespace Com.belrira.quaderia.View
{
    partial class PackagePage
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pnlTop = new Panel();
            lblBatch = new Sunny.UI.UILabel();
            cbxBatch = new Com.ControlEx.ComboBoxEx();
            lblPackageNo = new Sunny.UI.UILabel();
            txtPackageNo = new Sunny.UI.UITextBox();
            lblDjCode = new Sunny.UI.UILabel();
            txtDjCode = new Sunny.UI.UITextBox();
            btnQuery = new Sunny.UI.UISymbolButton();
            lblChannelNo = new Sunny.UI.UILabel();
            txtChannelNo = new Sunny.UI.UITextBox();
            lblYkNumber = new Sunny.UI.UILabel();
            txtYkNumber = new Sunny.UI.UITextBox();
            lblState = new Sunny.UI.UILabel();
            cbxState = new Com.ControlEx.ComboBoxEx();
            splitMain = new SplitContainer();
            dgvMas = new DataGridView();
            dgvDet = new DataGridView();
            pnlTop.SuspendLayout();
            splitMain.Panel1.SuspendLayout();
            splitMain.Panel2.SuspendLayout();
            splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvMas).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvDet).BeginInit();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(lblBatch);
            pnlTop.Controls.Add(cbxBatch);
            pnlTop.Controls.Add(lblPackageNo);
            pnlTop.Controls.Add(txtPackageNo);
            pnlTop.Controls.Add(lblDjCode);
            pnlTop.Controls.Add(txtDjCode);
            pnlTop.Controls.Add(btnQuery);
            pnlTop.Controls.Add(lblChannelNo);
            pnlTop.Controls.Add(txtChannelNo);
            pnlTop.Controls.Add(lblYkNumber);
            pnlTop.Controls.Add(txtYkNumber);
            pnlTop.Controls.Add(lblState);
            pnlTop.Controls.Add(cbxState);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(1400, 105);
            pnlTop.TabIndex = 0;
            // 
            // lblBatch
            // 
            lblBatch.AutoSize = true;
            lblBatch.Font = new Font("微软雅黑", 12F);
            lblBatch.Location = new Point(15, 20);
            lblBatch.Name = "lblBatch";
            lblBatch.Size = new Size(58, 21);
            lblBatch.TabIndex = 0;
            lblBatch.Text = "批次：";
            lblBatch.TextAlign = ContentAlignment.MiddleLeft;
            lblBatch.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // cbxBatch
            // 
            cbxBatch.FormattingEnabled = true;
            cbxBatch.Location = new Point(75, 16);
            cbxBatch.Name = "cbxBatch";
            cbxBatch.Size = new Size(220, 29);
            cbxBatch.TabIndex = 1;
            // 
            // lblPackageNo
            // 
            lblPackageNo.AutoSize = true;
            lblPackageNo.Font = new Font("微软雅黑", 12F);
            lblPackageNo.Location = new Point(315, 20);
            lblPackageNo.Name = "lblPackageNo";
            lblPackageNo.Size = new Size(90, 21);
            lblPackageNo.TabIndex = 2;
            lblPackageNo.Text = "包装号：";
            lblPackageNo.TextAlign = ContentAlignment.MiddleLeft;
            lblPackageNo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtPackageNo
            // 
            txtPackageNo.Cursor = Cursors.IBeam;
            txtPackageNo.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtPackageNo.Location = new Point(407, 16);
            txtPackageNo.Margin = new Padding(4, 5, 4, 5);
            txtPackageNo.MinimumSize = new Size(1, 16);
            txtPackageNo.Name = "txtPackageNo";
            txtPackageNo.ShowText = false;
            txtPackageNo.Size = new Size(110, 29);
            txtPackageNo.TabIndex = 3;
            txtPackageNo.TextAlignment = ContentAlignment.MiddleLeft;
            txtPackageNo.Watermark = "";
            txtPackageNo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblDjCode
            // 
            lblDjCode.AutoSize = true;
            lblDjCode.Font = new Font("微软雅黑", 12F);
            lblDjCode.Location = new Point(537, 20);
            lblDjCode.Name = "lblDjCode";
            lblDjCode.Size = new Size(58, 21);
            lblDjCode.TabIndex = 4;
            lblDjCode.Text = "等级：";
            lblDjCode.TextAlign = ContentAlignment.MiddleLeft;
            lblDjCode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtDjCode
            // 
            txtDjCode.Cursor = Cursors.IBeam;
            txtDjCode.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtDjCode.Location = new Point(597, 16);
            txtDjCode.Margin = new Padding(4, 5, 4, 5);
            txtDjCode.MinimumSize = new Size(1, 16);
            txtDjCode.Name = "txtDjCode";
            txtDjCode.ShowText = false;
            txtDjCode.Size = new Size(110, 29);
            txtDjCode.TabIndex = 5;
            txtDjCode.TextAlignment = ContentAlignment.MiddleLeft;
            txtDjCode.Watermark = "";
            txtDjCode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btnQuery
            // 
            btnQuery.Font = new Font("微软雅黑", 12F);
            btnQuery.Location = new Point(732, 13);
            btnQuery.Name = "btnQuery";
            btnQuery.Size = new Size(100, 35);
            btnQuery.Symbol = 61442;
            btnQuery.TabIndex = 6;
            btnQuery.Text = "查询";
            btnQuery.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnQuery.Click += btnQuery_Click;
            // 
            // lblChannelNo
            // 
            lblChannelNo.AutoSize = true;
            lblChannelNo.Font = new Font("微软雅黑", 12F);
            lblChannelNo.Location = new Point(15, 65);
            lblChannelNo.Name = "lblChannelNo";
            lblChannelNo.Size = new Size(58, 21);
            lblChannelNo.TabIndex = 7;
            lblChannelNo.Text = "烟道：";
            lblChannelNo.TextAlign = ContentAlignment.MiddleLeft;
            lblChannelNo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtChannelNo
            // 
            txtChannelNo.Cursor = Cursors.IBeam;
            txtChannelNo.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtChannelNo.Location = new Point(75, 61);
            txtChannelNo.Margin = new Padding(4, 5, 4, 5);
            txtChannelNo.MinimumSize = new Size(1, 16);
            txtChannelNo.Name = "txtChannelNo";
            txtChannelNo.ShowText = false;
            txtChannelNo.Size = new Size(110, 29);
            txtChannelNo.TabIndex = 8;
            txtChannelNo.TextAlignment = ContentAlignment.MiddleLeft;
            txtChannelNo.Watermark = "";
            txtChannelNo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblYkNumber
            // 
            lblYkNumber.AutoSize = true;
            lblYkNumber.Font = new Font("微软雅黑", 12F);
            lblYkNumber.Location = new Point(205, 65);
            lblYkNumber.Name = "lblYkNumber";
            lblYkNumber.Size = new Size(58, 21);
            lblYkNumber.TabIndex = 9;
            lblYkNumber.Text = "框号：";
            lblYkNumber.TextAlign = ContentAlignment.MiddleLeft;
            lblYkNumber.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtYkNumber
            // 
            txtYkNumber.Cursor = Cursors.IBeam;
            txtYkNumber.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtYkNumber.Location = new Point(265, 61);
            txtYkNumber.Margin = new Padding(4, 5, 4, 5);
            txtYkNumber.MinimumSize = new Size(1, 16);
            txtYkNumber.Name = "txtYkNumber";
            txtYkNumber.ShowText = false;
            txtYkNumber.Size = new Size(110, 29);
            txtYkNumber.TabIndex = 10;
            txtYkNumber.TextAlignment = ContentAlignment.MiddleLeft;
            txtYkNumber.Watermark = "";
            txtYkNumber.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblState
            // 
            lblState.AutoSize = true;
            lblState.Font = new Font("微软雅黑", 12F);
            lblState.Location = new Point(395, 65);
            lblState.Name = "lblState";
            lblState.Size = new Size(58, 21);
            lblState.TabIndex = 11;
            lblState.Text = "状态：";
            lblState.TextAlign = ContentAlignment.MiddleLeft;
            lblState.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // cbxState
            // 
            cbxState.FormattingEnabled = true;
            cbxState.Location = new Point(455, 61);
            cbxState.Name = "cbxState";
            cbxState.Size = new Size(110, 29);
            cbxState.TabIndex = 12;
            // 
            // splitMain
            // 
            splitMain.Dock = DockStyle.Fill;
            splitMain.Location = new Point(0, 105);
            splitMain.Name = "splitMain";
            splitMain.Orientation = Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            splitMain.Panel1.Controls.Add(dgvMas);
            // 
            // splitMain.Panel2
            // 
            splitMain.Panel2.Controls.Add(dgvDet);
            splitMain.Size = new Size(1400, 695);
            splitMain.SplitterDistance = 250;
            splitMain.TabIndex = 1;
            // 
            // dgvMas
            // 
            dgvMas.AllowUserToAddRows = false;
            dgvMas.AllowUserToDeleteRows = false;
            dgvMas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvMas.Dock = DockStyle.Fill;
            dgvMas.Location = new Point(0, 0);
            dgvMas.MultiSelect = false;
            dgvMas.Name = "dgvMas";
            dgvMas.ReadOnly = true;
            dgvMas.RowHeadersVisible = false;
            dgvMas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMas.Size = new Size(1400, 250);
            dgvMas.TabIndex = 0;
            // 
            // dgvDet
            // 
            dgvDet.AllowUserToAddRows = false;
            dgvDet.AllowUserToDeleteRows = false;
            dgvDet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDet.Dock = DockStyle.Fill;
            dgvDet.Location = new Point(0, 0);
            dgvDet.MultiSelect = false;
            dgvDet.Name = "dgvDet";
            dgvDet.ReadOnly = true;
            dgvDet.RowHeadersVisible = false;
            dgvDet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDet.Size = new Size(1400, 441);
            dgvDet.TabIndex = 0;
            // 
            // PackagePage
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1400, 800);
            Controls.Add(splitMain);
            Controls.Add(pnlTop);
            Name = "PackagePage";
            Text = "包装记录";
            Load += PackagePage_Load;
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            splitMain.Panel1.ResumeLayout(false);
            splitMain.Panel2.ResumeLayout(false);
            splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvMas).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvDet).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private Panel pnlTop;
        private Sunny.UI.UILabel lblBatch;
        private ComboBoxEx cbxBatch;
        private Sunny.UI.UILabel lblPackageNo;
        private Sunny.UI.UITextBox txtPackageNo;
        private Sunny.UI.UILabel lblDjCode;
        private Sunny.UI.UITextBox txtDjCode;
        private Sunny.UI.UISymbolButton btnQuery;
        private Sunny.UI.UILabel lblChannelNo;
        private Sunny.UI.UITextBox txtChannelNo;
        private Sunny.UI.UILabel lblYkNumber;
        private Sunny.UI.UITextBox txtYkNumber;
        private Sunny.UI.UILabel lblState;
        private ComboBoxEx cbxState;
        private SplitContainer splitMain;
        private DataGridView dgvMas;
        private DataGridView dgvDet;
    }
}
