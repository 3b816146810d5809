/*
 * Edits the ten custom field names of the current event. The constructor builds a label and a text
 * box for each index, and Shown fills them from the locally stored row. Save posts all ten on a
 * background worker. Once the server accepts, SaveDone writes the same values into the local row
 * on the UI thread and sets saved, which the click handler checks after ShowLoading returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;
using _31AppsLib.Classes.Entity;
using Newtonsoft.Json.Linq;

namespace talvoZo
{
    public partial class FormCustomFieldNames : FormBase
    {
        /// <summary>
        /// Box i holds the name for property Field{i}Name; the reflection helpers and the p[i + 1]
        /// offset in SaveDone both rely on this order.
        /// </summary>
        readonly TextBox[] boxes = new TextBox[10];
        bool saved;

        public FormCustomFieldNames()
        {
            InitializeComponent();
            SetupRegion();
            for (int i = 0; i < 10; i++)
            {
                // Indexes 0-4 fill the left column and 5-9 the right, 40 pixels apart: index 7
                // lands at x 431, y 180, with its label at y 184 and its box at x 531.
                int x = i < 5 ? 71 : 431, y = 100 + (i % 5) * 40;
                panelMain.Controls.Add(new Label { Text = "自定义字段" + i + "：", AutoSize = true, Location = new Point(x, y + 4) });
                boxes[i] = new TextBox { Name = "txtField" + i + "Name", Location = new Point(x + 100, y), Size = new Size(220, 21), MaxLength = 20 };
                panelMain.Controls.Add(boxes[i]);
            }
        }

        private static string FieldName(CLEventCustomFieldNames names, int i)
        {
            // Reads the property by reflection, so i = 3 reads Field3Name; the entity must expose
            // Field0Name through Field9Name.
            return (string)typeof(CLEventCustomFieldNames).GetProperty("Field" + i + "Name").GetValue(names, null);
        }

        private void FormCustomFieldNames_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            var names = CLEventCustomFieldNames.FindOne(CLEventCustomFieldNames._.EventId == GlobalCache.CurrentEvent.EventId);
            // With no stored row for the event the loop never runs, and the boxes keep their
            // current text.
            for (int i = 0; names != null && i < 10; i++)
            {
                boxes[i].Text = FieldName(names, i);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // eid comes first, so field i sits at index i + 1, the offset SaveDone reads back.
            var p = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()) };
            for (int i = 0; i < 10; i++)
            {
                p.Add(new KeyValuePair<string, string>("Field" + i + "Name", boxes[i].Text.Trim()));
            }
            var worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerAsync(p.ToArray());
            ShowLoading();
            // Closed only once the loading box is gone: Mono ignores Close() while it is modal.
            if (saved)
            {
                Back(null, null);
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ((BackgroundWorker)sender).ReportProgress(0, "正在保存...");
            var p = (KeyValuePair<string, string>[])e.Argument;
            try
            {
                var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/SaveEventCustomFieldNamesHandler.ashx"), HttpMethod.POST, p);
                var jo = JObject.Parse(HttpHelper.GetUrlContent(uri, HttpMethod.POST, p));
                // On refusal it returns before SaveDone, so saved stays false and the form stays
                // open.
                if (!(bool)jo["success"])
                {
                    ShowMessageBoxInThread((string)jo["data"]["error"]);
                    return;
                }
                // Invoke runs SaveDone on the UI thread and waits for it, so saved is set before
                // the worker ends.
                Invoke((MethodInvoker)(() => SaveDone(p)));
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        // A blank name is stored as null, never "".
        private void SaveDone(KeyValuePair<string, string>[] p)
        {
            var names = CLEventCustomFieldNames.FindOne(CLEventCustomFieldNames._.EventId == GlobalCache.CurrentEvent.EventId) ?? CLEventCustomFieldNames.New;
            names.EventId = GlobalCache.CurrentEvent.EventId;
            for (int i = 0; i < 10; i++)
            {
                // Values were trimmed before sending, so a box holding only spaces also becomes
                // null here.
                typeof(CLEventCustomFieldNames).GetProperty("Field" + i + "Name").SetValue(names, p[i + 1].Value == "" ? null : p[i + 1].Value, null);
            }
            names.Save();
            saved = true;
        }

        private void Back(object sender, EventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
