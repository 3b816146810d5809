using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using _31AppsLib.Classes;
using Lephone.Data;

namespace talvoZo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(Start());
        }

        // Everything before the message loop: local store, empty cache, a pending update, the splash and the main window.
        internal static FormMain Start()
        {
            DbEntry.UseFolder(ConfigurationManager.AppSettings["LocalDataFolder"]);
            GlobalCache.Logout();
            ApplyUpdate(AppDomain.CurrentDomain.BaseDirectory);

            FormAbout about = new FormAbout();
            about.Show();
            about.Refresh();
            return new FormMain { formAbout = about };
        }

        // Unpacks the update_file.zip that FormMain's update check downloaded over the program's folder, then deletes it.
        internal static void ApplyUpdate(string dir)
        {
            string zip = Path.Combine(dir, "update_file.zip");
            if (!File.Exists(zip))
            {
                return;
            }
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string target = Path.Combine(dir, entry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        if (entry.Name.Length > 0)
                        {
                            // a new file, not a rewrite of the old one: the running program keeps its loaded copy
                            File.Delete(target);
                            entry.ExtractToFile(target);
                        }
                    }
                }
                File.Delete(zip);
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
            }
        }
    }
}
