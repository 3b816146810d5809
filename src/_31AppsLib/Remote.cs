/*
 * Makes signed calls to the server and copies the JSON it returns onto local database rows. Call
 * builds the URL from a path, sends it and hands the reply text to Data, which unwraps the
 * success/data envelope or throws. Fill copies reply properties onto a row by reflection, and
 * Upsert and Sync build on it to update or insert rows keyed by a server id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lephone.Data;
using Lephone.Data.Definition;
using Newtonsoft.Json.Linq;
using _31AppsLib.Classes._OAuth;

namespace _31AppsLib.Classes.Entity
{
    // Signed server calls and copying of reply objects onto local rows.
    internal static class Remote
    {
        public static JToken Call(string path, HttpMethod method, params KeyValuePair<string, string>[] parameters)
        {
            // The same parameters go to signing and to the request, so what is sent is what was
            // signed.
            string json = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), method, parameters), method, parameters);
            return Data(json);
        }

        public static JToken Data(string json)
        {
            JObject jo = JObject.Parse(json);
            // A missing or false "success" throws, with data.error as message when data is an
            // object holding one, otherwise the whole reply text.
            if (jo["success"] == null || !(bool)jo["success"])
            {
                JToken data = jo["data"];
                throw new Exception(data is JObject && data["error"] != null ? (string)data["error"] : json);
            }
            return jo["data"];
        }

        public static KeyValuePair<string, string> Eid()
        {
            return new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString());
        }

        public static void Fill(object target, JToken source)
        {
            foreach (JProperty p in ((JObject)source).Properties())
            {
                var prop = target.GetType().GetProperty(p.Name);
                // "Id" is skipped so the local key is never overwritten; names match
                // case-sensitively, and properties without a public setter are left alone.
                if (p.Name == "Id" || prop == null || !prop.CanWrite || prop.GetSetMethod() == null)
                {
                    continue;
                }
                if (p.Value.Type == JTokenType.Null)
                {
                    // Null cannot go into a value type, so such properties keep their old value;
                    // Nullable<T> counts as a value type here too.
                    if (!prop.PropertyType.IsValueType)
                    {
                        prop.SetValue(target, null, null);
                    }
                    continue;
                }
                prop.SetValue(target, p.Value.ToObject(prop.PropertyType), null);
            }
        }

        public static T Upsert<T>(JToken t, string key, Action<T> extra = null) where T : DbObjectModel<T>, new()
        {
            // With no matching row a new one is made, so the call updates or inserts; the reply
            // must hold key as an integer.
            T row = DbObjectModel<T>.FindOne(CK.K[key] == (long)t[key]) ?? DbObjectModel<T>.New;
            Fill(row, t);
            if (extra != null)
            {
                // Runs after Fill and before Save, so it can set fields the reply does not carry.
                extra(row);
            }
            row.Save();
            return row;
        }

        // Upserts each object of the array by its server id column; optionally deletes the rows
        // in scope whose server id is no longer listed.
        public static List<T> Sync<T>(JToken array, string key, Condition scope, Action<T> extra = null) where T : DbObjectModel<T>, new()
        {
            var result = array.Select(t => Upsert(t, key, extra)).ToList();
            // Casting to object makes this a reference check, bypassing any == operator Condition
            // defines.
            if ((object)scope != null)
            {
                // Matching uses the local Id of the rows just upserted.
                var kept = new HashSet<long>(result.Select(r => r.Id));
                foreach (T row in DbObjectModel<T>.Find(scope).Where(r => !kept.Contains(r.Id)))
                {
                    row.Delete();
                }
            }
            return result;
        }
    }
}
