// One part of a multipart/form-data body sent to the site stand-in, and the parser.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace PostSites
{
    public class Multipart
    {
        public string Name;
        public string FileName;
        public string ContentType;
        public byte[] Data;

        public static List<Multipart> Parse(byte[] body, string contentType)
        {
            List<Multipart> parts = new List<Multipart>();
            Match m = Regex.Match(contentType, "boundary=\"?([^\";]+)\"?");
            if (!m.Success)
            {
                return parts;
            }
            byte[] boundary = Encoding.ASCII.GetBytes("--" + m.Groups[1].Value);
            int pos = IndexOf(body, boundary, 0);
            while (pos >= 0)
            {
                int start = pos + boundary.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-')
                {
                    break;
                }
                int next = IndexOf(body, boundary, start);
                if (next < 0)
                {
                    break;
                }
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headerEnd < 0 || headerEnd > next)
                {
                    break;
                }
                string headers = Encoding.UTF8.GetString(body, start, headerEnd - start);
                Multipart part = new Multipart();
                Match name = Regex.Match(headers, "name=\"([^\"]*)\"");
                Match file = Regex.Match(headers, "filename=\"([^\"]*)\"");
                Match type = Regex.Match(headers, "Content-Type:\\s*(\\S+)", RegexOptions.IgnoreCase);
                part.Name = name.Success ? name.Groups[1].Value : string.Empty;
                part.FileName = file.Success ? file.Groups[1].Value : null;
                part.ContentType = type.Success ? type.Groups[1].Value : null;
                int dataStart = headerEnd + 4;
                int dataEnd = next - 2;
                part.Data = new byte[Math.Max(0, dataEnd - dataStart)];
                Array.Copy(body, dataStart, part.Data, 0, part.Data.Length);
                parts.Add(part);
                pos = next;
            }
            return parts;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
