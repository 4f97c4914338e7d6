// Stand-in for Windows dial-up networking (RAS, rasapi32.dll): no modem here, so dialling an entry name opens a connection at once and hanging up closes it.
using System;
using System.Collections.Generic;

namespace Stubs.DialUp
{
    /// <summary>A dial-up connection of a phone-book entry.</summary>
    public partial class RasConnection
    {
        private static readonly List<RasConnection> s_active = new List<RasConnection>();

        private RasConnection(string sEntryName)
        {
            EntryName = sEntryName;
        }

        public string EntryName { get; private set; }

        /// <summary>The connections open at the moment.</summary>
        public static RasConnection[] GetActiveConnections()
        {
            lock (s_active) return s_active.ToArray();
        }

        /// <summary>Dials the phone-book entry; fails for an empty entry name (ERROR_CANNOT_FIND_PHONEBOOK_ENTRY).</summary>
        public static RasConnection Dial(string sEntryName)
        {
            if (string.IsNullOrEmpty(sEntryName))
                throw new InvalidOperationException("The phone-book entry cannot be found (RAS error 623).");

            RasConnection conn = new RasConnection(sEntryName);
            lock (s_active) s_active.Add(conn);
            return conn;
        }

        public void HangUp()
        {
            lock (s_active) s_active.Remove(this);
        }
    }
}
