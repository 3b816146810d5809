// Stand-in replacement for Lephone.Data.Definition (not the real library), written for this project: entities kept in one JSON file per type.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Lephone.Data.Definition
{
    public class DbObjectList<T> : List<T>
    {
    }

    public abstract class DbObjectModel<T> where T : DbObjectModel<T>, new()
    {
        // Every public read/write property is stored, [JsonIgnore] or not.
        class Resolver : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization ms) =>
                base.CreateProperties(type, ms).Where(p => p.Writable && p.Readable).Select(p => { p.Ignored = false; return p; }).ToList();
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new Resolver() };

        public long Id { get; set; }

        public static T New => new T();

        static string StoreFile => Path.Combine(DbEntry.Folder, typeof(T).Name + ".json");

        // Caller holds DbEntry.Lock.
        static List<T> Rows
        {
            get
            {
                if (!DbEntry.Tables.TryGetValue(typeof(T), out var t))
                {
                    DbEntry.Tables[typeof(T)] = t = File.Exists(StoreFile)
                        ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(StoreFile), settings) ?? new List<T>()
                        : new List<T>();
                }
                return (List<T>)t;
            }
        }

        static void Write()
        {
            Directory.CreateDirectory(DbEntry.Folder);
            File.WriteAllText(StoreFile, JsonConvert.SerializeObject(Rows, settings));
        }

        T Copy() => (T)MemberwiseClone();

        public static DbObjectList<T> Find(Condition c) => Find(c, (OrderBy)null);

        public static DbObjectList<T> Find(Condition c, string orderBy) => Find(c, orderBy == null ? null : OrderBy.Parse(orderBy));

        public static DbObjectList<T> Find(Condition c, OrderBy o)
        {
            lock (DbEntry.Lock)
            {
                var rows = Rows.Where(r => c == null || c.Match(r));
                var list = new DbObjectList<T>();
                list.AddRange((o == null ? rows : o.Apply(rows)).Select(r => r.Copy()));
                return list;
            }
        }

        public static T FindOne(Condition c) => Find(c).FirstOrDefault();

        public static long GetCount(Condition c)
        {
            lock (DbEntry.Lock)
            {
                return Rows.LongCount(r => c == null || c.Match(r));
            }
        }

        public void Save()
        {
            lock (DbEntry.Lock)
            {
                var rows = Rows;
                if (Id == 0)
                {
                    // A new row's Id is computed here as the largest stored Id plus one, so the
                    // first row gets 1. Lephone instead takes the Id from the database's
                    // auto-increment key on insert.
                    Id = rows.Count == 0 ? 1 : rows.Max(r => r.Id) + 1;
                }
                int i = rows.FindIndex(r => r.Id == Id);
                if (i < 0)
                {
                    rows.Add(Copy());
                }
                else
                {
                    rows[i] = Copy();
                }
                Write();
            }
        }

        public void Delete()
        {
            lock (DbEntry.Lock)
            {
                Rows.RemoveAll(r => r.Id == Id);
                Write();
            }
        }
    }
}
