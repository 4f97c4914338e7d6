// Stand-in for the mail server the delivery plug-ins talk to: a small SMTP + POP3 server on this machine (127.0.0.1) that keeps one mailbox per account in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.Mail
{
    /// <summary>
    /// SMTP puts a message into the mailbox of each known recipient (by full address or by the part before '@');
    /// POP3 hands a mailbox out to its account after USER/PASS and removes the messages marked with DELE at QUIT.
    /// </summary>
    public partial class MailServerStandIn : IDisposable
    {
        private static readonly Encoding s_latin1 = Encoding.GetEncoding(28591);

        private readonly Dictionary<string, string> m_passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<string>> m_mailboxes = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private readonly TcpListener m_smtp;
        private readonly TcpListener m_pop3;

        /// <summary>Port 0 takes a free port; read it back from SmtpPort / Pop3Port.</summary>
        public MailServerStandIn(int smtpPort = 0, int pop3Port = 0)
        {
            m_smtp = new TcpListener(IPAddress.Loopback, smtpPort);
            m_pop3 = new TcpListener(IPAddress.Loopback, pop3Port);
        }

        public int SmtpPort { get { return ((IPEndPoint)m_smtp.LocalEndpoint).Port; } }

        public int Pop3Port { get { return ((IPEndPoint)m_pop3.LocalEndpoint).Port; } }

        public void AddAccount(string sUser, string sPassword)
        {
            lock (m_mailboxes)
            {
                m_passwords[sUser] = sPassword;
                m_mailboxes[sUser] = new List<string>();
            }
        }

        /// <summary>Number of messages waiting in the account's mailbox.</summary>
        public int CountMessages(string sUser)
        {
            lock (m_mailboxes)
            {
                return m_mailboxes[sUser].Count;
            }
        }

        public void Start()
        {
            m_smtp.Start();
            m_pop3.Start();
            startAcceptLoop(m_smtp, serveSmtp);
            startAcceptLoop(m_pop3, servePop3);
        }

        public void Dispose()
        {
            m_smtp.Stop();
            m_pop3.Stop();
        }

        private static void startAcceptLoop(TcpListener listener, Action<StreamReader, StreamWriter> serve)
        {
            Thread t = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch { return; }   // listener stopped

                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        using (client)
                        using (NetworkStream ns = client.GetStream())
                        using (StreamReader r = new StreamReader(ns, s_latin1))
                        using (StreamWriter w = new StreamWriter(ns, s_latin1) { NewLine = "\r\n", AutoFlush = true })
                        {
                            try { serve(r, w); }
                            catch (IOException) { }
                        }
                    });
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        private string findMailbox(string sAddress)
        {
            lock (m_mailboxes)
            {
                if (m_mailboxes.ContainsKey(sAddress))
                    return sAddress;
                int iAt = sAddress.IndexOf('@');
                if (iAt > 0 && m_mailboxes.ContainsKey(sAddress.Substring(0, iAt)))
                    return sAddress.Substring(0, iAt);
                return null;
            }
        }

        private void serveSmtp(StreamReader r, StreamWriter w)
        {
            List<string> recipients = new List<string>();
            w.WriteLine("220 localhost SMTP stand-in ready");

            string sLine;
            while ((sLine = r.ReadLine()) != null)
            {
                string sCmd = sLine.Length >= 4 ? sLine.Substring(0, 4).ToUpperInvariant() : sLine.ToUpperInvariant();
                switch (sCmd)
                {
                    case "EHLO":
                    case "HELO":
                        w.WriteLine("250 localhost");
                        break;
                    case "MAIL":
                    case "RSET":
                        recipients.Clear();
                        w.WriteLine("250 OK");
                        break;
                    case "RCPT":
                        string sAddress = sLine.Substring(sLine.IndexOf(':') + 1).Trim().Trim('<', '>');
                        string sMailbox = findMailbox(sAddress);
                        if (sMailbox == null)
                        {
                            w.WriteLine("550 No such user: " + sAddress);
                        }
                        else
                        {
                            recipients.Add(sMailbox);
                            w.WriteLine("250 OK");
                        }
                        break;
                    case "DATA":
                        if (recipients.Count == 0)
                        {
                            w.WriteLine("503 No valid recipients");
                            break;
                        }
                        w.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder sb = new StringBuilder();
                        while ((sLine = r.ReadLine()) != null && sLine != ".")
                        {
                            sb.Append(sLine.StartsWith(".") ? sLine.Substring(1) : sLine).Append("\r\n");
                        }
                        lock (m_mailboxes)
                        {
                            foreach (string sRcpt in recipients)
                                m_mailboxes[sRcpt].Add(sb.ToString());
                        }
                        recipients.Clear();
                        w.WriteLine("250 OK message accepted");
                        break;
                    case "QUIT":
                        w.WriteLine("221 Bye");
                        return;
                    default:
                        w.WriteLine("502 Command not implemented");
                        break;
                }
            }
        }

        private void servePop3(StreamReader r, StreamWriter w)
        {
            string sUser = null;
            List<string> messages = null;           // snapshot of the mailbox while logged in
            HashSet<int> deleted = new HashSet<int>();
            w.WriteLine("+OK POP3 stand-in ready");

            string sLine;
            while ((sLine = r.ReadLine()) != null)
            {
                string[] parts = sLine.Split(new[] { ' ' }, 2);
                string sCmd = parts[0].ToUpperInvariant();
                string sArg = parts.Length > 1 ? parts[1] : "";
                int iMsg;

                if (sCmd == "QUIT")
                {
                    if (messages != null)
                    {
                        lock (m_mailboxes)
                        {
                            foreach (int i in deleted)
                                m_mailboxes[sUser].Remove(messages[i - 1]);
                        }
                    }
                    w.WriteLine("+OK Bye");
                    return;
                }

                if (messages == null)
                {
                    if (sCmd == "USER")
                    {
                        sUser = sArg;
                        w.WriteLine("+OK");
                    }
                    else if (sCmd == "PASS" && sUser != null && checkPassword(sUser, sArg))
                    {
                        lock (m_mailboxes)
                        {
                            messages = new List<string>(m_mailboxes[sUser]);
                        }
                        w.WriteLine("+OK Logged in");
                    }
                    else
                    {
                        w.WriteLine("-ERR Invalid user name or password");
                    }
                    continue;
                }

                switch (sCmd)
                {
                    case "STAT":
                        int iSize = 0;
                        foreach (string m in messages) iSize += m.Length;
                        // Messages marked with DELE still count in this total and size here,
                        // whereas POP3 leaves messages marked as deleted out of the STAT answer.
                        w.WriteLine("+OK " + messages.Count + " " + iSize);
                        break;
                    case "RETR":
                        if (!int.TryParse(sArg, out iMsg) || iMsg < 1 || iMsg > messages.Count || deleted.Contains(iMsg))
                        {
                            w.WriteLine("-ERR No such message");
                            break;
                        }
                        w.WriteLine("+OK " + messages[iMsg - 1].Length + " octets");
                        string sMessage = messages[iMsg - 1];
                        if (sMessage.EndsWith("\r\n"))
                            sMessage = sMessage.Substring(0, sMessage.Length - 2);
                        foreach (string sMsgLine in sMessage.Split(new[] { "\r\n" }, StringSplitOptions.None))
                        {
                            w.Write(sMsgLine.StartsWith(".") ? "." + sMsgLine : sMsgLine);
                            w.Write("\r\n");
                        }
                        w.WriteLine(".");
                        break;
                    case "DELE":
                        if (!int.TryParse(sArg, out iMsg) || iMsg < 1 || iMsg > messages.Count)
                        {
                            w.WriteLine("-ERR No such message");
                            break;
                        }
                        deleted.Add(iMsg);
                        w.WriteLine("+OK Deleted");
                        break;
                    default:
                        w.WriteLine("-ERR Command not supported");
                        break;
                }
            }
        }

        private bool checkPassword(string sUser, string sPassword)
        {
            lock (m_mailboxes)
            {
                string sKnown;
                return m_passwords.TryGetValue(sUser, out sKnown) && sKnown == sPassword;
            }
        }
    }
}
