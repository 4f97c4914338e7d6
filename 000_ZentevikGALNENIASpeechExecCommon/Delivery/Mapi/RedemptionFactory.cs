using System;
using System.IO;
using Redemption;

namespace Zentevik.GALNENIA.SpeechExec.Delivery.Mapi
{
    /// <summary>
    /// Sets up the Redemption MAPI library, which lies beside the program in a 32-bit and a 64-bit build.
    /// </summary>
    public static partial class RedemptionFactory
    {
        public static void Initialize()
        {
            string sDir = AppDomain.CurrentDomain.BaseDirectory;
            RedemptionLoader.DllLocation32Bit = Path.Combine(sDir, "Redemption.dll");
            RedemptionLoader.DllLocation64Bit = Path.Combine(sDir, "Redemption64.dll");
        }

        /// <summary>
        /// Opens the MAPI session of the 32-bit mail systems; throws when MAPI cannot log on.
        /// </summary>
        public static Redemption32Controller InitializeFor32BitExecution()
        {
            RDOSession session = RedemptionLoader.new_RDOSession();
            session.Logon();
            return new Redemption32Controller(session);
        }
    }
}
