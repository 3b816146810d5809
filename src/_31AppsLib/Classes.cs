/*
 * Holds the process-wide session state and a few small helpers shared by the forms. GlobalCache
 * keeps the current user, event and spot in static fields. Its setters never leave a field null,
 * so callers can read the fields without checking. LogHelper appends exception text to error.log
 * in the program folder and never throws. CSVReader turns a TextReader into rows of string fields,
 * and it follows quoted fields across line breaks. EnumExtensions gives a display label for a spot
 * type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using _31AppsLib.Classes.Entity;

namespace _31AppsLib.Classes
{
    public static class GlobalCache
    {
        /// <summary>
        /// Starting with empty objects lets code read CurrentUser.UserId or
        /// CurrentUser.IsAgentClient before anyone logs in.
        /// </summary>
        private static CLUser currentUser = new CLUser();
        private static CLEvent currentEvent = new CLEvent();
        // An admin has no spot: he signs attendees in, as at a sign-in desk.
        private static CLSpot currentSpot = AdminSpot();

        public static CLUser CurrentUser
        {
            get { return currentUser; }
            // Assigning null stores a new empty object, so this property never returns null.
            // Logout relies on this rule.
            set { currentUser = value ?? new CLUser(); }
        }

        public static CLEvent CurrentEvent
        {
            get { return currentEvent; }
            set { currentEvent = value ?? new CLEvent(); }
        }

        public static CLSpot CurrentSpot
        {
            get { return currentSpot; }
            // Assigning null builds a new SignIn spot each time instead of sharing one instance,
            // so changes made to one default spot do not carry over to the next.
            set { currentSpot = value ?? AdminSpot(); }
        }

        private static CLSpot AdminSpot()
        {
            return new CLSpot { SpotType = HYEnum.ScanSpotType.SignIn };
        }

        /// <summary>
        /// Each setter turns null into a fresh default. Any form that kept a reference to the old
        /// objects still sees the old values after logout.
        /// </summary>
        public static void Logout()
        {
            CurrentUser = null;
            CurrentEvent = null;
            CurrentSpot = null;
        }
    }

    public static class LogHelper
    {
        /// <summary>
        /// The lock stops two threads in this process from appending to the file at once. It has no
        /// effect on other processes.
        /// </summary>
        private static readonly object sync = new object();

        public static void SaveException(Exception ex)
        {
            try
            {
                lock (sync)
                {
                    // Each entry is the local time to the second, a space, and ex.ToString(),
                    // which includes the type, message, stack trace and inner exceptions. The
                    // entry ends with a newline.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error.log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Parses comma-separated text in which double quotes enclose fields and a pair of quotes
    /// inside a quoted field stands for one quote. The caller owns the TextReader and must dispose
    /// it.
    /// </summary>
    public class CSVReader
    {
        private readonly TextReader reader;

        public CSVReader(TextReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Returns one row per call and null once the input is exhausted. An empty line gives a
        /// single empty field. Example: a,"b,""c""",d yields three fields: a, then b,"c", then d.
        /// </summary>
        public IList<string> ReadRow()
        {
            string line = reader.ReadLine();
            if (line == null)
            {
                return null;
            }
            var fields = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false;
            int i = 0;
            while (true)
            {
                if (i >= line.Length)
                {
                    // When a quote is still open at the end of the line, the next physical line
                    // becomes part of the same field, joined by '\n'. ReadLine has already dropped
                    // any '\r'. If the input ends while the quote is still open, the field keeps
                    // what was read so far.
                    if (quoted)
                    {
                        string next = reader.ReadLine();
                        if (next != null)
                        {
                            sb.Append('\n');
                            line = next;
                            i = 0;
                            continue;
                        }
                    }
                    fields.Add(sb.ToString());
                    return fields;
                }
                char c = line[i++];
                if (quoted)
                {
                    // Inside quotes, a doubled quote is kept as one quote character. A single
                    // quote closes the quoted part, and later characters up to the next comma
                    // still join the same field.
                    if (c != '"')
                    {
                        sb.Append(c);
                    }
                    else if (i < line.Length && line[i] == '"')
                    {
                        sb.Append('"');
                        i++;
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else if (c == '"')
                {
                    // A quote also opens quoting in the middle of an unquoted field. Example:
                    // ab"c,d" gives one field, abc,d.
                    quoted = true;
                }
                else if (c == ',')
                {
                    fields.Add(sb.ToString());
                    // Resetting Length empties the buffer so it can be reused for the next field.
                    sb.Length = 0;
                }
                else
                {
                    sb.Append(c);
                }
            }
        }
    }

    /// <summary>
    /// Pairs a value with what a list shows for it. Both are set once in the constructor because
    /// the setters are private.
    /// </summary>
    public class ListItem<TValue, TDisplay>
    {
        public ListItem(TValue value, TDisplay display)
        {
            Value = value;
            Display = display;
        }

        public TValue Value { get; private set; }
        public TDisplay Display { get; private set; }
    }

    public static class EnumExtensions
    {
        /// <summary>
        /// The five named ScanSpotType values map to fixed labels. Any other enum, or a
        /// ScanSpotType number with no name, falls back to ToString().
        /// </summary>
        public static string EnumToString(this Enum value)
        {
            if (value is HYEnum.ScanSpotType)
            {
                switch ((HYEnum.ScanSpotType)value)
                {
                    case HYEnum.ScanSpotType.Normal: return "普通";
                    case HYEnum.ScanSpotType.SignIn: return "签到";
                    case HYEnum.ScanSpotType.SignCount: return "计数";
                    case HYEnum.ScanSpotType.Event: return "会场";
                    case HYEnum.ScanSpotType.Shuttle: return "班车";
                }
            }
            return value.ToString();
        }
    }
}

namespace _31AppsLib.Classes._Pager
{
    internal static class PagerNamespace
    {
    }
}
