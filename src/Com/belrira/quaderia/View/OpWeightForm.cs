/*
 * Every 300 ms this form reads the sort device's current weighting state and shows the box's
 * grade, number, box weight, weight operation, final weight and live scale reading. Each timer
 * tick takes SortDevice.Instance.OpWeight and passes its view model and current-weight string to
 * SetYkOpWeight, which fills or blanks the labels. The group box is re-centred horizontally
 * whenever it paints or resizes.
 */
namespace Com.belrira.quaderia.View
{
    using System;
    using System.Drawing;
    using System.Runtime.ConstrainedExecution;
    using System.Windows.Forms;
    using Com.belrira.quaderia.Db;
    using Com.belrira.quaderia.Device;
    using Com.belrira.quaderia.Service;
    using Com.ControlEx;
    using System.Timers;
    using Com.Common;
    using System.Threading;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms.VisualStyles;
    using System.IO.Ports;
    using Sunny.UI;

    public partial class OpWeightForm : UIForm
    {
        YkOpWeightVm _vm;
        /// <summary>
        /// Holds the last computed final weight: box weight plus or minus the adjustment, or the
        /// box weight unchanged.
        /// </summary>
        float _finallyWeight;

        /// <summary>
        /// A WinForms timer raises Tick on the UI thread, so the handler can set label properties
        /// without marshalling.
        /// </summary>
        System.Windows.Forms.Timer _timer;

        public OpWeightForm()
        {
            InitializeComponent();
            // Stays hidden until a box on the insert channel is shown.
            this.lblInsertMsg.Visible=false;

            _timer=new System.Windows.Forms.Timer();
            _timer.Interval = 300;
            _timer.Tick += _timer_Tick;
            _timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Any exception, for example from a null view model, is logged and the labels keep
            // their previous values while the timer keeps ticking.
            try
            {
                var c = SortDevice.Instance.OpWeight;
                SetYkOpWeight(c.YkOpWeight, c.CurWeight);
            }
            catch(Exception ex)
            {
                LogHelper.Error("配重显示窗口定时获取烟框配重信息异常，" + ex.Message);
            }
        }

        private void SetYkOpWeight(YkOpWeightVm vm,string curWeight)
        {
            _vm = vm;
            // A box number of 0 or less means no current box: every field is blanked and the
            // empty-box prompt hidden.
            if (vm.YkNumber>0)
            {
                lblDjCode.Text = vm.DjCode;
                lblYkNumber.Text = vm.YkNumber.ToString();
                lblYkWeight.Text = this.GetNumberStr(vm.YkWeight, 2) + "kg";
                this.lblCurWeight.Text = curWeight;

                this.lblCurWeight.ForeColor = Color.Blue;

                // The prompt is shown only when the box's channel equals IdHelper.InsertChannelNo.
                if (vm.ChannelNo== IdHelper.InsertChannelNo)
                {
                    this.lblInsertMsg.Visible = true;
                    this.lblInsertMsg.ForeColor = Color.Red;
                }
                else
                {
                    this.lblInsertMsg.Visible = false;
                }
  
                this.lblInsertMsg.ForeColor = Color.Red;
                // The stored int type is compared with the enum values. For example, with YkWeight
                // 14.10 and OpWeight 2.5, Plus gives 16.60kg and Decrease gives 11.60kg. Any other
                // type shows the box weight unchanged.
                if (vm.OpWeightType == (int)EmOpWeightType.Plus)
                {
                    this.lblOpName.Text = "增重";
                    this.lblOpName.ForeColor = Color.Red;

                    _finallyWeight = vm.YkWeight + vm.OpWeight;
                    this.lblFinallyWeight.Text = this.GetNumberStr(_finallyWeight, 2) + "kg";
                    this.lblFinallyWeight.ForeColor = Color.Red;
                }
                else if (vm.OpWeightType == (int)EmOpWeightType.Decrease)
                {
                    this.lblOpName.Text = "减重";
                    this.lblOpName.ForeColor = Color.Green;

                    _finallyWeight = vm.YkWeight - vm.OpWeight;
                    this.lblFinallyWeight.Text = this.GetNumberStr(_finallyWeight, 2) + "kg";
                    this.lblFinallyWeight.ForeColor = Color.Green;

                }
                else
                {
                    this.lblOpName.Text = "不操作";
                    this.lblOpName.ForeColor = Color.Blue;

                    _finallyWeight = vm.YkWeight;
                    this.lblFinallyWeight.Text = this.GetNumberStr(_finallyWeight, 2) + "kg";
                    this.lblFinallyWeight.ForeColor = Color.Blue;
                }
            }
            else
            {
                lblDjCode.Text = "";
                lblYkNumber.Text = "";
                lblYkWeight.Text = ""; 

                this.lblOpName.Text = "";
                this.lblFinallyWeight.Text = "";
                this.lblCurWeight.Text = "";
                this.lblInsertMsg.Visible = false;
            }
            return;
        } 

        private void gbx_Paint(object sender, PaintEventArgs e)
        {
            // Integer division centres the box. With a form width of 1199 and a box width of 1095,
            // Left becomes 52.
            this.gbx.Left = (this.Width - this.gbx.Width) / 2;
        }

        private void gbx_Resize(object sender, EventArgs e)
        {
            this.gbx.Left = (this.Width - this.gbx.Width) / 2;
        }

        /// <summary>
        /// Builds a fixed-point format string such as "f2", so 14.1 is shown as "14.10". The
        /// current culture's decimal separator is used.
        /// </summary>
        private string GetNumberStr(float number, int decimalPlace)
        {
            var digits = "f" + decimalPlace.ToString();
            return number.ToString(digits);
        }
    }
}
