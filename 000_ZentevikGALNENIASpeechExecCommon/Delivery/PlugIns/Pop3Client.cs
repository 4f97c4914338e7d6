/*
 * Runs one POP3 conversation over a single TCP connection. The constructor connects and checks the
 * greeting, then callers log in and send commands; Dispose closes the socket. Each command is
 * written as a Latin-1 line ending in CRLF, and its one-line answer must start with +OK. Retrieve
 * also reads the multi-line message after that answer.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Zentevik.GALNENIA.SpeechExec.Delivery.Exceptions;

namespace Zentevik.GALNENIA.SpeechExec.Delivery.PlugIns
{
    /// <summary>
    /// A POP3 session (RFC 1939): every answer other than +OK ends the request with ExDeliveryServerError.
    /// </summary>
    internal sealed class Pop3Client : IDisposable
    {
        /// <summary>
        /// Code page 28591 maps each byte 0 to 255 to the char of the same value and back. This
        /// lets message bytes pass through strings unchanged, which MimePart.GetContent relies on.
        /// </summary>
        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private const int TIMEOUT_MS = 30000;

        private readonly string m_sServer;
        private readonly TcpClient m_client = new TcpClient();
        private readonly StreamReader m_reader;
        private readonly StreamWriter m_writer;

        internal Pop3Client(string sHost, int iPort)
        {
            m_sServer = sHost + ":" + iPort;
            try
            {
                m_client.Connect(sHost, iPort);
            }
            catch (SocketException ex)
            {
                // The constructor throws here, so the caller never gets an object to dispose; the
                // socket is closed before the throw.
                m_client.Close();
                throw new ExDeliveryServerError(string.Format("The mail server {0} cannot be reached.", m_sServer), ex);
            }

            // With these timeouts, a server that stays silent makes ReadLine fail after 30 seconds
            // instead of waiting forever.
            m_client.ReceiveTimeout = m_client.SendTimeout = TIMEOUT_MS;
            NetworkStream ns = m_client.GetStream();
            m_reader = new StreamReader(ns, Latin1);
            m_writer = new StreamWriter(ns, Latin1) { NewLine = "\r\n", AutoFlush = true };

            // The server's greeting must be +OK before any command is sent.
            checkResponse(m_reader.ReadLine());
        }

        internal string Command(string sCommand)
        {
            m_writer.WriteLine(sCommand);
            return checkResponse(m_reader.ReadLine());
        }

        internal void Login(string sUser, string sPassword)
        {
            Command("USER " + sUser);
            Command("PASS " + sPassword);
        }

        internal int GetMessageCount()
        {
            // A STAT answer such as "+OK 3 1200" splits into "+OK", "3" and "1200", so the count
            // taken is 3.
            return int.Parse(Command("STAT").Split(' ')[1]);
        }

        /// <summary>The whole message as sent (lines end with CRLF).</summary>
        internal string Retrieve(int iMessage)
        {
            Command("RETR " + iMessage);

            StringBuilder sb = new StringBuilder();
            string sLine;
            // The message ends at a line holding only a dot. A line the server began with an extra
            // dot, such as "..x", becomes ".x".
            while ((sLine = m_reader.ReadLine()) != ".")
            {
                if (sLine == null)
                    throw new ExDeliveryServerError(string.Format("The mail server {0} closed the connection.", m_sServer));

                // undo the dot-stuffing
                sb.Append(sLine.StartsWith(".") ? sLine.Substring(1) : sLine).Append("\r\n");
            }
            return sb.ToString();
        }

        private string checkResponse(string sResponse)
        {
            // A null line means the server closed the connection.
            if (sResponse == null || !sResponse.StartsWith("+OK"))
            {
                throw new ExDeliveryServerError(string.Format("The mail server {0} refused the request: {1}",
                    m_sServer, sResponse ?? "the connection was closed."));
            }
            return sResponse;
        }

        public void Dispose()
        {
            m_client.Close();
        }
    }
}
