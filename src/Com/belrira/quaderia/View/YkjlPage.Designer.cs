using System.Drawing;
using System.Windows.Forms;
using Com.ControlEx;

namespace Com.belrira.quaderia.View
{
    partial class YkjlPage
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
            lblNumber = new Sunny.UI.UILabel();
            txtNumber = new Sunny.UI.UITextBox();
            lblDjCode = new Sunny.UI.UILabel();
            txtDjCode = new Sunny.UI.UITextBox();
            lblChannelNo = new Sunny.UI.UILabel();
            txtChannelNo = new Sunny.UI.UITextBox();
            btnQuery = new Sunny.UI.UISymbolButton();
            dgv = new DataGridView();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(lblBatch);
            pnlTop.Controls.Add(cbxBatch);
            pnlTop.Controls.Add(lblNumber);
            pnlTop.Controls.Add(txtNumber);
            pnlTop.Controls.Add(lblDjCode);
            pnlTop.Controls.Add(txtDjCode);
            pnlTop.Controls.Add(lblChannelNo);
            pnlTop.Controls.Add(txtChannelNo);
            pnlTop.Controls.Add(btnQuery);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(1400, 60);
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
            // lblNumber
            // 
            lblNumber.AutoSize = true;
            lblNumber.Font = new Font("微软雅黑", 12F);
            lblNumber.Location = new Point(315, 20);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new Size(58, 21);
            lblNumber.TabIndex = 2;
            lblNumber.Text = "框号：";
            lblNumber.TextAlign = ContentAlignment.MiddleLeft;
            lblNumber.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtNumber
            // 
            txtNumber.Cursor = Cursors.IBeam;
            txtNumber.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtNumber.Location = new Point(375, 16);
            txtNumber.Margin = new Padding(4, 5, 4, 5);
            txtNumber.MinimumSize = new Size(1, 16);
            txtNumber.Name = "txtNumber";
            txtNumber.ShowText = false;
            txtNumber.Size = new Size(110, 29);
            txtNumber.TabIndex = 3;
            txtNumber.TextAlignment = ContentAlignment.MiddleLeft;
            txtNumber.Watermark = "";
            txtNumber.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblDjCode
            // 
            lblDjCode.AutoSize = true;
            lblDjCode.Font = new Font("微软雅黑", 12F);
            lblDjCode.Location = new Point(505, 20);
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
            txtDjCode.Location = new Point(565, 16);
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
            // lblChannelNo
            // 
            lblChannelNo.AutoSize = true;
            lblChannelNo.Font = new Font("微软雅黑", 12F);
            lblChannelNo.Location = new Point(695, 20);
            lblChannelNo.Name = "lblChannelNo";
            lblChannelNo.Size = new Size(58, 21);
            lblChannelNo.TabIndex = 6;
            lblChannelNo.Text = "烟道：";
            lblChannelNo.TextAlign = ContentAlignment.MiddleLeft;
            lblChannelNo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtChannelNo
            // 
            txtChannelNo.Cursor = Cursors.IBeam;
            txtChannelNo.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtChannelNo.Location = new Point(755, 16);
            txtChannelNo.Margin = new Padding(4, 5, 4, 5);
            txtChannelNo.MinimumSize = new Size(1, 16);
            txtChannelNo.Name = "txtChannelNo";
            txtChannelNo.ShowText = false;
            txtChannelNo.Size = new Size(110, 29);
            txtChannelNo.TabIndex = 7;
            txtChannelNo.TextAlignment = ContentAlignment.MiddleLeft;
            txtChannelNo.Watermark = "";
            txtChannelNo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btnQuery
            // 
            btnQuery.Font = new Font("微软雅黑", 12F);
            btnQuery.Location = new Point(890, 13);
            btnQuery.Name = "btnQuery";
            btnQuery.Size = new Size(100, 35);
            btnQuery.Symbol = 61442;
            btnQuery.TabIndex = 8;
            btnQuery.Text = "查询";
            btnQuery.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnQuery.Click += btnQuery_Click;
            // 
            // dgv
            // 
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Dock = DockStyle.Fill;
            dgv.Location = new Point(0, 60);
            dgv.MultiSelect = false;
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Size = new Size(1400, 640);
            dgv.TabIndex = 1;
            dgv.CellContentClick += dgv_CellContentClick;
            // 
            // YkjlPage
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1400, 700);
            Controls.Add(dgv);
            Controls.Add(pnlTop);
            Name = "YkjlPage";
            Text = "烟框记录";
            Load += YkjlPage_Load;
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private Panel pnlTop;
        private Sunny.UI.UILabel lblBatch;
        private ComboBoxEx cbxBatch;
        private Sunny.UI.UILabel lblNumber;
        private Sunny.UI.UITextBox txtNumber;
        private Sunny.UI.UILabel lblDjCode;
        private Sunny.UI.UITextBox txtDjCode;
        private Sunny.UI.UILabel lblChannelNo;
        private Sunny.UI.UITextBox txtChannelNo;
        private Sunny.UI.UISymbolButton btnQuery;
        private DataGridView dgv;
    }
}
