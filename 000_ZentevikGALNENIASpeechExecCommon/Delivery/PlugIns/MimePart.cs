using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Zentevik.GALNENIA.SpeechExec.Delivery.PlugIns
{
    /// <summary>
    /// A received mail or one part of it (RFC 2045/2046): headers, body, nested parts, the decoded content
    /// (base64, quoted-printable, else as is) and the file name of an attachment (RFC 2047 words decoded).
    /// </summary>
    internal sealed class MimePart
    {
        private readonly Dictionary<string, string> m_headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly string m_sBody;

        internal MimePart(string sRaw)
        {
            // a part without headers starts with the empty line
            int iEnd = sRaw.StartsWith("\r\n") ? 0 : sRaw.IndexOf("\r\n\r\n");
            string sHead = iEnd < 0 ? sRaw : sRaw.Substring(0, iEnd);
            m_sBody = iEnd < 0 ? "" : sRaw.Substring(iEnd + (iEnd == 0 ? 2 : 4));

            string sName = null;
            foreach (string sLine in sHead.Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                if ((sLine.StartsWith(" ") || sLine.StartsWith("\t")) && sName != null)
                {
                    // folded header line
                    m_headers[sName] += " " + sLine.Trim();
                    continue;
                }

                int iColon = sLine.IndexOf(':');
                if (iColon > 0)
                {
                    sName = sLine.Substring(0, iColon).Trim();
                    m_headers[sName] = sLine.Substring(iColon + 1).Trim();
                }
            }
        }

        internal string GetHeader(string sName)
        {
            string sValue;
            return m_headers.TryGetValue(sName, out sValue) ? sValue : "";
        }

        /// <summary>A parameter of a structured header (e.g. boundary of Content-Type), or null.</summary>
        internal string GetHeaderParameter(string sHeader, string sParameter)
        {
            Match m = Regex.Match(GetHeader(sHeader), @"(?:^|;)\s*" + Regex.Escape(sParameter) + @"\s*=\s*(?:""([^""]*)""|([^;\s]*))",
                RegexOptions.IgnoreCase);
            if (!m.Success)
                return null;

            return DecodeWords(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
        }

        /// <summary>The file name of an attachment, or null for text parts.</summary>
        internal string FileName
        {
            get { return GetHeaderParameter("Content-Disposition", "filename") ?? GetHeaderParameter("Content-Type", "name"); }
        }

        /// <summary>The parts that are not multipart themselves, this part if it is none.</summary>
        internal List<MimePart> GetLeafParts()
        {
            List<MimePart> parts = new List<MimePart>();
            string sBoundary = GetHeader("Content-Type").StartsWith("multipart/", StringComparison.OrdinalIgnoreCase)
                ? GetHeaderParameter("Content-Type", "boundary") : null;

            if (string.IsNullOrEmpty(sBoundary))
            {
                parts.Add(this);
                return parts;
            }

            string[] sections = m_sBody.Split(new[] { "--" + sBoundary }, StringSplitOptions.None);

            // the first section is the preamble; the closing delimiter is followed by "--"
            for (int i = 1; i < sections.Length && !sections[i].StartsWith("--"); i++)
            {
                string sSection = sections[i];
                if (sSection.StartsWith("\r\n"))
                    sSection = sSection.Substring(2);
                if (sSection.EndsWith("\r\n"))
                    sSection = sSection.Substring(0, sSection.Length - 2);

                parts.AddRange(new MimePart(sSection).GetLeafParts());
            }
            return parts;
        }

        internal byte[] GetContent()
        {
            string sEncoding = GetHeader("Content-Transfer-Encoding").Trim().ToLowerInvariant();

            if (sEncoding == "base64")
                return Convert.FromBase64String(Regex.Replace(m_sBody, "[^A-Za-z0-9+/=]", ""));

            if (sEncoding == "quoted-printable")
                return decodeQuotedPrintable(m_sBody.Replace("=\r\n", ""));

            return Pop3Client.Latin1.GetBytes(m_sBody);
        }

        /// <summary>Decodes RFC 2047 encoded words (=?charset?B|Q?text?=).</summary>
        internal static string DecodeWords(string sText)
        {
            // white space between two encoded words is not part of the text
            sText = Regex.Replace(sText, @"(\?=)\s+(=\?)", "$1$2");

            return Regex.Replace(sText, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=", m =>
            {
                Encoding enc = Encoding.GetEncoding(m.Groups[1].Value);
                byte[] bytes = m.Groups[2].Value.ToUpperInvariant() == "B"
                    ? Convert.FromBase64String(m.Groups[3].Value)
                    : decodeQuotedPrintable(m.Groups[3].Value.Replace('_', ' '));
                return enc.GetString(bytes);
            });
        }

        private static byte[] decodeQuotedPrintable(string sText)
        {
            List<byte> bytes = new List<byte>(sText.Length);
            for (int i = 0; i < sText.Length; i++)
            {
                if (sText[i] == '=' && i + 2 < sText.Length && Uri.IsHexDigit(sText[i + 1]) && Uri.IsHexDigit(sText[i + 2]))
                {
                    bytes.Add(Convert.ToByte(sText.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.Add((byte)sText[i]);
                }
            }
            return bytes.ToArray();
        }
    }
}
