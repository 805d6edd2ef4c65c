/*
 * Edits one Param in place: the Param setter copies five numeric fields into text boxes and maps
 * the two flags to combo indices, and the getter parses the boxes back into that same object. The
 * two combo handlers write UseRfid and GoBackFlag onto the held Param as the selection changes,
 * but only once a Param has been stored. The constructor adds the combo items right after the
 * designer code creates the controls, so the setter finds them. CheckData refuses empty or
 * unparseable text, which the getter's Convert calls would otherwise throw on.
 */
using Com.ControlEx;
using Com.belrira.quaderia.Db;
using Sunny.UI;
using System;

namespace Com.belrira.quaderia.View
{
    /// <summary>
    /// Edit dialog for one Param. Values travel as five text boxes and two two-item combo boxes.
    /// </summary>
    public class ParamEditForm : UIEditForm
    {
        /// <summary>
        /// Shared by the property and both combo handlers. It is null until the setter or getter
        /// runs, and while null the handlers ignore selection changes.
        /// </summary>
        private Param _param;
        private System.ComponentModel.IContainer components = null;

        public Param Param
        {
            // Reads the boxes back into the Param instance given to the setter, so the caller's
            // object changes in place. Convert throws FormatException on non-numeric text, which
            // CheckData refuses first. The two flags are not read here because the combo handlers
            // write them.
            get
            {
                // If the getter runs before any set, a new Param is built here. Its two flags keep
                // whatever Param starts with unless a combo selection changes later.
                if (this._param == null)
                {
                    this._param = new Param();
                }
                this._param.PerPackageWeight = Convert.ToSingle(this.txtPerPackageWeight.Text);
                // Whole numbers only: "12.5" fails here, while the float fields accept it.
                this._param.PerKuanMaxWeight = Convert.ToInt32(this.txtPerKuanMaxWeight.Text);
                this._param.MinGrandYyOpWeight = Convert.ToSingle(this.txtMinGrandYyOpWeight.Text);
                this._param.PerGetWeight = Convert.ToSingle(this.txtPerGetWeight.Text);
                // A second int field, so CheckData checks it with isInt true, just as it does
                // PerKuanMaxWeight.
                this._param.HisDataCount = Convert.ToInt32(this.txtHisDataCount.Text);
                return this._param;
            }
            set
            {
                // Assign before setting SelectedIndex, because the combo handlers return early
                // while _param is null.
                this._param = value;
                // ToString, TryParse and Convert all use the current culture, so a value written
                // here parses back the same way, decimal separator included.
                this.txtMinGrandYyOpWeight.Text = this._param.MinGrandYyOpWeight.ToString();
                this.txtPerKuanMaxWeight.Text = this._param.PerKuanMaxWeight.ToString();
                this.txtPerPackageWeight.Text = this._param.PerPackageWeight.ToString();
                this.txtPerGetWeight.Text = this._param.PerGetWeight.ToString();
                this.txtHisDataCount.Text = this._param.HisDataCount.ToString();

                // Any nonzero UseRfid selects the second item.
                if (this._param.UseRfid == 0)
                {
                    // When this changes the selection, cbxUseRfid_SelectedIndexChanged writes the
                    // flag back as 0 or 1. A stored UseRfid of 2 can therefore come out of the
                    // getter as 1.
                    this.cbxUseRfid.SelectedIndex = 0;
                }
                else
                {
                    this.cbxUseRfid.SelectedIndex = 1;
                }
                if (this._param.GoBackFlag == 0)
                {
                    this.cbxGoBack.SelectedIndex = 0;
                }
                else
                {
                    this.cbxGoBack.SelectedIndex = 1;
                }
            }
        }

        public ParamEditForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the combo boxes. The Param setter
            // needs these items in place before it sets SelectedIndex.
            InitCbx();
        }

        /// <summary>
        /// All five empty checks run before any number check, so an empty later box is reported
        /// first. Example: PerPackageWeight "abc" with HisDataCount "" gives the HisDataCount empty
        /// message, not the digits message.
        /// </summary>
        protected override bool CheckData()
        {
            // Checked in order, stopping at the first empty box or the first number that Param
            // cannot read, so only one message shows at a time.
            return base.CheckEmpty(this.txtMinGrandYyOpWeight, "地下烟叶最低配重重量不能为空") && base.CheckEmpty(this.txtPerKuanMaxWeight, "RFID重复间隔不能为空") && base.CheckEmpty(this.txtPerPackageWeight, "每一包的烟叶重量不能为空") && base.CheckEmpty(this.txtPerGetWeight, "每次减重重量不能为空") && base.CheckEmpty(this.txtHisDataCount, "历史数据天数不能为空")
                && CheckNumber(this.txtPerPackageWeight, false, "每一包的烟叶重量只能输入数字") && CheckNumber(this.txtPerKuanMaxWeight, true, "RFID重复间隔只能输入整数") && CheckNumber(this.txtMinGrandYyOpWeight, false, "地下烟叶最低配重重量只能输入数字") && CheckNumber(this.txtPerGetWeight, false, "每次减重重量只能输入数字") && CheckNumber(this.txtHisDataCount, true, "历史数据天数只能输入整数");
        }

