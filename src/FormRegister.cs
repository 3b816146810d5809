/*
 * Registers a new account from an email and a password typed twice. The click handler checks the
 * input locally, then hands email and password to a background worker, which posts them to the
 * registration handler. On success the worker sets the shared registered flag, which the click
 * handler reads once ShowLoading returns; on failure it shows the server's error text or a network
 * error. The back link closes the dialog with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;
using Newtonsoft.Json.Linq;

namespace talvoZo
{
    public partial class FormRegister : FormBase
    {
        /// <summary>
        /// Set to true only by the worker after a successful response, and never reset.
        /// </summary>
        private bool registered;

        public FormRegister()
        {
            InitializeComponent();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Only the email is trimmed, so a password of spaces passes this check.
            if (txtEmail.Text.Trim() == "" || txtPassword1.Text == "")
            {
                MessageBox.Show(this, "请输入邮箱和密码", "提示");
                return;
            }
            // Both checks return before any worker is created, so bad input never reaches the
            // network.
            if (txtPassword1.Text != txtPassword2.Text)
            {
                MessageBox.Show(this, "两次输入的密码不一致，请重新输入", "提示");
                return;
            }

            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoRegisterWork;
            // The worker reads this array by position: index 0 is the email, index 1 the password.
            worker.RunWorkerAsync(new[] { txtEmail.Text, txtPassword1.Text });
            ShowLoading();
            // Setting DialogResult on a modal form closes it, so OK ends the dialog only after a
            // successful registration.
            if (registered)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void worker_DoRegisterWork(object sender, DoWorkEventArgs e)
        {
            ((BackgroundWorker)sender).ReportProgress(0, "正在注册...");
            string[] args = (string[])e.Argument;
            try
            {
                var pars = new[]
                {
                    new KeyValuePair<string, string>("email", args[0]),
                    new KeyValuePair<string, string>("password", args[1])
                };
                JObject jo = JObject.Parse(HttpHelper.GetUrlContent(OAuthBase.BuildUri("/user/RegisterHandler.ashx?source=10002"), HttpMethod.POST, pars));
                if ((bool)jo["success"])
                {
                    registered = true;
                }
                else
                {
                    // On failure the message shown is the server's own text from data.error.
                    ShowMessageBoxInThread((string)jo["data"]["error"]);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged but shown only as the generic network message.
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
