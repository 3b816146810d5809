/*
 * Edits the SMS, MMS and mail texts of the current event's message on behalf of the FormSend that
 * owns this form. On load the boxes are filled from ClMessage when the caller set one. Save finds
 * or creates a message if there is none, copies the boxes back into it, then runs the owner's
 * remote save and the local Save in a background worker behind the loading box. Only when both
 * succeed does it refresh the owner's label and go back to it; on failure the form stays open and
 * ClMessage keeps the edits.
 */
using System;
using System.Windows.Forms;
using Lephone.Data;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;

namespace talvoZo
{
    public partial class FormSendEdit : FormBase
    {
        /// <summary>
        /// Set by the caller before the form loads; null leaves the boxes as designed.
        /// </summary>
        public CLMessage ClMessage;

        public FormSendEdit()
        {
            InitializeComponent();
        }

        private void FormSendEdit_Load(object sender, EventArgs e)
        {
            RefreshTopInfo();
            if (ClMessage != null)
            {
                txtSMSContent.Text = ClMessage.SMSContent;
                txtMMSTitle.Text = ClMessage.MMSTitle;
                txtMMSContent.Text = ClMessage.MMSContent;
                txtMailSender.Text = ClMessage.MailSender;
                txtMailTitle.Text = ClMessage.MailTitle;
                txtMailContent.Text = ClMessage.MailContent;
            }
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form must have been shown with an owner, since Owner is dereferenced here.
            Owner.Show();
            Owner.Refresh();
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The owner must be a FormSend, or this cast throws before anything is saved.
            var owner = (FormSend)Owner;
            // FormSend keeps no message when its load failed: the event's local one (or a new one) is edited and handed to it.
            if (ClMessage == null)
            {
                ClMessage = CLMessage.FindOne(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId) ?? CLMessage.New;
                // Needed for a freshly created message; a found one already carries the same id.
                ClMessage.EventId = GlobalCache.CurrentEvent.EventId;
                // The owner now holds the same object this form edits.
                owner.ClMessage = ClMessage;
            }
            // Fields are copied on the UI thread before the worker starts, so the worker only
            // reads settled values.
            ClMessage.SMSContent = txtSMSContent.Text;
            ClMessage.MMSTitle = txtMMSTitle.Text;
            ClMessage.MMSContent = txtMMSContent.Text;
            ClMessage.MailSender = txtMailSender.Text;
            ClMessage.MailTitle = txtMailTitle.Text;
            ClMessage.MailContent = txtMailContent.Text;
            var saved = false;
            var worker = CreateBackgroundWorker();
            worker.DoWork += (s, a) =>
            {
                worker.ReportProgress(0, "保存发送内容...");
                try
                {
                    // The remote save runs first: if it throws, the local Save is skipped and
                    // saved stays false.
                    owner.SaveMessageRemote();
                    ClMessage.Save();
                    saved = true;
                }
                catch (Exception ex)
                {
                    LogHelper.SaveException(ex);
                    ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
                }
            };
            worker.RunWorkerAsync();
            // Returns when the worker is done; closing while the loading box is modal is ignored by Mono.
            ShowLoading();
            // saved is set by the worker and is read only after the loading box has returned.
            if (saved)
            {
                owner.UpdateLabel();
                linkLabelBack_LinkClicked(null, null);
            }
        }
    }
}