        /// <summary>
        /// False, after showing msg as a warning, when the box holds no number that the Param getter
        /// can read (a whole one when isInt).
        /// </summary>
        private bool CheckNumber(UITextBox box, bool isInt, string msg)
        {
            // The parsed value is discarded because only parseability matters here. int.TryParse
            // also fails on "12.5" and on numbers beyond int range, cases where Convert.ToInt32 in
            // the getter would throw.
            if (isInt ? int.TryParse(box.Text, out _) : float.TryParse(box.Text, out _))
            {
                return true;
            }
            ShowWarningDialog(msg, false);
            // Focus moves to the offending box so the user can correct it straight away.
            box.Focus();
            return false;
        }
        /// <summary>
        /// Item order matters: index 0 stands for flag value 0 in the Param setter.
        /// </summary>
        private void InitCbx()
        {
            // In both boxes the first item pairs with flag 0, in the setter by index and in the
            // handlers by its Text.
            this.cbxUseRfid.AddItem(new ControlEx.ComboBoxItem()
            {
                Text = "启用",
                Value = "0"
            });
            this.cbxUseRfid.AddItem(new ControlEx.ComboBoxItem()
            {
                Text = "禁用",
                Value = "1"
            });
            this.cbxGoBack.AddItem(new ControlEx.ComboBoxItem()
            {
                Text = "否",
                Value = "0"
            });
            this.cbxGoBack.AddItem(new ControlEx.ComboBoxItem()
            {
                Text = "是",
                Value = "1"
            });
        }


