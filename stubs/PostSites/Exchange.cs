// One request to the site stand-in and its answer: the real host (X-Forwarded-Host), the body read
// as form fields, JSON or multipart parts, the visitor's session (cookie SID) and the writers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace PostSites
{
    public class Exchange
    {
        private static readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        private readonly HttpListenerContext _context;
        private byte[] _body;
        private Session _session;

        public Exchange(HttpListenerContext context)
        {
            _context = context;
            string host = context.Request.Headers["X-Forwarded-Host"] ?? context.Request.Url.Host;
            int colon = host.IndexOf(':');
            Host = (colon < 0 ? host : host.Substring(0, colon)).ToLowerInvariant();
        }

        public string Host { get; private set; }

        /// <summary>The domain of the session cookie, for a site whose hosts share it; null for this host only.</summary>
        public string CookieDomain { get; set; }

        public string Method
        {
            get { return _context.Request.HttpMethod; }
        }

        /// <summary>The path in lower case.</summary>
        public string Path
        {
            get { return _context.Request.Url.AbsolutePath.ToLowerInvariant(); }
        }

        public NameValueCollection Query
        {
            get { return _context.Request.QueryString; }
        }

        public byte[] Body
        {
            get
            {
                if (_body == null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        _context.Request.InputStream.CopyTo(ms);
                        _body = ms.ToArray();
                    }
                }
                return _body;
            }
        }

        public string ContentType
        {
            get { return _context.Request.ContentType ?? string.Empty; }
        }

        public string BodyText
        {
            get { return Encoding.UTF8.GetString(Body); }
        }

        /// <summary>The body as form fields (urlencoded or multipart text parts).</summary>
        public NameValueCollection Form
        {
            get
            {
                if (ContentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
                {
                    NameValueCollection form = new NameValueCollection();
                    foreach (Multipart part in Multipart.Parse(Body, ContentType))
                    {
                        if (part.FileName == null)
                        {
                            form.Add(part.Name, Encoding.UTF8.GetString(part.Data));
                        }
                    }
                    return form;
                }
                return HttpUtility.ParseQueryString(BodyText, Encoding.UTF8);
            }
        }

        /// <summary>The first file part of a multipart body, or null.</summary>
        public Multipart File
        {
            get
            {
                if (!ContentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                return Multipart.Parse(Body, ContentType).Find(p => p.FileName != null);
            }
        }

        /// <summary>The visitor's session; a new one sets the SID cookie.</summary>
        public Session Session
        {
            get
            {
                if (_session == null)
                {
                    Cookie cookie = _context.Request.Cookies["SID"];
                    lock (Sessions)
                    {
                        if (cookie == null || !Sessions.TryGetValue(cookie.Value, out _session))
                        {
                            _session = new Session(Guid.NewGuid().ToString("N"));
                            Sessions[_session.Id] = _session;
                            _context.Response.AppendHeader("Set-Cookie", "SID=" + _session.Id + "; path=/" + (CookieDomain == null ? string.Empty : "; domain=" + CookieDomain));
                        }
                    }
                }
                return _session;
            }
        }

        public void Write(string contentType, string text)
        {
            Write(contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        public void Write(string contentType, byte[] data)
        {
            _context.Response.ContentType = contentType;
            _context.Response.ContentLength64 = data.Length;
            _context.Response.OutputStream.Write(data, 0, data.Length);
        }

        public void Html(string html)
        {
            Write("text/html", "<html><head><meta charset=\"utf-8\"></head><body>" + html + "</body></html>");
        }

        public void Json(string json)
        {
            Write("application/json", json);
        }

        public void NotFound()
        {
            _context.Response.StatusCode = 404;
            Html("404 Not Found");
        }
    }
}
