/*
 * Reads this event's attendees from the local CLImportUser store and prints one badge each through
 * FormPrintCodes.Preview and DrawCode. On Shown, an empty local store starts SyncRemoteUsers,
 * whose completion arrives in SyncUsersDone and reloads; otherwise it reloads at once. printed
 * keeps the position in users across PrintPage calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using Lephone.Data;

namespace talvoZo
{
    // Prints one badge per local attendee of the event (2 × 4 per page): name, company, and the
    // sign-in code as barcode and digits.
    public partial class FormPrintCardCodes : FormBase
    {
        /// <summary>
        /// Index in users of the next badge to draw; kept between pages and reset to 0 after the
        /// last one.
        /// </summary>
        private int printed;

        public FormPrintCardCodes()
        {
            InitializeComponent();
            SetupRegion();
        }

        private void FormPrintCardCodes_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            if (CLImportUser.GetCount(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId) == 0)
                SyncRemoteUsers();
            else
                ReloadUsers();
        }

        protected override void SyncUsersDone()
        {
            ReloadUsers();
        }

        private void ReloadUsers()
        {
            users = CLImportUser.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
            lblCount.Text = string.Format("共{0}位参会者，每页打印8张胸卡。", users.Count);
            // With no attendees there is nothing to print, so the button is disabled.
            btnPrint.Enabled = users.Count > 0;
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Owner.Show();
            this.Owner.Refresh();
            this.Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            FormPrintCodes.Preview(this, printDocument);
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle r = e.MarginBounds;
            float w = r.Width / 2f, h = r.Height / 4f;
            // i % 2 is the column and i / 2 the row, so i = 5 lands in column 1, row 2. With 19
            // users the pages hold 8, 8 and 3 badges, and the third sets HasMorePages to false.
            for (int i = 0; i < 8 && printed < users.Count; i++, printed++)
            {
                CLImportUser u = users[printed];
                // The name comes first among the text lines, so DrawCode prints it in bold, with
                // company and group in the smaller font.
                FormPrintCodes.DrawCode(e.Graphics, new RectangleF(r.Left + i % 2 * w, r.Top + i / 2 * h, w, h), u.SignInCode, u.RealName, u.Company, u.UserGroup);
            }
            e.HasMorePages = printed < users.Count;
            if (!e.HasMorePages)
                printed = 0;
        }
    }
}