        /// <summary>
        /// Any text other than the first item's, including empty text when nothing is selected,
        /// sets UseRfid to 1.
        /// </summary>
        private void cbxUseRfid_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._param == null)
            {
                return;
            }
            // The mapping goes by display text, so changing an item's Text in InitCbx breaks it.
            if (this.cbxUseRfid.Text.Equals("启用"))
            {
                this._param.UseRfid = 0;
                return;
            }
            this._param.UseRfid = 1;
        }
        private void cbxGoBack_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._param == null)
            {
                return;
            }
            // Same rule as the UseRfid handler: anything but the first item's text, even empty,
            // gives GoBackFlag 1.
            if (this.cbxGoBack.Text.Equals("否"))
            {
                this._param.GoBackFlag = 0;
                return;
            }
            this._param.GoBackFlag = 1;
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, and then only base.Dispose runs, so no
            // managed objects are touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtHisDataCount = new Sunny.UI.UITextBox();
            this.uiLabel6 = new Sunny.UI.UILabel();
            this.txtPerKuanMaxWeight = new Sunny.UI.UITextBox();
            this.uiLabel4 = new Sunny.UI.UILabel();
            this.txtMinGrandYyOpWeight = new Sunny.UI.UITextBox();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.txtPerPackageWeight = new Sunny.UI.UITextBox();
            this.uiLabel2 = new Sunny.UI.UILabel();
            this.cbxUseRfid = new ControlEx.ComboBoxEx();
            this.uiLabel3 = new Sunny.UI.UILabel();
            this.uiLabel5 = new Sunny.UI.UILabel();
            this.cbxGoBack = new ControlEx.ComboBoxEx();
            this.txtPerGetWeight = new Sunny.UI.UITextBox();
            this.uiLabel7 = new Sunny.UI.UILabel();
            this.pnlBtm.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBtm
            // 
            this.pnlBtm.Location = new System.Drawing.Point(1, 491);
            this.pnlBtm.Size = new System.Drawing.Size(847, 55);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(719, 12);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(604, 12);
            // 
            // txtHisDataCount
            // 
            this.txtHisDataCount.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtHisDataCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtHisDataCount.Location = new System.Drawing.Point(387, 292);
            this.txtHisDataCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtHisDataCount.MinimumSize = new System.Drawing.Size(1, 16);
            this.txtHisDataCount.Name = "txtHisDataCount";
            this.txtHisDataCount.ShowText = false;
            this.txtHisDataCount.Size = new System.Drawing.Size(233, 29);
            this.txtHisDataCount.TabIndex = 76;
            this.txtHisDataCount.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtHisDataCount.Watermark = "";
            this.txtHisDataCount.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel6
            // 
            this.uiLabel6.AutoSize = true;
            this.uiLabel6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel6.Location = new System.Drawing.Point(226, 296);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new System.Drawing.Size(122, 21);
            this.uiLabel6.TabIndex = 75;
            this.uiLabel6.Text = "历史数据天数：";
            this.uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel6.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // txtPerKuanMaxWeight
            // 
            this.txtPerKuanMaxWeight.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPerKuanMaxWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPerKuanMaxWeight.Location = new System.Drawing.Point(387, 148);
            this.txtPerKuanMaxWeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPerKuanMaxWeight.MinimumSize = new System.Drawing.Size(1, 16);
            this.txtPerKuanMaxWeight.Name = "txtPerKuanMaxWeight";
            this.txtPerKuanMaxWeight.ShowText = false;
            this.txtPerKuanMaxWeight.Size = new System.Drawing.Size(233, 29);
            this.txtPerKuanMaxWeight.TabIndex = 74;
            this.txtPerKuanMaxWeight.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtPerKuanMaxWeight.Watermark = "";
            this.txtPerKuanMaxWeight.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel4
            // 
            this.uiLabel4.AutoSize = true;
            this.uiLabel4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel4.Location = new System.Drawing.Point(226, 149);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new System.Drawing.Size(126, 21);
            this.uiLabel4.TabIndex = 73;
            this.uiLabel4.Text = "RFID重复间隔：";
            this.uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel4.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // txtMinGrandYyOpWeight
            // 
            this.txtMinGrandYyOpWeight.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtMinGrandYyOpWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMinGrandYyOpWeight.Location = new System.Drawing.Point(387, 196);
            this.txtMinGrandYyOpWeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtMinGrandYyOpWeight.MinimumSize = new System.Drawing.Size(1, 16);
            this.txtMinGrandYyOpWeight.Name = "txtMinGrandYyOpWeight";
            this.txtMinGrandYyOpWeight.ShowText = false;
            this.txtMinGrandYyOpWeight.Size = new System.Drawing.Size(233, 29);
            this.txtMinGrandYyOpWeight.TabIndex = 72;
            this.txtMinGrandYyOpWeight.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtMinGrandYyOpWeight.Watermark = "";
            this.txtMinGrandYyOpWeight.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = true;
            this.uiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel1.Location = new System.Drawing.Point(162, 198);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(186, 21);
            this.uiLabel1.TabIndex = 71;
            this.uiLabel1.Text = "地下烟叶最低配重重量：";
            this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // txtPerPackageWeight
            // 
            this.txtPerPackageWeight.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPerPackageWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPerPackageWeight.Location = new System.Drawing.Point(387, 100);
            this.txtPerPackageWeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPerPackageWeight.MinimumSize = new System.Drawing.Size(1, 16);
            this.txtPerPackageWeight.Name = "txtPerPackageWeight";
            this.txtPerPackageWeight.ShowText = false;
            this.txtPerPackageWeight.Size = new System.Drawing.Size(233, 29);
            this.txtPerPackageWeight.TabIndex = 70;
            this.txtPerPackageWeight.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtPerPackageWeight.Watermark = "";
            this.txtPerPackageWeight.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            this.uiLabel2.AutoSize = true;
            this.uiLabel2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel2.Location = new System.Drawing.Point(194, 100);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(154, 21);
            this.uiLabel2.TabIndex = 69;
            this.uiLabel2.Text = "每一包的烟叶重量：";
            this.uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel2.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // cbxUseRfid
            // 
            this.cbxUseRfid.FormattingEnabled = true;
            this.cbxUseRfid.Location = new System.Drawing.Point(386, 340);
            this.cbxUseRfid.Name = "cbxUseRfid";
            this.cbxUseRfid.Size = new System.Drawing.Size(234, 29);
            this.cbxUseRfid.TabIndex = 78;
            this.cbxUseRfid.SelectedIndexChanged += new System.EventHandler(this.cbxUseRfid_SelectedIndexChanged);
            // 
            // uiLabel3
            // 
            this.uiLabel3.AutoSize = true;
            this.uiLabel3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel3.Location = new System.Drawing.Point(222, 345);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Size = new System.Drawing.Size(126, 21);
            this.uiLabel3.TabIndex = 79;
            this.uiLabel3.Text = "是否启用RFID：";
            this.uiLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel3.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel5
            // 
            this.uiLabel5.AutoSize = true;
            this.uiLabel5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel5.Location = new System.Drawing.Point(226, 394);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.Size = new System.Drawing.Size(122, 21);
            this.uiLabel5.TabIndex = 81;
            this.uiLabel5.Text = "是否走退烟口：";
            this.uiLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel5.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // cbxGoBack
            // 
            this.cbxGoBack.FormattingEnabled = true;
            this.cbxGoBack.Location = new System.Drawing.Point(386, 388);
            this.cbxGoBack.Name = "cbxGoBack";
            this.cbxGoBack.Size = new System.Drawing.Size(234, 29);
            this.cbxGoBack.TabIndex = 80;
            this.cbxGoBack.SelectedIndexChanged += new System.EventHandler(this.cbxGoBack_SelectedIndexChanged);
            // 
            // txtPerGetWeight
            // 
            this.txtPerGetWeight.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPerGetWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPerGetWeight.Location = new System.Drawing.Point(387, 244);
            this.txtPerGetWeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPerGetWeight.MinimumSize = new System.Drawing.Size(1, 16);
            this.txtPerGetWeight.Name = "txtPerGetWeight";
            this.txtPerGetWeight.ShowText = false;
            this.txtPerGetWeight.Size = new System.Drawing.Size(233, 29);
            this.txtPerGetWeight.TabIndex = 83;
            this.txtPerGetWeight.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtPerGetWeight.Watermark = "";
            this.txtPerGetWeight.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel7
            // 
            this.uiLabel7.AutoSize = true;
            this.uiLabel7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel7.Location = new System.Drawing.Point(226, 247);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.Size = new System.Drawing.Size(122, 21);
            this.uiLabel7.TabIndex = 82;
            this.uiLabel7.Text = "每次减重重量：";
            this.uiLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabel7.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // ParamEditForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(849, 549);
            this.Controls.Add(this.txtPerGetWeight);
            this.Controls.Add(this.uiLabel7);
            this.Controls.Add(this.uiLabel5);
            this.Controls.Add(this.cbxGoBack);
            this.Controls.Add(this.uiLabel3);
            this.Controls.Add(this.cbxUseRfid);
            this.Controls.Add(this.txtHisDataCount);
            this.Controls.Add(this.uiLabel6);
            this.Controls.Add(this.txtPerKuanMaxWeight);
            this.Controls.Add(this.uiLabel4);
            this.Controls.Add(this.txtMinGrandYyOpWeight);
            this.Controls.Add(this.uiLabel1);
            this.Controls.Add(this.txtPerPackageWeight);
            this.Controls.Add(this.uiLabel2);
            this.Name = "ParamEditForm";
            this.Text = "ParamEditForm";
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            this.Controls.SetChildIndex(this.uiLabel2, 0);
            this.Controls.SetChildIndex(this.txtPerPackageWeight, 0);
            this.Controls.SetChildIndex(this.uiLabel1, 0);
            this.Controls.SetChildIndex(this.txtMinGrandYyOpWeight, 0);
            this.Controls.SetChildIndex(this.uiLabel4, 0);
            this.Controls.SetChildIndex(this.txtPerKuanMaxWeight, 0);
            this.Controls.SetChildIndex(this.uiLabel6, 0);
            this.Controls.SetChildIndex(this.txtHisDataCount, 0);
            this.Controls.SetChildIndex(this.pnlBtm, 0);
            this.Controls.SetChildIndex(this.cbxUseRfid, 0);
            this.Controls.SetChildIndex(this.uiLabel3, 0);
            this.Controls.SetChildIndex(this.cbxGoBack, 0);
            this.Controls.SetChildIndex(this.uiLabel5, 0);
            this.Controls.SetChildIndex(this.uiLabel7, 0);
            this.Controls.SetChildIndex(this.txtPerGetWeight, 0);
            this.pnlBtm.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Sunny.UI.UITextBox txtHisDataCount;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UITextBox txtPerKuanMaxWeight;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UITextBox txtMinGrandYyOpWeight;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox txtPerPackageWeight;
        private Sunny.UI.UILabel uiLabel2;
        /// <summary>
        /// ComboBoxEx comes from Com.ControlEx, not Sunny.UI. InitCbx fills it through AddItem, and
        /// the handlers read its Text.
        /// </summary>
        private ComboBoxEx cbxUseRfid;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UILabel uiLabel5;
        private ComboBoxEx cbxGoBack;
        private Sunny.UI.UITextBox txtPerGetWeight;
        private Sunny.UI.UILabel uiLabel7;
    }
}
