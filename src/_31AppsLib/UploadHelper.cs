/*
 * Posts form fields and files as one multipart/form-data request, streaming file contents from
 * disk and reporting progress to a BackgroundWorker. The body is first laid out as a list of
 * parts, byte arrays for headers and boundaries and UploadFile entries for file contents, so its
 * total length is known before sending. The parts are then written in order, and the reply is read
 * through HttpHelper.ReadResponse.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using _31AppsLib.Classes._OAuth;

namespace _31AppsLib.Classes.UploadHelper
{
    public class UploadFile
    {
        public UploadFile(string path)
        {
            FilePath = path;
        }

        public string FilePath { get; private set; }
    }

    public static class HttpUploadHelper
    {
        public static string Upload(string url, UploadFile[] files, NameValueCollection fields, BackgroundWorker worker)
        {
            // Clock ticks in hex make the boundary differ between calls.
            string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
            var parts = new List<object>();
            var head = new StringBuilder();
            foreach (string key in fields ?? new NameValueCollection())
            {
                // Names and values go in unescaped; a key with several values gives them joined by
                // commas.
                head.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + fields[key] + "\r\n");
            }
            foreach (UploadFile file in files)
            {
                head.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\""
                    + Path.GetFileName(file.FilePath) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                parts.Add(Encoding.UTF8.GetBytes(head.ToString()));
                parts.Add(file);
                // After each file the header text restarts with the CRLF that ends that file's
                // content, so the next part header or the closing boundary follows it.
                head.Length = 0;
                head.Append("\r\n");
            }
            head.Append("--" + boundary + "--\r\n");
            parts.Add(Encoding.UTF8.GetBytes(head.ToString()));

            long total = 0;
            foreach (object part in parts)
            {
                // File sizes are read here and fixed into ContentLength, so each file must keep
                // its size until it is sent.
                total += part is byte[] ? ((byte[])part).Length : new FileInfo(((UploadFile)part).FilePath).Length;
            }
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.ContentLength = total;
            // With buffering off the body is not held in memory, which requires ContentLength to
            // be set first.
            request.AllowWriteStreamBuffering = false;
            long sent = 0;
            using (Stream stream = request.GetRequestStream())
            {
                foreach (object part in parts)
                {
                    if (part is byte[])
                    {
                        stream.Write((byte[])part, 0, ((byte[])part).Length);
                        sent += ((byte[])part).Length;
                        continue;
                    }
                    using (FileStream fs = File.OpenRead(((UploadFile)part).FilePath))
                    {
                        var buffer = new byte[65536];
                        int n;
                        while ((n = fs.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            stream.Write(buffer, 0, n);
                            sent += n;
                            // Header bytes count too: with total 200000 and sent 100000 this gives
                            // 50. It runs only inside the file loop, where total is above zero.
                            int pct = (int)(sent * 100 / total);
                            if (worker != null)
                            {
                                worker.ReportProgress(pct, "正在上传文件..." + pct + "%");
                            }
                        }
                    }
                }
            }
            return HttpHelper.ReadResponse(request);
        }
    }
}
