/*
 * Edit dialog for a YyDj record. The constructor fills the state combo with two entries, "0" and
 * "1". The YyDj setter loads a record, filling the text fields only in Edit mode, and selects the
 * state. The getter writes the text fields back into the same instance. CheckData requires all
 * four fields, an integer flag, and a flag not used by another record before the base check runs.
 */
using Com.belrira.quaderia.Db;
using Com.ControlEx;
using Sunny.UI;

namespace Com.belrira.quaderia.View
{
    public partial class YyDjEditForm : UIEditForm
    {
        private YyDj _yyDj;
        private EmOpType _emOpType;
        public YyDjEditForm(EmOpType opType)
        {
            InitializeComponent();
            _emOpType = opType;
            // InitCbx has to run before the YyDj setter, because the setter selects index 0 or 1
            // and needs both entries present.
            InitCbx();
        }

        public YyDj YyDj
        {
            get
            {
                // Without an assigned record the getter creates a new one and then overwrites four
                // fields from the text boxes; State is not read here, because the combo handler
                // keeps it up to date.
                if (_yyDj == null)
                {
                    _yyDj = new YyDj();
                }
                _yyDj.DjCode = txtDjCode.Text;
                _yyDj.DjName= txtDjName.Text;
                _yyDj.DjFlag = int.Parse(txtDjFlag.Text);
                _yyDj.PerWeight = float.Parse(txtPerWeight.Text);
                return _yyDj;
            }

            set
            {
                _yyDj = value;
                // In Add mode the text boxes keep their current text, and only the state selection
                // follows the record.
                if (_emOpType == EmOpType.Edit)
                {
                    txtDjCode.Text = _yyDj.DjCode;
                    txtDjName.Text = _yyDj.DjName;
                    txtDjFlag.Text = _yyDj.DjFlag.ToString();
                    txtPerWeight.Text = _yyDj.PerWeight.ToString();
                }

                // State 0 selects the first entry; any other value selects the second.
                if (_yyDj.State == 0)
                {
                    cbxState.SelectedIndex = 0;
                }
                else
                {
                    cbxState.SelectedIndex = 1;
                }
            }
        }

        private void InitCbx()
        {
            cbxState.AddItem(new ComboBoxItem()
            {
                Text = "启用",
                Value = "0"
            });
            cbxState.AddItem(new ComboBoxItem()
            {
                Text = "禁用",
                Value = "1"
            });
        }

        protected override bool CheckData()
        {
            if (!CheckEmpty(txtDjFlag, "等级标识不能为空！") ||
               !CheckEmpty(txtDjCode, "等级代码不能为空！")||
               !CheckEmpty(txtPerWeight, "每框最大重量不能为空！")||
               !CheckEmpty(txtDjName, "等级名称不能为空！"))
            {
                return false;
            }

            int djFlag;
            try
            {
                djFlag = int.Parse(txtDjFlag.Text);
            }
            catch
            {
                ShowWarningDialog("等级标识格式输入有误，只能输入整数", false);
                return false;
            }

            var yyDj = DbManager.YyDj.GetByDjFlag(djFlag);
            // A record with the same flag but a different Id counts as a duplicate; matching its
            // own Id lets an edited record be saved with its flag unchanged.
            if (yyDj != null && yyDj.Id != _yyDj.Id)
            {
                ShowWarningDialog($"等级标识[{djFlag}]已经存在，请重新输入", false);
                return false;
            }

            return base.CheckData();
        }

        private void cbxState_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Selection changes made before any record is assigned are ignored.
            if (_yyDj == null)
            {
                return;
            }

            // Compares the displayed text rather than the item Value, so renaming the entry text
            // in InitCbx needs the same change here.
            if (((ComboBoxEx)sender).Text.Equals("启用"))
            {
                _yyDj.State = 0;
            }
            else
            {
                _yyDj.State = 1;
            }
        }
    }
}
