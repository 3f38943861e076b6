/*
 * Collects the mails a mail sink has written as files into the "new" folder under the MailDir
 * setting, and parses each one into recipient, subject and body so tests can check what was sent
 * to an address. Sent reads every file there, Read splits each at its first blank line into
 * headers and body, Header pulls single values from the unfolded header block, and Words turns
 * encoded words in the subject back into text. Each call parses all files before filtering by
 * address.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace RenneDor.Dornevik.Tests
{
    /// <summary>
    /// Reads the mails that the mail sink stored, decoding the subject and the body.
    /// </summary>
    public class Mailbox
    {
        /// <summary>
        /// The trimmed To header as written. Sent compares it with the address as a whole string,
        /// so a value that also carries a display name would not match a bare address.
        /// </summary>
        public string To;
        public string Subject;
        /// <summary>
        /// Body text, decoded from base64 as UTF-8 when the transfer encoding says base64,
        /// otherwise kept as written.
        /// </summary>
        public string Body;

        public static List<Mailbox> Sent(string address)
        {
            var dir = Path.Combine(ConfigurationManager.AppSettings["MailDir"], "new");
            return Directory.GetFiles(dir).Select(Read).Where(m => m.To == address).ToList();
        }

        private static Mailbox Read(string file)
        {
            // Line endings are normalized first, so the header/body split and the unfolding below
            // only have to handle "\n".
            var text = File.ReadAllText(file).Replace("\r\n", "\n");
            var split = text.IndexOf("\n\n", StringComparison.Ordinal);
            // Folded header lines, which continue with leading spaces or tabs, are joined onto the
            // line before them. This leaves each header on one line for the ^...$ match in Header.
            var headers = Regex.Replace(text.Substring(0, split), "\n[ \t]+", " ");
            // The +2 skips the blank line itself.
            var body = text.Substring(split + 2);
            if (Header(headers, "Content-Transfer-Encoding") == "base64")
            {
                body = Encoding.UTF8.GetString(Convert.FromBase64String(body));
            }
            return new Mailbox { To = Header(headers, "To"), Subject = Words(Header(headers, "Subject")), Body = body };
        }

        private static string Header(string headers, string name)
        {
            var match = Regex.Match(headers, "^" + name + ": (.*)$", RegexOptions.Multiline);
            return match.Success ? match.Groups[1].Value.Trim() : null;
        }

        // RFC 2047 encoded words, as the sender writes a non-ASCII subject
        private static string Words(string value)
        {
            // Each match is replaced by its decoded text, and the trailing \s* swallows the
            // whitespace after it, so adjacent encoded words join without a gap. Only utf-8 words
            // are recognized, in any letter case. For Q, "=?utf-8?Q?a=C3=A9_b?=" gives the bytes
            // 'a', 0xC3, 0xA9, ' ', 'b', which decode to "aé b".
            return Regex.Replace(value, @"=\?utf-8\?([BQ])\?([^?]*)\?=\s*", m =>
            {
                if (m.Groups[1].Value == "B")
                {
                    return Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[2].Value));
                }
                var bytes = new List<byte>();
                // In Q encoding an underscore stands for a space. An '=' starts a two-digit hex
                // byte, and i += 2 skips those digits.
                var q = m.Groups[2].Value.Replace('_', ' ');
                for (int i = 0; i < q.Length; i++)
                {
                    if (q[i] == '=') { bytes.Add(Convert.ToByte(q.Substring(i + 1, 2), 16)); i += 2; }
                    else bytes.Add((byte)q[i]);
                }
                return Encoding.UTF8.GetString(bytes.ToArray());
            }, RegexOptions.IgnoreCase);
        }
    }
}
