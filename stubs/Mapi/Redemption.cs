// Stand-in for the Redemption MAPI library (a COM library over Outlook's MAPI): this machine has no MAPI mail system, so a session can be made but its logon fails as Redemption's does without a mail profile.
using System.Runtime.InteropServices;

namespace Redemption
{
    /// <summary>Loads the Redemption library from the given locations and makes sessions.</summary>
    public static partial class RedemptionLoader
    {
        public static string DllLocation32Bit { get; set; }

        public static string DllLocation64Bit { get; set; }

        public static RDOSession new_RDOSession()
        {
            return new RDOSession();
        }
    }

    /// <summary>A MAPI session.</summary>
    public partial class RDOSession
    {
        /// <summary>MAPI_E_NOT_INITIALIZED: no MAPI subsystem / mail profile.</summary>
        private const int MAPI_E_NOT_INITIALIZED = unchecked((int)0x80040605);

        public bool LoggedOn { get; private set; }

        public void Logon()
        {
            throw new COMException("MAPI is not installed on this computer: no mail profile can be opened.", MAPI_E_NOT_INITIALIZED);
        }

        public void Logoff()
        {
            LoggedOn = false;
        }
    }
}
