/*
 * Tears down the provider's connection-point subscriptions: the finalizer unadvises each
 * registered sink by its cookie and releases the COM connection point.
 */
namespace PIA.DpmCtrlLib
{
    using System.Runtime.InteropServices;

    internal sealed partial class _DDPMControlEvents_EventProvider
    {
        ~_DDPMControlEvents_EventProvider()
        {
            ReleaseConnectionPoint();
        }

        /// <summary>
        /// Unadvises every sink still registered and releases the connection point.
        /// </summary>
        private void ReleaseConnectionPoint()
        {
            lock (this)
            {
                // A null point means teardown already ran, so repeated calls do nothing.
                if (m_ConnectionPoint == null)
                    return;
                foreach (_DDPMControlEvents_SinkHelper tmpSinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                if (Marshal.IsComObject(m_ConnectionPoint))
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                // Both fields are cleared under the lock, so a later call returns at the null
                // check.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
