/*
 * Shows an import's summary line and its failed records, one per line. The result and errors
 * fields must be set before Shown fires. Both the back link and the Finish button return to the
 * owner and reload it when it is a FormUsers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using _31AppsLib.Classes;

namespace talvoZo
{
    public partial class FormImportResult : FormBase
    {
        public string result;
        public List<string> errors;

        public FormImportResult()
        {
            InitializeComponent();
            SetupRegion();
        }

        private void FormImportResult_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            lblResult.Text = result;
            // A null or empty list hides the text box and shows a no-errors message instead;
            // otherwise {"a","b"} shows as two lines.
            if (errors == null || errors.Count == 0)
            {
                lblErrors.Text = "没有出错的记录";
                txtErrors.Visible = false;
            }
            else
            {
                txtErrors.Text = string.Join("\r\n", errors);
            }
        }

        // The owner was hidden for the whole import and does not reload itself.
        private void Back(object sender, EventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            (Owner as FormUsers)?.ReloadUsers();
            Close();
        }
    }
}
