/*
 * Edit dialog for one Ykjl record. Assigning Ykjl copies the record's fields into the text boxes
 * and selects the state combo item by its State number. Picking a combo item writes the matching
 * state number back to the record. The constructor must fill the combo before any record is
 * assigned, because the setter selects by index.
 */
using Com.ControlEx;
using Com.belrira.quaderia.Db;
using System;

namespace Com.belrira.quaderia.View
{
    public partial class YkjlEditForm : Sunny.UI.UIEditForm
    {
        public YkjlEditForm()
        {
            InitializeComponent();
            InitCbx();
        }

        Ykjl _ykjl;
        /// <summary>
        /// The getter creates an empty record on first read, so the state handler always has one to
        /// write to. The setter needs a non-null value and a State that is a valid combo index.
        /// </summary>
        public Ykjl Ykjl { get { if (_ykjl == null) { _ykjl = new Ykjl(); } return _ykjl; } set { _ykjl = value;
                txtRfid.Text = _ykjl.Rfid;
                txtNumber.Text = _ykjl.Number.ToString();
                txtDjCode.Text = _ykjl.DjCode;
                txtWeight.Text = _ykjl.Weight.ToString();
                txtChannelNo.Text = _ykjl.ChannelNo.ToString(); 
                cbxState.SelectedIndex = _ykjl.State;
            } }
        /// <summary>
        /// Item order is a rule: the item at index n stands for state n (index 3 is state 3). The
        /// setter relies on this when it selects by index.
        /// </summary>
        private void InitCbx()
        {
            cbxState.AddItem(new ControlEx.ComboBoxItem() { Text = "已写入库PLC", Value = "0" });
            cbxState.AddItem(new ControlEx.ComboBoxItem() { Text = "已入库", Value = "1" });
            cbxState.AddItem(new ControlEx.ComboBoxItem() { Text = "待排空", Value = "2" });
            cbxState.AddItem(new ControlEx.ComboBoxItem() { Text = "已生成包装", Value = "3" });
            cbxState.AddItem(new ControlEx.ComboBoxItem() { Text = "已出库", Value = "4" });
            cbxState.AddItem(new ControlEx.ComboBoxItem() { Text = "已退框", Value = "5" });
        }

        private void cbxState_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cbx = (ComboBoxEx)sender;
            // Maps by displayed text, so any item rename must be repeated here. Unmatched text
            // falls through to 5. Goes through Ykjl, which creates the record when none was given.
            if (cbx.Text.Equals("已写入库PLC"))
                Ykjl.State = 0;
            else if(cbx.Text.Equals("已入库"))
                Ykjl.State = 1;
            else if (cbx.Text.Equals("待排空"))
                Ykjl.State = 2;
            else if (cbx.Text.Equals("已生成包装"))
                Ykjl.State = 3;
            else if (cbx.Text.Equals("已出库"))
                Ykjl.State = 4;
            else
                Ykjl.State = 5;
        }
    }
}
