using System.Drawing;
using System.Windows.Forms;
using Com.ControlEx;

namespace Com.belrira.quaderia.View
{
    partial class YyDjEditForm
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
            txtDjName = new Sunny.UI.UITextBox();
            uiLabel1 = new Sunny.UI.UILabel();
            txtDjCode = new Sunny.UI.UITextBox();
            uiLabel2 = new Sunny.UI.UILabel();
            uiLabel3 = new Sunny.UI.UILabel();
            txtDjFlag = new Sunny.UI.UITextBox();
            uiLabel4 = new Sunny.UI.UILabel();
            cbxState = new Com.ControlEx.ComboBoxEx();
            txtPerWeight = new Sunny.UI.UITextBox();
            uiLabel5 = new Sunny.UI.UILabel();
            pnlBtm.SuspendLayout();
            SuspendLayout();
            // 
            // pnlBtm
            // 
            pnlBtm.Location = new Point(1, 467);
            pnlBtm.Size = new Size(798, 55);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(670, 12);
            // 
            // btnOK
            // 
            btnOK.Location = new Point(555, 12);
            // 
            // txtDjName
            // 
            txtDjName.Cursor = Cursors.IBeam;
            txtDjName.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtDjName.Location = new Point(332, 134);
            txtDjName.Margin = new Padding(4, 5, 4, 5);
            txtDjName.MinimumSize = new Size(1, 16);
            txtDjName.Name = "txtDjName";
            txtDjName.ShowText = false;
            txtDjName.Size = new Size(233, 29);
            txtDjName.TabIndex = 33;
            txtDjName.TextAlignment = ContentAlignment.MiddleLeft;
            txtDjName.Watermark = "";
            txtDjName.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = true;
            uiLabel1.Font = new Font("微软雅黑", 12F);
            uiLabel1.Location = new Point(235, 135);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new Size(90, 21);
            uiLabel1.TabIndex = 32;
            uiLabel1.Text = "等级名称：";
            uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtDjCode
            // 
            txtDjCode.Cursor = Cursors.IBeam;
            txtDjCode.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtDjCode.Location = new Point(332, 85);
            txtDjCode.Margin = new Padding(4, 5, 4, 5);
            txtDjCode.MinimumSize = new Size(1, 16);
            txtDjCode.Name = "txtDjCode";
            txtDjCode.ShowText = false;
            txtDjCode.Size = new Size(233, 29);
            txtDjCode.TabIndex = 31;
            txtDjCode.TextAlignment = ContentAlignment.MiddleLeft;
            txtDjCode.Watermark = "";
            txtDjCode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            uiLabel2.AutoSize = true;
            uiLabel2.Font = new Font("微软雅黑", 12F);
            uiLabel2.Location = new Point(235, 85);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Size = new Size(90, 21);
            uiLabel2.TabIndex = 30;
            uiLabel2.Text = "等级代码：";
            uiLabel2.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel3
            // 
            uiLabel3.AutoSize = true;
            uiLabel3.Font = new Font("微软雅黑", 12F);
            uiLabel3.Location = new Point(235, 285);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Size = new Size(90, 21);
            uiLabel3.TabIndex = 36;
            uiLabel3.Text = "等级状态：";
            uiLabel3.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtDjFlag
            // 
            txtDjFlag.Cursor = Cursors.IBeam;
            txtDjFlag.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtDjFlag.Location = new Point(332, 183);
            txtDjFlag.Margin = new Padding(4, 5, 4, 5);
            txtDjFlag.MinimumSize = new Size(1, 16);
            txtDjFlag.Name = "txtDjFlag";
            txtDjFlag.ShowText = false;
            txtDjFlag.Size = new Size(233, 29);
            txtDjFlag.TabIndex = 35;
            txtDjFlag.TextAlignment = ContentAlignment.MiddleLeft;
            txtDjFlag.Watermark = "";
            txtDjFlag.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel4
            // 
            uiLabel4.AutoSize = true;
            uiLabel4.Font = new Font("微软雅黑", 12F);
            uiLabel4.Location = new Point(235, 185);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.Size = new Size(90, 21);
            uiLabel4.TabIndex = 34;
            uiLabel4.Text = "等级标识：";
            uiLabel4.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // cbxState
            // 
            cbxState.FormattingEnabled = true;
            cbxState.Location = new Point(331, 281);
            cbxState.Name = "cbxState";
            cbxState.Size = new Size(234, 29);
            cbxState.TabIndex = 38;
            cbxState.SelectedIndexChanged += cbxState_SelectedIndexChanged;
            // 
            // txtPerWeight
            // 
            txtPerWeight.Cursor = Cursors.IBeam;
            txtPerWeight.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtPerWeight.Location = new Point(332, 232);
            txtPerWeight.Margin = new Padding(4, 5, 4, 5);
            txtPerWeight.MinimumSize = new Size(1, 16);
            txtPerWeight.Name = "txtPerWeight";
            txtPerWeight.ShowText = false;
            txtPerWeight.Size = new Size(233, 29);
            txtPerWeight.TabIndex = 40;
            txtPerWeight.TextAlignment = ContentAlignment.MiddleLeft;
            txtPerWeight.Watermark = "";
            txtPerWeight.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel5
            // 
            uiLabel5.AutoSize = true;
            uiLabel5.Font = new Font("微软雅黑", 12F);
            uiLabel5.Location = new Point(203, 235);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.Size = new Size(122, 21);
            uiLabel5.TabIndex = 39;
            uiLabel5.Text = "每框最大重量：";
            uiLabel5.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel5.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // YyDjEditForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(800, 525);
            Controls.Add(txtPerWeight);
            Controls.Add(uiLabel5);
            Controls.Add(cbxState);
            Controls.Add(uiLabel3);
            Controls.Add(txtDjFlag);
            Controls.Add(uiLabel4);
            Controls.Add(txtDjName);
            Controls.Add(uiLabel1);
            Controls.Add(txtDjCode);
            Controls.Add(uiLabel2);
            Name = "YyDjEditForm";
            Text = "烟道信息编辑";
            ZoomScaleRect = new Rectangle(15, 15, 800, 450);
            Controls.SetChildIndex(pnlBtm, 0);
            Controls.SetChildIndex(uiLabel2, 0);
            Controls.SetChildIndex(txtDjCode, 0);
            Controls.SetChildIndex(uiLabel1, 0);
            Controls.SetChildIndex(txtDjName, 0);
            Controls.SetChildIndex(uiLabel4, 0);
            Controls.SetChildIndex(txtDjFlag, 0);
            Controls.SetChildIndex(uiLabel3, 0);
            Controls.SetChildIndex(cbxState, 0);
            Controls.SetChildIndex(uiLabel5, 0);
            Controls.SetChildIndex(txtPerWeight, 0);
            pnlBtm.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private Sunny.UI.UITextBox txtDjName;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox txtDjCode;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UITextBox txtDjFlag;
        private Sunny.UI.UILabel uiLabel4;
        private ComboBoxEx cbxState;
        private Sunny.UI.UITextBox txtPerWeight;
        private Sunny.UI.UILabel uiLabel5;
    }
}
