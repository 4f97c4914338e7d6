using Redemption;

namespace Zentevik.GALNENIA.SpeechExec.Delivery.Mapi
{
    /// <summary>
    /// Holds the logged-on MAPI session made by RedemptionFactory.InitializeFor32BitExecution.
    /// </summary>
    public partial class Redemption32Controller
    {
        private readonly RDOSession m_session;

        internal Redemption32Controller(RDOSession session)
        {
            m_session = session;
        }

        public void LogOff()
        {
            if (m_session.LoggedOn)
                m_session.Logoff();
        }
    }
}
