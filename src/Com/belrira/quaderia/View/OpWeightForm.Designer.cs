namespace Com.belrira.quaderia.View
{
    partial class OpWeightForm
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

        private void InitializeComponent()
        {
            this.lblYkWeight = new Sunny.UI.UILabel();
            this.lblWeightTitle = new Sunny.UI.UILabel();
            this.lblOpName = new Sunny.UI.UILabel();
            this.lblDjCode = new Sunny.UI.UILabel();
            this.lblPriceTitle = new Sunny.UI.UILabel();
            this.lblDjCodeTitle = new Sunny.UI.UILabel();
            this.lblYkNumber = new Sunny.UI.UILabel();
            this.lblNameTitle = new Sunny.UI.UILabel();
            this.lblFinallyWeight = new Sunny.UI.UILabel();
            this.uiLabel2 = new Sunny.UI.UILabel();
            this.lblCurWeight = new Sunny.UI.UILabel();
            this.uiLabel4 = new Sunny.UI.UILabel();
            this.gbx = new Sunny.UI.UIGroupBox();
            this.lblInsertMsg = new Sunny.UI.UILabel();
            this.gbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblYkWeight
            // 
            this.lblYkWeight.AutoSize = true;
            this.lblYkWeight.Font = new System.Drawing.Font("微软雅黑", 62.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblYkWeight.Location = new System.Drawing.Point(431, 178);
            this.lblYkWeight.Name = "lblYkWeight";
            this.lblYkWeight.Size = new System.Drawing.Size(379, 111);
            this.lblYkWeight.Style = Sunny.UI.UIStyle.Custom;
            this.lblYkWeight.TabIndex = 30;
            this.lblYkWeight.Text = "14.10kg";
            this.lblYkWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblYkWeight.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblWeightTitle
            // 
            this.lblWeightTitle.AutoSize = true;
            this.lblWeightTitle.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeightTitle.Location = new System.Drawing.Point(26, 180);
            this.lblWeightTitle.Name = "lblWeightTitle";
            this.lblWeightTitle.Size = new System.Drawing.Size(388, 106);
            this.lblWeightTitle.Style = Sunny.UI.UIStyle.Custom;
            this.lblWeightTitle.TabIndex = 29;
            this.lblWeightTitle.Text = "烟框重量:";
            this.lblWeightTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWeightTitle.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblOpName
            // 
            this.lblOpName.AutoSize = true;
            this.lblOpName.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOpName.Location = new System.Drawing.Point(432, 329);
            this.lblOpName.Name = "lblOpName";
            this.lblOpName.Size = new System.Drawing.Size(205, 106);
            this.lblOpName.Style = Sunny.UI.UIStyle.Custom;
            this.lblOpName.TabIndex = 28;
            this.lblOpName.Text = "增重";
            this.lblOpName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOpName.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblDjCode
            // 
            this.lblDjCode.AutoSize = true;
            this.lblDjCode.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDjCode.Location = new System.Drawing.Point(260, 32);
            this.lblDjCode.Name = "lblDjCode";
            this.lblDjCode.Size = new System.Drawing.Size(193, 106);
            this.lblDjCode.Style = Sunny.UI.UIStyle.Custom;
            this.lblDjCode.TabIndex = 27;
            this.lblDjCode.Text = "C3F";
            this.lblDjCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDjCode.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblPriceTitle
            // 
            this.lblPriceTitle.AutoSize = true;
            this.lblPriceTitle.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPriceTitle.Location = new System.Drawing.Point(28, 328);
            this.lblPriceTitle.Name = "lblPriceTitle";
            this.lblPriceTitle.Size = new System.Drawing.Size(388, 106);
            this.lblPriceTitle.Style = Sunny.UI.UIStyle.Custom;
            this.lblPriceTitle.TabIndex = 26;
            this.lblPriceTitle.Text = "配重类型:";
            this.lblPriceTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPriceTitle.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblDjCodeTitle
            // 
            this.lblDjCodeTitle.AutoSize = true;
            this.lblDjCodeTitle.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDjCodeTitle.Location = new System.Drawing.Point(26, 32);
            this.lblDjCodeTitle.Name = "lblDjCodeTitle";
            this.lblDjCodeTitle.Size = new System.Drawing.Size(228, 106);
            this.lblDjCodeTitle.Style = Sunny.UI.UIStyle.Custom;
            this.lblDjCodeTitle.TabIndex = 25;
            this.lblDjCodeTitle.Text = "等级:";
            this.lblDjCodeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDjCodeTitle.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblYkNumber
            // 
            this.lblYkNumber.AutoSize = true;
            this.lblYkNumber.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblYkNumber.Location = new System.Drawing.Point(850, 32);
            this.lblYkNumber.Name = "lblYkNumber";
            this.lblYkNumber.Size = new System.Drawing.Size(94, 106);
            this.lblYkNumber.Style = Sunny.UI.UIStyle.Custom;
            this.lblYkNumber.TabIndex = 24;
            this.lblYkNumber.Text = "8";
            this.lblYkNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblYkNumber.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblNameTitle
            // 
            this.lblNameTitle.AutoSize = true;
            this.lblNameTitle.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNameTitle.Location = new System.Drawing.Point(616, 32);
            this.lblNameTitle.Name = "lblNameTitle";
            this.lblNameTitle.Size = new System.Drawing.Size(228, 106);
            this.lblNameTitle.Style = Sunny.UI.UIStyle.Custom;
            this.lblNameTitle.TabIndex = 23;
            this.lblNameTitle.Text = "框号:";
            this.lblNameTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNameTitle.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblFinallyWeight
            // 
            this.lblFinallyWeight.AutoSize = true;
            this.lblFinallyWeight.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFinallyWeight.Location = new System.Drawing.Point(432, 475);
            this.lblFinallyWeight.Name = "lblFinallyWeight";
            this.lblFinallyWeight.Size = new System.Drawing.Size(365, 106);
            this.lblFinallyWeight.Style = Sunny.UI.UIStyle.Custom;
            this.lblFinallyWeight.TabIndex = 32;
            this.lblFinallyWeight.Text = "69.28kg";
            this.lblFinallyWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFinallyWeight.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = true;
            this.uiLabel2.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel2.Location = new System.Drawing.Point(28, 476);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(388, 106);
            this.uiLabel2.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel2.TabIndex = 31;
            this.uiLabel2.Text = "最终重量:";
            this.uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel2.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblCurWeight
            // 
            this.lblCurWeight.AutoSize = true;
            this.lblCurWeight.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurWeight.Location = new System.Drawing.Point(432, 621);
            this.lblCurWeight.Name = "lblCurWeight";
            this.lblCurWeight.Size = new System.Drawing.Size(365, 106);
            this.lblCurWeight.Style = Sunny.UI.UIStyle.Custom;
            this.lblCurWeight.TabIndex = 34;
            this.lblCurWeight.Text = "32.89kg";
            this.lblCurWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCurWeight.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = true;
            this.uiLabel4.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel4.Location = new System.Drawing.Point(28, 624);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new System.Drawing.Size(388, 106);
            this.uiLabel4.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel4.TabIndex = 33;
            this.uiLabel4.Text = "当前重量:";
            this.uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel4.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // gbx
            // 
            this.gbx.Controls.Add(this.lblInsertMsg);
            this.gbx.Controls.Add(this.lblCurWeight);
            this.gbx.Controls.Add(this.lblDjCodeTitle);
            this.gbx.Controls.Add(this.uiLabel4);
            this.gbx.Controls.Add(this.lblNameTitle);
            this.gbx.Controls.Add(this.lblFinallyWeight);
            this.gbx.Controls.Add(this.lblYkNumber);
            this.gbx.Controls.Add(this.uiLabel2);
            this.gbx.Controls.Add(this.lblPriceTitle);
            this.gbx.Controls.Add(this.lblYkWeight);
            this.gbx.Controls.Add(this.lblDjCode);
            this.gbx.Controls.Add(this.lblWeightTitle);
            this.gbx.Controls.Add(this.lblOpName);
            this.gbx.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gbx.Location = new System.Drawing.Point(21, 40);
            this.gbx.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbx.MinimumSize = new System.Drawing.Size(1, 1);
            this.gbx.Name = "gbx";
            this.gbx.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            this.gbx.Size = new System.Drawing.Size(1095, 887);
            this.gbx.Style = Sunny.UI.UIStyle.Custom;
            this.gbx.TabIndex = 35;
            this.gbx.Text = null;
            this.gbx.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.gbx.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.gbx.Paint += new System.Windows.Forms.PaintEventHandler(this.gbx_Paint);
            this.gbx.Resize += new System.EventHandler(this.gbx_Resize);
            // 
            // lblInsertMsg
            // 
            this.lblInsertMsg.AutoSize = true;
            this.lblInsertMsg.Font = new System.Drawing.Font("微软雅黑", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInsertMsg.ForeColor = System.Drawing.Color.Red;
            this.lblInsertMsg.Location = new System.Drawing.Point(28, 760);
            this.lblInsertMsg.Name = "lblInsertMsg";
            this.lblInsertMsg.Size = new System.Drawing.Size(765, 106);
            this.lblInsertMsg.Style = Sunny.UI.UIStyle.Custom;
            this.lblInsertMsg.TabIndex = 35;
            this.lblInsertMsg.Text = "请放入空框进行配重";
            this.lblInsertMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInsertMsg.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // OpWeightForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1199, 932);
            this.Controls.Add(this.gbx);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "OpWeightForm";
            this.Style = Sunny.UI.UIStyle.Custom;
            this.Text = "配重提示窗口";
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            this.gbx.ResumeLayout(false);
            this.gbx.PerformLayout();
            this.ResumeLayout(false);

        }

        private Sunny.UI.UILabel lblYkWeight;
        private Sunny.UI.UILabel lblWeightTitle;
        private Sunny.UI.UILabel lblOpName;
        private Sunny.UI.UILabel lblDjCode;
        private Sunny.UI.UILabel lblPriceTitle;
        private Sunny.UI.UILabel lblDjCodeTitle;
        private Sunny.UI.UILabel lblYkNumber;
        private Sunny.UI.UILabel lblNameTitle;
        private Sunny.UI.UILabel lblFinallyWeight;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UILabel lblCurWeight;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UIGroupBox gbx;
        private Sunny.UI.UILabel lblInsertMsg;
    }
}
