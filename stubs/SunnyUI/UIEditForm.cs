// Stand-in for SunnyUI's UIEditForm (not served by any registry): a UIForm with an OK/Cancel button panel
// docked at the bottom; OK closes with DialogResult.OK only when CheckData() passes.
using System;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIEditForm : UIForm
    {
        protected Panel pnlBtm;
        protected Button btnOK;
        protected Button btnCancel;

        public UIEditForm()
        {
            pnlBtm = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            pnlBtm.SuspendLayout();
            SuspendLayout();

            btnOK.Name = "btnOK";
            btnOK.Text = "确定";
            btnOK.Size = new System.Drawing.Size(110, 35);
            btnOK.Location = new System.Drawing.Point(170, 10);
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Click += btnOK_Click;

            btnCancel.Name = "btnCancel";
            btnCancel.Text = "取消";
            btnCancel.Size = new System.Drawing.Size(110, 35);
            btnCancel.Location = new System.Drawing.Point(285, 10);
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.Click += btnCancel_Click;

            pnlBtm.Name = "pnlBtm";
            pnlBtm.Dock = DockStyle.Bottom;
            pnlBtm.Size = new System.Drawing.Size(400, 55);
            pnlBtm.Controls.Add(btnOK);
            pnlBtm.Controls.Add(btnCancel);

            ClientSize = new System.Drawing.Size(400, 300);
            Controls.Add(pnlBtm);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            pnlBtm.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>Validates the input before OK closes the form; the base accepts everything.</summary>
        protected virtual bool CheckData()
        {
            return true;
        }

        /// <summary>False, after showing msg as a warning, when the box holds only blanks.</summary>
        protected bool CheckEmpty(UITextBox box, string msg)
        {
            if (string.IsNullOrWhiteSpace(box.Text))
            {
                ShowWarningDialog(msg, false);
                box.Focus();
                return false;
            }
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!CheckData())
            {
                return;
            }
            CloseWith(DialogResult.OK);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResult.Cancel);
        }

        private void CloseWith(DialogResult result)
        {
            // For a modal form setting DialogResult ends ShowDialog; a modeless one must be closed.
            DialogResult = result;
            if (!Modal)
            {
                Close();
            }
        }
    }
}
