using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Logic;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // The server stand-in, started once for the test run on the port of the tests' ServerBaseUrl setting (run.sh picks a free one),
    // with --test: it then serves the /test/ paths that set a balance, mark an event paid and deliver an SMS reply.
    public static class TestServer
    {
        static Process process;
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        public static string BaseUrl => System.Configuration.ConfigurationManager.AppSettings["ServerBaseUrl"].TrimEnd('/');

        public static void EnsureStarted()
        {
            if (process != null && !process.HasExited) return;
            int port = new Uri(BaseUrl).Port;
            var exe = Path.Combine(Root, "stubs/Server/bin/Debug/net48/Server.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " --test") { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { process.Kill(); } catch { } };
            for (int i = 0; i < 100; i++)
            {
                try { Get("/test/SetEventPaidHandler.ashx?eid=0"); return; }
                catch (WebException ex) when (ex.Response != null) { return; }
                catch (WebException) { Thread.Sleep(100); }
            }
            throw new Exception("server stand-in did not start");
        }

        public static JObject Get(string pathAndQuery)
        {
            using (var wc = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                return JObject.Parse(wc.DownloadString(BaseUrl + pathAndQuery));
            }
        }
    }

    // Every UI action runs on one thread with a message loop, as in the program.
    public static class Ui
    {
        static readonly Control marshal = Start();

        // The loop thread must not touch this class's statics: its initialiser is still running.
        static Control Start()
        {
            Control c = null;
            var ready = new ManualResetEvent(false);
            var t = new Thread(() =>
            {
                c = new Control();
                c.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.WaitOne();
            // A modal loop left running on this thread has once kept the runner's unload waiting after the last test.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { c.BeginInvoke((Action)Application.ExitThread); } catch { } };
            return c;
        }

        public static T Run<T>(Func<T> f) => (T)marshal.Invoke(f);
        public static void Run(Action a) => marshal.Invoke(a);
        // For actions that may open a modal window: do not wait for them.
        public static void Post(Action a) => marshal.BeginInvoke(a);

        public static void WaitUntil(Func<bool> cond, int ms = 20000, string what = "condition")
        {
            var sw = Stopwatch.StartNew();
            while (!Run(cond))
            {
                if (sw.ElapsedMilliseconds > ms) throw new TimeoutException("timed out waiting for " + what + "; open: " + string.Join(", ", OpenForms().Select(f => f.GetType().Name + "(" + DialogText(f) + ")")));
                Thread.Sleep(50);
            }
        }

        public static List<Form> OpenForms() => Run(() => Application.OpenForms.Cast<Form>().ToList());

        public static T WaitForm<T>(int ms = 20000) where T : Form
        {
            T found = null;
            WaitUntil(() => (found = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible)) != null, ms, typeof(T).Name);
            return found;
        }

        // Text of a message box (Mono's MessageBoxForm keeps it in a private field) or a form's caption.
        public static string DialogText(Form f)
        {
            var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field != null ? (string)field.GetValue(f) : f.Text;
        }

        static bool IsMessageBox(Form f) => f.GetType().Name == "MessageBoxForm";

        // Waits for a message box, closes it and returns its text.
        public static string AnswerMessageBox(int ms = 20000)
        {
            Form box = null;
            WaitUntil(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(IsMessageBox)) != null, ms, "message box");
            return Run(() => { var text = DialogText(box); box.DialogResult = DialogResult.OK; box.Close(); return text; });
        }

        public static void NoMessageBox() => Assert.DoesNotContain(OpenForms(), IsMessageBox);

        // Types the path into Mono's open/save dialog and presses its open/save button.
        public static void AnswerFileDialog(FileDialog d, string path)
        {
            WaitUntil(() => Priv.Field<Form>(d, "form").Visible, what: "file dialog");
            // Retried: the dialog may still reset the name box while it opens.
            WaitUntil(() =>
            {
                if (!Priv.Field<Form>(d, "form").Visible) return true;
                Priv.Field<ComboBox>(d, "fileNameComboBox").Text = path;
                Priv.Field<Button>(d, "openSaveButton").PerformClick();
                return false;
            }, what: "file dialog to take " + path);
        }

        // Waits until no loading splash is shown.
        public static void WaitIdle(int ms = 30000) => WaitUntil(() => !Application.OpenForms.OfType<FormSplash>().Any(f => f.Visible), ms, "loading to end");

        public static void CloseAll() => Run(() =>
        {
            foreach (var f in Application.OpenForms.Cast<Form>().ToList()) { f.Close(); f.Dispose(); }
        });
    }

    // The forms' private fields and handlers, as the tests reach them (base types included).
    public static class Priv
    {
        const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;

        public static T Field<T>(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        // A method of the object (or a static one when o is a Type), chosen by name and argument count.
        public static object Call(object o, string name, params object[] args)
        {
            for (var t = o as Type ?? o.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(Any).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length && x.DeclaringType == t);
                if (m != null) return m.Invoke(o is Type ? null : o, args);
            }
            throw new MissingMethodException(name);
        }
    }

    // Files handed to Mono's file dialogs, each in a folder of its own: a dialog keeps watching the folder it
    // showed (the last one used) and its listing thread fails once the dialog is gone, so no such folder changes.
    public static class TestFiles
    {
        public static string NewPath(string name)
        {
            var dir = Path.Combine(Path.GetTempPath(), "talvoZoFiles", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }
    }

    // A fresh local store and a fresh account on the server, logged in as the program does.
    public static class Session
    {
        static int counter;

        public static string NewLocalStore()
        {
            var dir = Path.Combine(Path.GetTempPath(), "talvoZoTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Lephone.Data.DbEntry.UseFolder(dir);
            GlobalCache.Logout();
            return dir;
        }

        // Registers user<n>@test.example, logs in through LoginLogic and returns the nickname.
        public static string LoginNewAdmin(string password = "secret1")
        {
            TestServer.EnsureStarted();
            NewLocalStore();
            var email = "user" + Interlocked.Increment(ref counter) + "." + Guid.NewGuid().ToString("N").Substring(0, 6) + "@test.example";
            Post("/user/RegisterHandler.ashx?source=10002", "email=" + email + "&password=" + password);
            string reason;
            Assert.True(LoginLogic.Instance.login(email, password, out reason), reason);
            return email;
        }

        public static JObject Post(string pathAndQuery, string form)
        {
            using (var wc = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return JObject.Parse(wc.UploadString(TestServer.BaseUrl + pathAndQuery, form));
            }
        }
    }
}
