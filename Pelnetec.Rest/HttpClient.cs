/*
 * Sends GET and POST requests to the server and returns what comes back. Every public method
 * builds its request through createRequest, which sets the method, puts the cookies into one
 * Cookie header and attaches a new WebProxy that RestClientProxyConfigurator configures. POST
 * bodies then go through send, which sets Content-Length, copies the body in 8192-byte chunks and
 * reports the percent sent to ProgressCallback. Get and both Post overloads return the response
 * stream unread, so the caller must read and close it. UploadFile reads the whole reply as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace Pelnetec.Rest
{
    /// <summary>
    /// IWebClient over HttpWebRequest. Every request carries the given cookies and goes through a
    /// proxy set from the application's settings.
    /// </summary>
    public class HttpClient : IWebClient
    {
        /// <summary>
        /// Called after each chunk that send writes, with the percent of the body sent so far. It
        /// is not called for Get, which sends no body.
        /// </summary>
        public Action<int> ProgressCallback { get; set; }

        public Stream Get(string uri, CookieCollection cookies)
        {
            return createRequest(uri, "GET", cookies).GetResponse().GetResponseStream();
        }

        public Stream Post(string uri, CookieCollection cookies, Stream data)
        {
            HttpWebRequest request = createRequest(uri, "POST", cookies);
            request.ContentType = "application/octet-stream";
            send(request, data);
            return request.GetResponse().GetResponseStream();
        }

        /// <summary>
        /// Builds the form body from the pairs: for example { a: "x y", b: "1" } gives
        /// "a=x+y&amp;b=1", because HttpUtility.UrlEncode turns a space into '+'.
        /// </summary>
        public Stream Post(string uri, Dictionary<string, string> values, CookieCollection cookies)
        {
            HttpWebRequest request = createRequest(uri, "POST", cookies);
            request.ContentType = "application/x-www-form-urlencoded";
            string form = string.Join("&", values.Select(v => HttpUtility.UrlEncode(v.Key) + "=" + HttpUtility.UrlEncode(v.Value)));
            send(request, new MemoryStream(Encoding.UTF8.GetBytes(form)));
            return request.GetResponse().GetResponseStream();
        }

        /// <summary>
        /// Sends the file as multipart/form-data and returns the reply's text.
        /// </summary>
        public string UploadFile(string uri, string fileName, CookieCollection cookies)
        {
            HttpWebRequest request = createRequest(uri, "POST", cookies);
            // The "N" format gives 32 hex digits with no hyphens. This makes a boundary that the
            // file's bytes are unlikely to contain.
            string boundary = Guid.NewGuid().ToString("N");
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            MemoryStream body = new MemoryStream();
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\""
                + Path.GetFileName(fileName) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            body.Write(head, 0, head.Length);
            // The whole file is copied into memory first. That way the body's full length is known
            // when send sets Content-Length.
            using (FileStream file = File.OpenRead(fileName))
                file.CopyTo(body);
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            body.Write(tail, 0, tail.Length);
            // Rewinds the body after writing. Without this, send would read nothing from the end
            // of the stream, even though Content-Length already claims the full length.
            body.Position = 0;
            send(request, body);
            using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
                return reader.ReadToEnd();
        }

        private HttpWebRequest createRequest(string uri, string method, CookieCollection cookies)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            // With null or no cookies, no Cookie header is set. Otherwise two cookies give "a=1;
            // b=2".
            if (cookies != null && cookies.Count > 0)
                request.Headers[HttpRequestHeader.Cookie] = string.Join("; ", cookies.Cast<Cookie>().Select(c => c.Name + "=" + c.Value));
            // A new proxy object is made for every request, so every request picks up the settings
            // as they are at that moment.
            WebProxy proxy = new WebProxy();
            RestClientProxyConfigurator.DefineCredentials(proxy);
            request.Proxy = proxy;
            return request;
        }

        private void send(HttpWebRequest request, Stream data)
        {
            // Content-Length must be set before GetRequestStream. Reading data.Length needs a
            // stream whose length is known, such as a MemoryStream or a FileStream.
            request.ContentLength = data.Length;
            using (Stream requestStream = request.GetRequestStream())
            {
                byte[] buffer = new byte[8192];
                long sent = 0;
                int read;
                while ((read = data.Read(buffer, 0, buffer.Length)) > 0)
                {
                    requestStream.Write(buffer, 0, read);
                    sent += read;
                    // The product is computed as a long, so large bodies cannot overflow it. For a
                    // 20000-byte body, the chunks report 40, 81 and then 100. An empty body never
                    // enters the loop, so there is no division by zero.
                    if (ProgressCallback != null) ProgressCallback((int)(sent * 100 / data.Length));
                }
            }
        }
    }
}
