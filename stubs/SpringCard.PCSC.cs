// Stand-in for SpringCard.PCSC, the PC/SC reader list and monitor, which no registry serves.
// It watches the simulated readers of SimulatedReaders (the folder readers/ beside the program)
// instead of the PC/SC service. Only the members that src/ calls are here.
using System;
using System.Collections.Generic;
using System.Threading;
using Stubs;

namespace SpringCard.PCSC
{
    public static class SCARD
    {
        public const uint SCOPE_USER = 0;
        public const uint SCOPE_SYSTEM = 2;

        public const uint STATE_IGNORE = 0x0001;
        public const uint STATE_UNKNOWN = 0x0004;
        public const uint STATE_UNAVAILABLE = 0x0008;
        public const uint STATE_EMPTY = 0x0010;
        public const uint STATE_PRESENT = 0x0020;
        public const uint STATE_EXCLUSIVE = 0x0080;
        public const uint STATE_INUSE = 0x0100;
        public const uint STATE_MUTE = 0x0200;
        public const uint STATE_UNPOWERED = 0x0400;

        // The PC/SC reader state bits, lowest first.
        private static readonly string[] StateNames = { "IGNORE", "CHANGED", "UNKNOWN", "UNAVAILABLE", "EMPTY", "PRESENT", "ATRMATCH", "EXCLUSIVE", "INUSE", "MUTE", "UNPOWERED" };

        /// <summary>
        /// The names of the set state bits, lowest first, joined by ",", e.g. 0x9 gives
        /// "IGNORE,UNAVAILABLE".
        /// </summary>
        public static string ReaderStatusToString(uint state)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < StateNames.Length; i++)
            {
                if ((state & (1u << i)) != 0)
                    names.Add(StateNames[i]);
            }
            return string.Join(",", names);
        }
    }

    /// <summary>
    /// A card's ATR.
    /// </summary>
    public class CardBuffer
    {
        private readonly byte[] bytes;

        public CardBuffer(string hex)
        {
            hex = hex.Replace(" ", "").Replace(":", "");
            bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
        }

        public string AsString(string separator)
        {
            return BitConverter.ToString(bytes).Replace("-", separator);
        }
    }

    public delegate void ReaderListChangedCallback(string ReaderName, uint ReaderState, CardBuffer CardAtr);

    public class SCardReaderList
    {
        /// <summary>
        /// One per StartMonitor; StopMonitor only marks it, so that neither waits on the other.
        /// </summary>
        private class Monitor
        {
            public volatile bool Stopped;
        }

        private Monitor monitor;

        /// <summary>
        /// There is one simulated device, whatever the scope and group.
        /// </summary>
        public SCardReaderList(uint scope, string group)
        {
        }

        public string[] Readers
        {
            get { return SimulatedReaders.Names(); }
        }

        public void StartMonitor(ReaderListChangedCallback callback)
        {
            StopMonitor();
            Monitor m = new Monitor();
            monitor = m;
            Thread thread = new Thread(() => Watch(m, callback));
            thread.IsBackground = true;
            thread.Start();
        }

        public void StopMonitor()
        {
            if (monitor != null)
                monitor.Stopped = true;
            monitor = null;
        }

        /// <summary>
        /// Reports the list (reader name null) and each reader's state, then polls the folder and
        /// reports each change: PRESENT or EMPTY, and IGNORE|UNAVAILABLE for a reader that is
        /// gone, followed by a list change.
        /// </summary>
        private static void Watch(Monitor m, ReaderListChangedCallback callback)
        {
            Dictionary<string, bool> present = null;
            while (!m.Stopped)
            {
                string[] readers = SimulatedReaders.Names() ?? new string[0];
                bool listChanged = present == null;
                Dictionary<string, bool> last = present ?? new Dictionary<string, bool>();
                present = new Dictionary<string, bool>();
                foreach (string reader in last.Keys)
                {
                    if (Array.IndexOf(readers, reader) < 0)
                    {
                        listChanged = true;
                        Report(m, callback, reader, SCARD.STATE_IGNORE | SCARD.STATE_UNAVAILABLE, null);
                    }
                }
                foreach (string reader in readers)
                    listChanged |= !last.ContainsKey(reader);
                if (listChanged)
                    Report(m, callback, null, 0, null);
                foreach (string reader in readers)
                {
                    string[] card = SimulatedReaders.Card(reader);
                    present[reader] = card != null;
                    bool known;
                    if (last.TryGetValue(reader, out known) && known == present[reader])
                        continue;
                    if (card == null)
                        Report(m, callback, reader, SCARD.STATE_EMPTY, null);
                    else
                        Report(m, callback, reader, SCARD.STATE_PRESENT, card.Length > 3 && card[3].Trim() != "" ? new CardBuffer(card[3]) : null);
                }
                Thread.Sleep(250);
            }
        }

        private static void Report(Monitor m, ReaderListChangedCallback callback, string reader, uint state, CardBuffer atr)
        {
            if (!m.Stopped)
                callback(reader, state, atr);
        }
    }
}
