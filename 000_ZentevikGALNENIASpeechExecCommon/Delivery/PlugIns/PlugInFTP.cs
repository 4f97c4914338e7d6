/*
 * Builds the ftp address of the configured folder and the login from the profile settings; Test
 * then lists that folder to show whether the server answers and takes the login. ApplySettings
 * must run before Test, since Test reads both fields it fills.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;

namespace Zentevik.GALNENIA.SpeechExec.Delivery.PlugIns
{
    /// <summary>
    /// Transfer through a folder on an FTP server. Settings:
    /// &lt;FTP&gt;&lt;Server/&gt;&lt;Port/&gt;&lt;UserName/&gt;&lt;Password/&gt;&lt;Folder/&gt;&lt;/FTP&gt; (port 21 when left out).
    /// </summary>
    internal sealed class PlugInFTP : DeliveryPlugInBase
    {
        private Uri m_folderUri;
        private NetworkCredential m_credential;

        internal override void ApplySettings(XmlElement settings)
        {
            // Server and UserName are required and throw ExDeliverySettingsInvalid when missing or
            // blank, and the port falls back to 21. The folder loses its outer slashes and gets
            // one trailing slash, so "/in/dict/" and "in/dict" both become "in/dict/", and a
            // missing folder becomes "/".
            UriBuilder ub = new UriBuilder("ftp", readSetting(settings, "Server"), readPort(settings, "Port", 21),
                readOptionalSetting(settings, "Folder").Trim('/') + "/");
            m_folderUri = ub.Uri;
            m_credential = new NetworkCredential(readSetting(settings, "UserName"), readOptionalSetting(settings, "Password"));
        }

        /// <summary>Logs in and lists the folder.</summary>
        internal override bool Test(out string sDescription, out string sFullDescription)
        {
            try
            {
                // Only a WebException is turned into a false result with its message; any other
                // exception leaves Test. The 30000 ms timeout applies to the request.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(m_folderUri);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Credentials = m_credential;
                request.Timeout = 30000;

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                using (StreamReader r = new StreamReader(response.GetResponseStream()))
                {
                    // The listing is read to its end only to let the transfer finish; its text is
                    // dropped.
                    r.ReadToEnd();
                    sDescription = "OK";
                    sFullDescription = string.Format("Listed {0} as {1}: {2}", m_folderUri, m_credential.UserName, response.StatusDescription);
                }
                return true;
            }
            catch (WebException ex)
            {
                sDescription = ex.Message;
                sFullDescription = string.Format("{0}: {1}", m_folderUri, ex.Message);
                return false;
            }
        }
    }
}
