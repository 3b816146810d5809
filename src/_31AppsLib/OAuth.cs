/*
 * Signs server requests with OAuth 1.0 HMAC-SHA1 and sends them. BuildUri joins the configured
 * server base URL to a path. BuildServiceCallUri passes the current user's token and secret to
 * Sign, which merges the URI's query, the extra parameters and the oauth fields into one sorted,
 * percent-encoded base string, signs it, and returns a URL whose query holds every pair plus the
 * signature. HttpHelper.GetUrlContent sends that URL by GET or POST and returns the reply as UTF-8
 * text. Signing and request building share UrlEncode, so both produce the same encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using _31AppsLib.Classes.Common;

namespace _31AppsLib.Classes._OAuth
{
    public enum HttpMethod
    {
        GET,
        POST
    }

    public static class OAuthBase
    {
        private static readonly Random random = new Random();

        public static Uri BuildUri(string pathAndQuery)
        {
            // Trailing slashes of the base are dropped, so pathAndQuery should start with '/' to
            // give exactly one slash between them.
            return new Uri(ConfigurationManager.GetAppSetting("ServerBaseUrl").TrimEnd('/') + pathAndQuery);
        }

        public static Uri BuildServiceCallUri(Uri uri, HttpMethod method, params KeyValuePair<string, string>[] parameters)
        {
            // A user with no token signs with empty strings, so oauth_token is sent empty and no
            // token secret enters the key.
            return Sign(uri, method, GlobalCache.CurrentUser.Token ?? "", GlobalCache.CurrentUser.TokenSecret ?? "", parameters);
        }

        internal static Uri Sign(Uri uri, HttpMethod method, string token, string tokenSecret, KeyValuePair<string, string>[] parameters)
        {
            string nonce;
            // Random is not thread-safe, so concurrent signers use it under this lock; Next
            // excludes its upper bound, giving nonces from 123400 to 9999998.
            lock (random)
            {
                nonce = random.Next(123400, 9999999).ToString();
            }
            // The timestamp is whole seconds since the Unix epoch in UTC, with fractions cut off
            // by the cast.
            var oauth = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("oauth_consumer_key", ConfigurationManager.GetAppSetting("OAuthConsumerKey")),
                new KeyValuePair<string, string>("oauth_token", token),
                new KeyValuePair<string, string>("oauth_nonce", nonce),
                new KeyValuePair<string, string>("oauth_timestamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString()),
                new KeyValuePair<string, string>("oauth_signature_method", "HMAC-SHA1"),
                new KeyValuePair<string, string>("oauth_version", "1.0")
            };
            // Existing query pairs are decoded first, so every pair is encoded exactly once below;
            // null values become empty strings.
            var all = HttpHelper.ParseQuery(uri.Query).Concat(parameters ?? new KeyValuePair<string, string>[0])
                .Select(p => new KeyValuePair<string, string>(p.Key, p.Value ?? "")).Concat(oauth).ToList();
            // Query and fragment are left out, and Uri.Authority omits a default port, so ':443'
            // on https does not enter the signature.
            string normalizedUrl = uri.Scheme + "://" + uri.Authority + uri.AbsolutePath;
            // Pairs sort by encoded key, then encoded value, ordinally: b=x, a=2, a=1 give
            // a=1&a=2&b=x.
            string normalizedParams = string.Join("&", all.Select(p => new[] { UrlEncode(p.Key), UrlEncode(p.Value) })
                .OrderBy(a => a[0], StringComparer.Ordinal).ThenBy(a => a[1], StringComparer.Ordinal).Select(a => a[0] + "=" + a[1]));
            // The joined parameters are encoded again, so their '&' and '=' become %26 and %3D
            // inside the base string.
            string baseString = (method == HttpMethod.POST ? "POST" : "GET") + "&" + UrlEncode(normalizedUrl) + "&" + UrlEncode(normalizedParams);
            // Both secrets are encoded and joined by '&'; with no token secret the key ends in
            // '&'.
            string key = UrlEncode(ConfigurationManager.GetAppSetting("OAuthConsumerSecret")) + "&" + UrlEncode(tokenSecret);
            string signature;
            // Percent-encoding leaves only ASCII in key and base string, so ASCII bytes lose
            // nothing.
            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
            {
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
            }
            // Added after hashing, so the signature is not part of what it signs; the query then
            // holds all pairs in gathered order, not sorted.
            all.Add(new KeyValuePair<string, string>("oauth_signature", signature));
            return new Uri(normalizedUrl + "?" + HttpHelper.Encode(all));
        }

        public static string HashPassword(string password)
        {
            using (var md5 = MD5.Create())
            {
                // Gives the 32-character uppercase hex MD5 of the UTF-8 bytes without dashes; null
                // hashes as the empty string.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""))).Replace("-", "");
            }
        }

        internal static string UrlEncode(string value)
        {
            var sb = new StringBuilder();
            // Letters, digits and - . _ ~ stay; every other UTF-8 byte becomes uppercase %XX,
            // including bytes of 0x80 and above, so a space is %20, not '+', and 'é' is %C3%A9.
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? ""))
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '.' || c == '_' || c == '~')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append('%').Append(b.ToString("X2"));
                }
            }
            return sb.ToString();
        }
    }

    public static class HttpHelper
    {
        public static string GetUrlContent(Uri uri, HttpMethod method, params KeyValuePair<string, string>[] parameters)
        {
            parameters = parameters ?? new KeyValuePair<string, string>[0];
            HttpWebRequest request;
            if (method == HttpMethod.POST)
            {
                request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // The form body uses the same encoding as signing; a URL from Sign still carries
                // these pairs in its query as well.
                byte[] body = Encoding.UTF8.GetBytes(Encode(parameters));
                request.ContentLength = body.Length;
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(body, 0, body.Length);
                }
            }
            else
            {
                // Keys the URI's query already has are skipped, so a URL from Sign, which holds
                // them all, is sent unchanged.
                var present = new HashSet<string>(ParseQuery(uri.Query).Select(p => p.Key));
                string extra = Encode(parameters.Where(p => !present.Contains(p.Key)));
                string url = uri.AbsoluteUri;
                if (extra.Length > 0)
                {
                    url += (string.IsNullOrEmpty(uri.Query) ? "?" : "&") + extra;
                }
                request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
            }
            return ReadResponse(request);
        }

        internal static string ReadResponse(WebRequest request)
        {
            // GetResponse throws WebException on error status codes and network failures; the body
            // is read as UTF-8 whatever charset the reply names.
            using (WebResponse response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        internal static string Encode(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            return string.Join("&", parameters.Select(p => OAuthBase.UrlEncode(p.Key) + "=" + OAuthBase.UrlEncode(p.Value)));
        }

        internal static List<KeyValuePair<string, string>> ParseQuery(string query)
        {
            // A leading '?' and empty segments are dropped, and each pair splits at its first '='
            // only: "?a=1&&b&c=x=y" gives a=1, b="" and c="x=y".
            return (query ?? "").TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Split(new[] { '=' }, 2))
                .Select(a => new KeyValuePair<string, string>(Unescape(a[0]), a.Length > 1 ? Unescape(a[1]) : ""))
                .ToList();
        }

        private static string Unescape(string s)
        {
            // '+' is read as a space before %XX decoding, as in form encoding, so a literal plus
            // must arrive as %2B.
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }
    }
}
