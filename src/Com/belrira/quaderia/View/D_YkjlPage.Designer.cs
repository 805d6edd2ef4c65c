using System.Drawing;
using System.Windows.Forms;
using Com.ControlEx;

namespace Com.belrira.quaderia.View
{
    partial class D_YkjlPage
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
            lblCustCode = new Sunny.UI.UILabel();
            txtCustCode = new Sunny.UI.UITextBox();
            lblCustName = new Sunny.UI.UILabel();
            txtCustName = new Sunny.UI.UITextBox();
            lblDjCode = new Sunny.UI.UILabel();
            txtDjCode = new Sunny.UI.UITextBox();
            lblDjName = new Sunny.UI.UILabel();
            txtDjName = new Sunny.UI.UITextBox();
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
            pnlTop.Controls.Add(lblCustCode);
            pnlTop.Controls.Add(txtCustCode);
            pnlTop.Controls.Add(lblCustName);
            pnlTop.Controls.Add(txtCustName);
            pnlTop.Controls.Add(lblDjCode);
            pnlTop.Controls.Add(txtDjCode);
            pnlTop.Controls.Add(lblDjName);
            pnlTop.Controls.Add(txtDjName);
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
            // lblCustCode
            // 
            lblCustCode.AutoSize = true;
            lblCustCode.Font = new Font("微软雅黑", 12F);
            lblCustCode.Location = new Point(315, 20);
            lblCustCode.Name = "lblCustCode";
            lblCustCode.Size = new Size(90, 21);
            lblCustCode.TabIndex = 2;
            lblCustCode.Text = "客户编码：";
            lblCustCode.TextAlign = ContentAlignment.MiddleLeft;
            lblCustCode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtCustCode
            // 
            txtCustCode.Cursor = Cursors.IBeam;
            txtCustCode.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtCustCode.Location = new Point(407, 16);
            txtCustCode.Margin = new Padding(4, 5, 4, 5);
            txtCustCode.MinimumSize = new Size(1, 16);
            txtCustCode.Name = "txtCustCode";
            txtCustCode.ShowText = false;
            txtCustCode.Size = new Size(110, 29);
            txtCustCode.TabIndex = 3;
            txtCustCode.TextAlignment = ContentAlignment.MiddleLeft;
            txtCustCode.Watermark = "";
            txtCustCode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblCustName
            // 
            lblCustName.AutoSize = true;
            lblCustName.Font = new Font("微软雅黑", 12F);
            lblCustName.Location = new Point(537, 20);
            lblCustName.Name = "lblCustName";
            lblCustName.Size = new Size(90, 21);
            lblCustName.TabIndex = 4;
            lblCustName.Text = "客户名称：";
            lblCustName.TextAlign = ContentAlignment.MiddleLeft;
            lblCustName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtCustName
            // 
            txtCustName.Cursor = Cursors.IBeam;
            txtCustName.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtCustName.Location = new Point(629, 16);
            txtCustName.Margin = new Padding(4, 5, 4, 5);
            txtCustName.MinimumSize = new Size(1, 16);
            txtCustName.Name = "txtCustName";
            txtCustName.ShowText = false;
            txtCustName.Size = new Size(110, 29);
            txtCustName.TabIndex = 5;
            txtCustName.TextAlignment = ContentAlignment.MiddleLeft;
            txtCustName.Watermark = "";
            txtCustName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblDjCode
            // 
            lblDjCode.AutoSize = true;
            lblDjCode.Font = new Font("微软雅黑", 12F);
            lblDjCode.Location = new Point(759, 20);
            lblDjCode.Name = "lblDjCode";
            lblDjCode.Size = new Size(90, 21);
            lblDjCode.TabIndex = 6;
            lblDjCode.Text = "等级代码：";
            lblDjCode.TextAlign = ContentAlignment.MiddleLeft;
            lblDjCode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtDjCode
            // 
            txtDjCode.Cursor = Cursors.IBeam;
            txtDjCode.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtDjCode.Location = new Point(851, 16);
            txtDjCode.Margin = new Padding(4, 5, 4, 5);
            txtDjCode.MinimumSize = new Size(1, 16);
            txtDjCode.Name = "txtDjCode";
            txtDjCode.ShowText = false;
            txtDjCode.Size = new Size(110, 29);
            txtDjCode.TabIndex = 7;
            txtDjCode.TextAlignment = ContentAlignment.MiddleLeft;
            txtDjCode.Watermark = "";
            txtDjCode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblDjName
            // 
            lblDjName.AutoSize = true;
            lblDjName.Font = new Font("微软雅黑", 12F);
            lblDjName.Location = new Point(981, 20);
            lblDjName.Name = "lblDjName";
            lblDjName.Size = new Size(90, 21);
            lblDjName.TabIndex = 8;
            lblDjName.Text = "等级名称：";
            lblDjName.TextAlign = ContentAlignment.MiddleLeft;
            lblDjName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtDjName
            // 
            txtDjName.Cursor = Cursors.IBeam;
            txtDjName.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtDjName.Location = new Point(1073, 16);
            txtDjName.Margin = new Padding(4, 5, 4, 5);
            txtDjName.MinimumSize = new Size(1, 16);
            txtDjName.Name = "txtDjName";
            txtDjName.ShowText = false;
            txtDjName.Size = new Size(110, 29);
            txtDjName.TabIndex = 9;
            txtDjName.TextAlignment = ContentAlignment.MiddleLeft;
            txtDjName.Watermark = "";
            txtDjName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btnQuery
            // 
            btnQuery.Font = new Font("微软雅黑", 12F);
            btnQuery.Location = new Point(1208, 13);
            btnQuery.Name = "btnQuery";
            btnQuery.Size = new Size(100, 35);
            btnQuery.Symbol = 61442;
            btnQuery.TabIndex = 10;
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
            // 
            // D_YkjlPage
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1400, 700);
            Controls.Add(dgv);
            Controls.Add(pnlTop);
            Name = "D_YkjlPage";
            Text = "接口数据";
            Load += D_YkjlPage_Load;
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private Panel pnlTop;
        private Sunny.UI.UILabel lblBatch;
        private ComboBoxEx cbxBatch;
        private Sunny.UI.UILabel lblCustCode;
        private Sunny.UI.UITextBox txtCustCode;
        private Sunny.UI.UILabel lblCustName;
        private Sunny.UI.UITextBox txtCustName;
        private Sunny.UI.UILabel lblDjCode;
        private Sunny.UI.UITextBox txtDjCode;
        private Sunny.UI.UILabel lblDjName;
        private Sunny.UI.UITextBox txtDjName;
        private Sunny.UI.UISymbolButton btnQuery;
        private DataGridView dgv;
    }
}
