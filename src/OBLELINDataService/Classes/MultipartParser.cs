using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace OBLELINDataService.Classes
{
    // Reads a multipart/form-data request body (the raw POST stream of the upload operations) and gives the
    // first file part: its file name, content type and bytes. Filename stays null when no file part is found.
    public class MultipartParser
    {
        public string Filename { get; private set; }
        public string ContentType { get; private set; }
        public byte[] FileContents { get; private set; }

        public MultipartParser(Stream stream)
        {
            byte[] data;
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                data = ms.ToArray();
            }
            // ISO-8859-1 maps every byte to one char, so char offsets are byte offsets.
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            string content = latin1.GetString(data);
            int lineEnd = content.IndexOf("\r\n", StringComparison.Ordinal);
            if (lineEnd <= 0)
                return;
            string delimiter = content.Substring(0, lineEnd);
            int partStart = 0;
            while ((partStart = content.IndexOf(delimiter, partStart, StringComparison.Ordinal)) >= 0)
            {
                int headerStart = partStart + delimiter.Length + 2;
                int headerEnd = content.IndexOf("\r\n\r\n", headerStart, StringComparison.Ordinal);
                if (headerEnd < 0)
                    return;
                string headers = content.Substring(headerStart, headerEnd - headerStart);
                int bodyStart = headerEnd + 4;
                int bodyEnd = content.IndexOf("\r\n" + delimiter, bodyStart, StringComparison.Ordinal);
                if (bodyEnd < 0)
                    return;
                // filename="a.jpg" (quoted, as the apps send it) or filename=a.jpg
                Match name = Regex.Match(headers, "filename=(?:\"(?<name>[^\"]*)\"|(?<name>[^;\r\n]+))", RegexOptions.IgnoreCase);
                if (name.Success)
                {
                    Filename = name.Groups["name"].Value;
                    Match type = Regex.Match(headers, @"^Content-Type:\s*(?<type>[^;\s]+)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                    ContentType = type.Success ? type.Groups["type"].Value : null;
                    FileContents = new byte[bodyEnd - bodyStart];
                    Buffer.BlockCopy(data, bodyStart, FileContents, 0, FileContents.Length);
                    return;
                }
                partStart = bodyEnd + 2;
            }
        }
    }
}
