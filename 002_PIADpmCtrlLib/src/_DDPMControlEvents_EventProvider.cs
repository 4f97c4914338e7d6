/*
 * Connects .NET delegates to the events of a COM object by way of a connection point, with one
 * sink object for each handler that is subscribed. The constructor only keeps the container. The
 * first add_ call for any event runs Init, which looks up a single connection point by a fixed
 * interface id and creates the shared sink list. Each add_ method builds a new sink, advises it on
 * that connection point, stores the returned cookie and the handler in it, and appends it to the
 * list. Each remove_ method unadvises the first sink whose field for that event equals the
 * handler, and it releases the connection point once the last sink of any kind is gone. Every add_
 * and remove_ method locks on the instance, so Init, the list and the connection point are never
 * changed by two of them at once.
 */
namespace PIA.DpmCtrlLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _DDPMControlEvents_EventProvider : _DDPMControlEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The cast throws InvalidCastException when the container does not implement
        /// IConnectionPointContainer. No COM lookup happens here: the connection point is found
        /// lazily by Init, on the first add_ call.
        /// </summary>
        public _DDPMControlEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Called only from the add_ methods, inside their lock, and only while m_ConnectionPoint
        /// is null. That covers the first subscription and the first subscription after a full
        /// teardown by a remove_ method.
        /// </summary>
        private void Init()
        {
            // Kept in a local so that the field is written only after the lookup has returned.
            IConnectionPoint tempConnectionPoint = null;
            // These bytes form the interface id of the outgoing event interface. Every event kind
            // in this class uses this one id, so sinks for all events share one connection point.
            Guid tmpEventGuid = new Guid(new byte[] { 0x3B, 0x81, 120, 0x77, 0x4F, 0x84, 0x9E, 0x4F, 160, 3, 14, 190, 0x55, 0x4A, 0x5B, 0xAC });
            // The ComTypes declaration returns void, so a failing HRESULT from the container, such
            // as an id it does not support, surfaces as an exception rather than a null result.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventGuid, out tempConnectionPoint);
            // If the lookup threw, this line is skipped and m_ConnectionPoint stays null, so the
            // next add_ call tries Init again.
            m_ConnectionPoint = tempConnectionPoint;
            // A fresh list replaces whatever was there. After a teardown the list is already null,
            // and before the first add_ it has never been created.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes a handler for DPMEventDeviceConnected. Every other add_ method in this class
        /// repeats these steps and differs only in which delegate field of the sink it sets.
        /// </summary>
        public void add_DPMEventDeviceConnected(_DDPMControlEvents_DPMEventDeviceConnectedEventHandler handler)
        {
            // All add_ and remove_ methods lock on this same object, so a subscription cannot
            // interleave with a removal that is releasing the connection point.
            lock (this)
            {
                // The null test triggers lazy setup on the first subscription, and again after the
                // last handler of any event was removed.
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                // Every call creates its own sink, even for a handler already added. Adding the
                // same handler twice therefore makes two sinks and two COM advisories, and the
                // event is delivered to it twice.
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                // Advise runs before anything is recorded. If it throws, the sink is never added
                // to the list, and the provider state is as it was, apart from a connection point
                // that Init may have just created.
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                // The cookie is the only key that Unadvise accepts, so it has to be kept with the
                // sink for the matching remove_ call.
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only this event's delegate field is set, and the sink's other event fields stay
                // null. The remove_ methods rely on this to tell which event a sink belongs to.
                tmpSinkHelper.m_DPMEventDeviceConnectedDelegate = handler;
                // The list holds sinks for all event kinds together, in the order they were added.
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Unsubscribes a DPMEventDeviceConnected handler. A handler that was never added, or a
        /// call made before any add_, leaves everything unchanged.
        /// </summary>
        public void remove_DPMEventDeviceConnected(_DDPMControlEvents_DPMEventDeviceConnectedEventHandler handler)
        {
            lock (this)
            {
                // The list is null before the first add_ and after the last sink was removed, so
                // there is nothing to unadvise.
                if( null == m_aEventSinkHelpers )
                    return;
	
                // len counts the sinks of every event kind, not just this one, and it is taken
                // before any removal.
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    // The loop scans from the front, so the earliest matching subscription is the
                    // one that gets removed.
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    // The null check skips sinks that were created for other events. Delegate
                    // Equals compares the target and the method, so a new delegate built from the
                    // same method on the same object matches the stored one.
                    if (null != tmpSinkHelper.m_DPMEventDeviceConnectedDelegate &&
                        tmpSinkHelper.m_DPMEventDeviceConnectedDelegate.Equals(handler))
                    {
                        // Removal by index does not disturb the loop, because the break below ends
                        // it straight away. The sink leaves the list before Unadvise runs.
                        m_aEventSinkHelpers.RemoveAt(i);
                        // This stops COM callbacks to this sink, using the cookie that Advise
                        // returned in the add_ method.
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // len is the count before the removal, so this fires when the removed sink
                        // was the only one left. For example, with 2 sinks, removing one gives len
                        // = 2 and the connection point stays; removing the other gives len = 1 and
                        // it is released.
                        if (len <= 1)
                        {
                            // This drops this wrapper's reference to the COM connection point. A
                            // later add_ goes through Init and gets a fresh one.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // The list is nulled as well, so remove_ calls now return early until
                            // the next add_ rebuilds it.
                            m_aEventSinkHelpers = null;
                        }
                        // Only one sink is removed per call. A handler added twice needs two
                        // remove_ calls.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a DPMEventDeviceDisconnected handler with its own sink and cookie. The shared
        /// connection point is set up on demand, as in the other add_ methods.
        /// </summary>
        public void add_DPMEventDeviceDisconnected(_DDPMControlEvents_DPMEventDeviceDisconnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                // If Advise fails, the sink is discarded and the list does not change.
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the disconnected delegate is set, so sinks for other events never match in
                // remove_DPMEventDeviceDisconnected.
                tmpSinkHelper.m_DPMEventDeviceDisconnectedDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes the first sink that holds this DPMEventDeviceDisconnected handler, and tears
        /// down the connection point if it was the last sink.
        /// </summary>
        public void remove_DPMEventDeviceDisconnected(_DDPMControlEvents_DPMEventDeviceDisconnectedEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                // The loop visits sinks of all kinds. Those with a null disconnected delegate are
                // skipped by the test below.
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventDeviceDisconnectedDelegate &&
                        tmpSinkHelper.m_DPMEventDeviceDisconnectedDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // This compares against the total sink count of all events. While any
                        // other event still has a handler, the connection point is kept.
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a DPMEventProgress handler. Each call costs one Advise on the shared
        /// connection point.
        /// </summary>
        public void add_DPMEventProgress(_DDPMControlEvents_DPMEventProgressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                // The cookie is stored before the sink is added to the list, so every sink in the
                // list already has a valid cookie.
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_DPMEventProgressDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes one DPMEventProgress subscription. When there is no match, the list and the
        /// connection point are left untouched.
        /// </summary>
        public void remove_DPMEventProgress(_DDPMControlEvents_DPMEventProgressEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    // A null handler never matches, because a sink whose progress field is null
                    // fails the first test.
                    if (null != tmpSinkHelper.m_DPMEventProgressDelegate &&
                        tmpSinkHelper.m_DPMEventProgressDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a DPMEventButton handler through a new sink of its own.
        /// </summary>
        public void add_DPMEventButton(_DDPMControlEvents_DPMEventButtonEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                // Each Advise returns a separate cookie, even when one connection point serves
                // many sinks.
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_DPMEventButtonDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes the first sink holding this DPMEventButton handler.
        /// </summary>
        public void remove_DPMEventButton(_DDPMControlEvents_DPMEventButtonEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventButtonDelegate &&
                        tmpSinkHelper.m_DPMEventButtonDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Unadvise runs after RemoveAt. If it throws, the sink is already out of
                        // the list, and the exception leaves this method because there is no
                        // handler for it.
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a DPMEventError handler. Setup, Advise and recording follow the same order as
        /// the other add_ methods.
        /// </summary>
        public void add_DPMEventError(_DDPMControlEvents_DPMEventErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // The error delegate is the only field set on this sink.
                tmpSinkHelper.m_DPMEventErrorDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes one DPMEventError subscription by delegate equality.
        /// </summary>
        public void remove_DPMEventError(_DDPMControlEvents_DPMEventErrorEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventErrorDelegate &&
                        tmpSinkHelper.m_DPMEventErrorDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // As an example, with one button sink and one error sink, removing the
                        // error handler sees len = 2, so the connection point survives for the
                        // button sink.
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a DPMEventDeviceReady handler.
        /// </summary>
        public void add_DPMEventDeviceReady(_DDPMControlEvents_DPMEventDeviceReadyEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                // The cookie is kept for the Unadvise in remove_DPMEventDeviceReady.
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_DPMEventDeviceReadyDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes the first sink holding this DPMEventDeviceReady handler.
        /// </summary>
        public void remove_DPMEventDeviceReady(_DDPMControlEvents_DPMEventDeviceReadyEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventDeviceReadyDelegate &&
                        tmpSinkHelper.m_DPMEventDeviceReadyDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // After this, the next add_ for any event runs Init, which creates
                            // both a new list and a new connection point.
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a DPMEventBarcodeScanned handler.
        /// </summary>
        public void add_DPMEventBarcodeScanned(_DDPMControlEvents_DPMEventBarcodeScannedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the barcode field is set, which keeps it apart from the string-barcode
                // event that follows.
                tmpSinkHelper.m_DPMEventBarcodeScannedDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes one DPMEventBarcodeScanned subscription.
        /// </summary>
        public void remove_DPMEventBarcodeScanned(_DDPMControlEvents_DPMEventBarcodeScannedEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    // Sinks that were registered for DPMEventBarcodeStringScanned have this field
                    // null, so they are skipped here.
                    if (null != tmpSinkHelper.m_DPMEventBarcodeScannedDelegate &&
                        tmpSinkHelper.m_DPMEventBarcodeScannedDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a DPMEventBarcodeStringScanned handler.
        /// </summary>
        public void add_DPMEventBarcodeStringScanned(_DDPMControlEvents_DPMEventBarcodeStringScannedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Sets only the string-barcode delegate on this sink.
                tmpSinkHelper.m_DPMEventBarcodeStringScannedDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes one DPMEventBarcodeStringScanned subscription and releases the connection point
        /// when no sinks remain.
        /// </summary>
        public void remove_DPMEventBarcodeStringScanned(_DDPMControlEvents_DPMEventBarcodeStringScannedEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventBarcodeStringScannedDelegate &&
                        tmpSinkHelper.m_DPMEventBarcodeStringScannedDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a handler for the completion of a file-list request.
        /// </summary>
        public void add_DPMEventFileOperationGetFileListCompleted(_DDPMControlEvents_DPMEventFileOperationGetFileListCompletedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the file-list-completed field is filled in.
                tmpSinkHelper.m_DPMEventFileOperationGetFileListCompletedDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes the first sink holding this file-list-completed handler.
        /// </summary>
        public void remove_DPMEventFileOperationGetFileListCompleted(_DDPMControlEvents_DPMEventFileOperationGetFileListCompletedEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    // Skips sinks that belong to other events, including the file-list error event
                    // below.
                    if (null != tmpSinkHelper.m_DPMEventFileOperationGetFileListCompletedDelegate &&
                        tmpSinkHelper.m_DPMEventFileOperationGetFileListCompletedDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a handler for file-list errors.
        /// </summary>
        public void add_DPMEventFileOperationGetFileListError(_DDPMControlEvents_DPMEventFileOperationGetFileListErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the file-list-error field is filled in.
                tmpSinkHelper.m_DPMEventFileOperationGetFileListErrorDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes the first sink holding this file-list-error handler.
        /// </summary>
        public void remove_DPMEventFileOperationGetFileListError(_DDPMControlEvents_DPMEventFileOperationGetFileListErrorEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventFileOperationGetFileListErrorDelegate &&
                        tmpSinkHelper.m_DPMEventFileOperationGetFileListErrorDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // The release happens only when this removal empties the list of sinks for
                        // every event kind.
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a handler for copy progress events.
        /// </summary>
        public void add_DPMEventFileOperationCopyProgress(_DDPMControlEvents_DPMEventFileOperationCopyProgressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the copy-progress field is filled in.
                tmpSinkHelper.m_DPMEventFileOperationCopyProgressDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes one copy-progress subscription.
        /// </summary>
        public void remove_DPMEventFileOperationCopyProgress(_DDPMControlEvents_DPMEventFileOperationCopyProgressEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    // The handler is matched by delegate equality, not by reference identity.
                    if (null != tmpSinkHelper.m_DPMEventFileOperationCopyProgressDelegate &&
                        tmpSinkHelper.m_DPMEventFileOperationCopyProgressDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a handler for copy completion events.
        /// </summary>
        public void add_DPMEventFileOperationCopyCompleted(_DDPMControlEvents_DPMEventFileOperationCopyCompletedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the copy-completed field is filled in.
                tmpSinkHelper.m_DPMEventFileOperationCopyCompletedDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes one copy-completed subscription.
        /// </summary>
        public void remove_DPMEventFileOperationCopyCompleted(_DDPMControlEvents_DPMEventFileOperationCopyCompletedEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventFileOperationCopyCompletedDelegate &&
                        tmpSinkHelper.m_DPMEventFileOperationCopyCompletedDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a handler for copy error events.
        /// </summary>
        public void add_DPMEventFileOperationCopyError(_DDPMControlEvents_DPMEventFileOperationCopyErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the copy-error field is filled in.
                tmpSinkHelper.m_DPMEventFileOperationCopyErrorDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes one copy-error subscription.
        /// </summary>
        public void remove_DPMEventFileOperationCopyError(_DDPMControlEvents_DPMEventFileOperationCopyErrorEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventFileOperationCopyErrorDelegate &&
                        tmpSinkHelper.m_DPMEventFileOperationCopyErrorDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a handler for delete progress events.
        /// </summary>
        public void add_DPMEventFileOperationDeleteProgress(_DDPMControlEvents_DPMEventFileOperationDeleteProgressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the delete-progress field is filled in.
                tmpSinkHelper.m_DPMEventFileOperationDeleteProgressDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes one delete-progress subscription.
        /// </summary>
        public void remove_DPMEventFileOperationDeleteProgress(_DDPMControlEvents_DPMEventFileOperationDeleteProgressEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventFileOperationDeleteProgressDelegate &&
                        tmpSinkHelper.m_DPMEventFileOperationDeleteProgressDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a handler for delete completion events.
        /// </summary>
        public void add_DPMEventFileOperationDeleteCompleted(_DDPMControlEvents_DPMEventFileOperationDeleteCompletedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the delete-completed field is filled in.
                tmpSinkHelper.m_DPMEventFileOperationDeleteCompletedDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes one delete-completed subscription.
        /// </summary>
        public void remove_DPMEventFileOperationDeleteCompleted(_DDPMControlEvents_DPMEventFileOperationDeleteCompletedEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventFileOperationDeleteCompletedDelegate &&
                        tmpSinkHelper.m_DPMEventFileOperationDeleteCompletedDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a handler for delete error events. Like every add_ method here, it makes its
        /// own sink and Advise.
        /// </summary>
        public void add_DPMEventFileOperationDeleteError(_DDPMControlEvents_DPMEventFileOperationDeleteErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

#pragma warning disable 612
                _DDPMControlEvents_SinkHelper tmpSinkHelper = new _DDPMControlEvents_SinkHelper( );
                int tmpCookie = 0;
                m_ConnectionPoint.Advise( tmpSinkHelper, out tmpCookie );
#pragma warning restore 612
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the delete-error field is filled in.
                tmpSinkHelper.m_DPMEventFileOperationDeleteErrorDelegate = handler;
                m_aEventSinkHelpers.Add( tmpSinkHelper );
            }
        }

        /// <summary>
        /// Removes one delete-error subscription.
        /// </summary>
        public void remove_DPMEventFileOperationDeleteError(_DDPMControlEvents_DPMEventFileOperationDeleteErrorEventHandler handler)
        {
            lock (this)
            {
                if( null == m_aEventSinkHelpers )
                    return;
	
                int len = m_aEventSinkHelpers.Count;
                for(int i = 0; i < len; i++)
                {
                    _DDPMControlEvents_SinkHelper tmpSinkHelper = 
                        (_DDPMControlEvents_SinkHelper) m_aEventSinkHelpers[i];

                    if (null != tmpSinkHelper.m_DPMEventFileOperationDeleteErrorDelegate &&
                        tmpSinkHelper.m_DPMEventFileOperationDeleteErrorDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (len <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // Both fields end up null together here, which is the same state as
                            // before the first add_ call.
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }



        /// <summary>
        /// Releases the sinks and the connection point, then SuppressFinalize so the garbage
        /// collector does not release them a second time.
        /// </summary>
        public void Dispose()
        {
            // Dispose takes no lock on this instance itself, unlike the add_ and remove_ methods.
            ReleaseConnectionPoint();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Set once by the constructor and used only by Init, to look up the connection point again
        /// after each teardown.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds sinks of all event kinds together. It is null before the first add_ and after the
        /// last remove_.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// One connection point is shared by every sink. It is null until Init runs, and set back
        /// to null when the last sink is removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    }
}
