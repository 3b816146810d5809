// Stand-in replacement for Lephone.Data (not the real library), written for this project: conditions, ordering and the store folder.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Lephone.Data
{
#pragma warning disable 660, 661
    public class CK
    {
        readonly string name;

        CK(string name)
        {
            this.name = name;
        }

        public static CK K { get; } = new CK(null);

        public CK this[string column] => new CK(column);

        internal static object Get(object row, string name) =>
            row?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(row);

        // Numbers and enums compare as decimals; null equals null or "", and is below any other value.
        internal static int Cmp(object a, object b)
        {
            a = Norm(a);
            b = Norm(b);
            if (a == null || b == null)
            {
                return a == b || "".Equals(a ?? b) ? 0 : a == null ? -1 : 1;
            }
            if (a.GetType() != b.GetType())
            {
                try
                {
                    if (a is string)
                    {
                        a = Convert.ChangeType(a, b.GetType(), CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        b = Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture);
                    }
                }
                catch
                {
                    a = a.ToString();
                    b = b.ToString();
                }
            }
            return a is string s ? string.CompareOrdinal(s, (string)b) : ((IComparable)a).CompareTo(b);
        }

        static object Norm(object v)
        {
            var t = v is IConvertible c ? c.GetTypeCode() : TypeCode.Object;
            return t >= TypeCode.SByte && t <= TypeCode.Decimal ? Convert.ToDecimal(v, CultureInfo.InvariantCulture)
                : t == TypeCode.Char ? v.ToString() : v;
        }

        /// <summary>
        /// Each condition is tested in memory against every row, reading the column as a public
        /// property matched by name without regard to case. Lephone instead turns conditions into
        /// SQL WHERE clauses that the database runs.
        /// </summary>
        Condition C(Func<object, bool> f) => new Condition.Fn(r => f(Get(r, name)));

        public static Condition operator ==(CK k, object v) => k.C(x => Cmp(x, v) == 0);

        public static Condition operator !=(CK k, object v) => k.C(x => Cmp(x, v) != 0);

        public static Condition operator >(CK k, object v) => k.C(x => Cmp(x, v) > 0);

        public static Condition operator <(CK k, object v) => k.C(x => Cmp(x, v) < 0);

        public Condition Gt(object v) => this > v;

        public Condition Lt(object v) => this < v;

        public Condition MiddleLike(string v) =>
            C(x => (Convert.ToString(x, CultureInfo.InvariantCulture) ?? "").IndexOf(v ?? "", StringComparison.OrdinalIgnoreCase) >= 0);
    }
#pragma warning restore 660, 661

    public abstract class Condition
    {
        internal sealed class Fn : Condition
        {
            readonly Func<object, bool> f;

            public Fn(Func<object, bool> f)
            {
                this.f = f;
            }

            public override bool Match(object row) => f(row);
        }

        // Matches every row; left out when combined with & or |.
        public static Condition Empty { get; } = new Fn(r => true);

        public abstract bool Match(object row);

        public static Condition operator &(Condition a, Condition b) =>
            a == Empty ? b : b == Empty ? a : new Fn(r => a.Match(r) && b.Match(r));

        public static Condition operator |(Condition a, Condition b) =>
            a == Empty ? b : b == Empty ? a : new Fn(r => a.Match(r) || b.Match(r));

        // Neither true nor false, so && and || always combine both sides.
        public static bool operator true(Condition c) => false;

        public static bool operator false(Condition c) => false;
    }

    public class OrderBy
    {
        readonly List<(string name, bool desc)> keys = new List<(string, bool)>();

        // "EventId desc", "SortId", "A, B desc"
        public static OrderBy Parse(string s)
        {
            var o = new OrderBy();
            foreach (var part in s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var w = part.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length > 0)
                {
                    o.keys.Add((w[0], w.Length > 1 && w[1].Equals("desc", StringComparison.OrdinalIgnoreCase)));
                }
            }
            return o;
        }

        internal IEnumerable<T> Apply<T>(IEnumerable<T> rows) => rows.OrderBy(r => r, Comparer<T>.Create((x, y) =>
        {
            foreach (var k in keys)
            {
                int c = CK.Cmp(CK.Get(x, k.name), CK.Get(y, k.name));
                if (c != 0)
                {
                    return k.desc ? -c : c;
                }
            }
            return 0;
        }));
    }

    public static class DbEntry
    {
        internal static readonly object Lock = new object();
        internal static readonly Dictionary<Type, object> Tables = new Dictionary<Type, object>();
        internal static string Folder = Full(ConfigurationManager.AppSettings["LocalDataFolder"]);

        static string Full(string path) =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.IsNullOrEmpty(path) ? "data" : path);

        // Stores rows as <path>/<TypeName>.json (relative paths from the program's folder) and forgets loaded rows.
        public static void UseFolder(string path)
        {
            lock (Lock)
            {
                Folder = Full(path);
                Tables.Clear();
            }
        }
    }
}
