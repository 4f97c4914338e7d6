// Stand-in for the FTP server of FTP delivery: a small FTP server on this machine (127.0.0.1) for one account, serving the files of a local folder (log-in, folder changes and passive-mode listings).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.Ftp
{
    /// <summary>
    /// Answers USER/PASS, PWD, CWD, TYPE, PASV, NLST/LIST and QUIT; other commands get 502.
    /// </summary>
    public partial class FtpServerStandIn : IDisposable
    {
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string m_sRoot;
        private readonly string m_sUser;
        private readonly string m_sPassword;

        public FtpServerStandIn(string sRootFolder, string sUser, string sPassword)
        {
            m_sRoot = Path.GetFullPath(sRootFolder);
            m_sUser = sUser;
            m_sPassword = sPassword;
        }

        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        public void Start()
        {
            m_listener.Start();
            Thread t = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = m_listener.AcceptTcpClient(); }
                    catch { return; }   // stopped
                    ThreadPool.QueueUserWorkItem(_ => serve(client));
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        public void Dispose()
        {
            m_listener.Stop();
        }

        private void serve(TcpClient client)
        {
            using (client)
            using (StreamReader r = new StreamReader(client.GetStream(), Encoding.UTF8))
            using (StreamWriter w = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
            {
                try
                {
                    session(r, w);
                }
                catch (IOException) { }
            }
        }

        private void session(StreamReader r, StreamWriter w)
        {
            string sUser = null;
            bool bLoggedIn = false;
            string sCwd = "/";
            TcpListener passive = null;

            w.WriteLine("220 FTP stand-in ready");
            string sLine;
            while ((sLine = r.ReadLine()) != null)
            {
                string[] parts = sLine.Split(new[] { ' ' }, 2);
                string sCmd = parts[0].ToUpperInvariant();
                string sArg = parts.Length > 1 ? parts[1].Trim() : "";

                if (sCmd == "QUIT")
                {
                    w.WriteLine("221 Bye");
                    return;
                }
                if (sCmd == "USER")
                {
                    sUser = sArg;
                    w.WriteLine("331 Password required");
                    continue;
                }
                if (sCmd == "PASS")
                {
                    bLoggedIn = sUser == m_sUser && sArg == m_sPassword;
                    w.WriteLine(bLoggedIn ? "230 Logged in" : "530 Login incorrect");
                    continue;
                }
                if (!bLoggedIn)
                {
                    w.WriteLine("530 Not logged in");
                    continue;
                }

                switch (sCmd)
                {
                    case "PWD":
                        w.WriteLine("257 \"" + sCwd + "\"");
                        break;
                    case "CWD":
                        string sNew = combine(sCwd, sArg);
                        if (Directory.Exists(toLocal(sNew)))
                        {
                            sCwd = sNew;
                            w.WriteLine("250 OK");
                        }
                        else
                        {
                            w.WriteLine("550 No such folder");
                        }
                        break;
                    // Any type gets 200 and changes nothing, as only listings are sent; a real FTP
                    // server switches between ASCII and binary transfer here.
                    case "TYPE":
                        w.WriteLine("200 OK");
                        break;
                    case "PASV":
                        passive = new TcpListener(IPAddress.Loopback, 0);
                        passive.Start();
                        int iPort = ((IPEndPoint)passive.LocalEndpoint).Port;
                        w.WriteLine(string.Format("227 Entering Passive Mode (127,0,0,1,{0},{1})", iPort / 256, iPort % 256));
                        break;
                    case "NLST":
                    case "LIST":
                        string sFolder = toLocal(sArg == "" || sArg.StartsWith("-") ? sCwd : combine(sCwd, sArg));
                        if (passive == null || !Directory.Exists(sFolder))
                        {
                            w.WriteLine(passive == null ? "425 Use PASV first" : "550 No such folder");
                            break;
                        }
                        w.WriteLine("150 Opening data connection");
                        using (TcpClient data = passive.AcceptTcpClient())
                        using (StreamWriter dw = new StreamWriter(data.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n" })
                        {
                            // LIST sends bare names, as NLST does, where FTP servers usually add
                            // size, date and attributes for each entry.
                            foreach (string sEntry in Directory.GetFileSystemEntries(sFolder))
                                dw.WriteLine(Path.GetFileName(sEntry));
                        }
                        passive.Stop();
                        passive = null;
                        w.WriteLine("226 Transfer complete");
                        break;
                    // RETR, STOR and every other command not handled above get 502 here, so no
                    // file can be fetched or stored, unlike on a real FTP server.
                    default:
                        w.WriteLine("502 Command not implemented");
                        break;
                }
            }
        }

        private static string combine(string sCwd, string sPath)
        {
            return (sPath.StartsWith("/") ? sPath : sCwd.TrimEnd('/') + "/" + sPath).TrimEnd('/') + "/";
        }

        /// <summary>The local folder of an FTP path; nothing outside the root.</summary>
        private string toLocal(string sFtpPath)
        {
            string sLocal = Path.GetFullPath(Path.Combine(m_sRoot, sFtpPath.TrimStart('/')));
            return sLocal.StartsWith(m_sRoot) ? sLocal : m_sRoot;
        }
    }
}
