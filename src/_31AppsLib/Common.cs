/*
 * Small static helpers for forms: reading app settings, hiding controls for agent accounts, and
 * masking mobile numbers.
 */
using System.Windows.Forms;

namespace _31AppsLib.Classes.Common
{
    public static class ConfigurationManager
    {
        public static bool keySettingChanged;

        public static string GetAppSetting(string key)
        {
            // A key that is not in appSettings gives null.
            return System.Configuration.ConfigurationManager.AppSettings[key];
        }

        public static string GetSetting(string key)
        {
            return GetAppSetting(key);
        }
    }

    public static class AgentControl
    {
        public static void ChangeControl(params Control[] controls)
        {
            // Controls are hidden only for agent-client users, and nothing here makes them visible
            // again.
            if (!GlobalCache.CurrentUser.IsAgentClient)
            {
                return;
            }
            foreach (Control c in controls)
            {
                c.Visible = false;
            }
        }
    }

    public static class Common
    {
        public static string HideMobile(string mobile)
        {
            // Strings shorter than 8 characters, and null, are returned as they are. Example:
            // 12345678901 becomes 123****8901.
            if (mobile == null || mobile.Length < 8)
            {
                return mobile;
            }
            return mobile.Substring(0, 3) + "****" + mobile.Substring(mobile.Length - 4);
        }
    }
}
