// Stand-in for the InTheHand.Net Bluetooth library (no Bluetooth adapter or package exists here).
// The meters "in range" are named by the environment variable BLUETOOTH_STANDIN as
// "name=host:port;name=host:port", and the serial link to each is carried over TCP.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace InTheHand.Net
{
    /// <summary>
    /// A device address: 48 bits, shown as twelve hex digits.
    /// </summary>
    public class BluetoothAddress
    {
        readonly long address;

        public BluetoothAddress(long address)
        {
            this.address = address & 0xFFFFFFFFFFFFL;
        }

        public override string ToString()
        {
            return address.ToString("X12");
        }

        public override bool Equals(object obj)
        {
            BluetoothAddress other = obj as BluetoothAddress;
            return other != null && other.address == address;
        }

        public override int GetHashCode()
        {
            return address.GetHashCode();
        }
    }

    /// <summary>
    /// The stand-in's own bookkeeping: the meters named by BLUETOOTH_STANDIN and what this process
    /// remembers of them (paired, last used).
    /// </summary>
    internal static class StandIn
    {
        internal class Meter
        {
            public string Name;
            public string Host;
            public int Port;
            public BluetoothAddress Address;
            public DateTime LastUsed = DateTime.MinValue;
            public bool Remembered;
            public bool Authenticated;
        }

        static readonly Dictionary<string, Meter> known = new Dictionary<string, Meter>();

        /// <summary>
        /// The meters the setting names now; those seen before keep what is remembered of them.
        /// </summary>
        internal static List<Meter> Named()
        {
            List<Meter> meters = new List<Meter>();
            string setting = Environment.GetEnvironmentVariable("BLUETOOTH_STANDIN") ?? "";
            lock (known)
            {
                foreach (string entry in setting.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = entry.IndexOf('=');
                    int colon = entry.LastIndexOf(':');
                    int port;
                    if (eq < 1 || colon < eq || !int.TryParse(entry.Substring(colon + 1), out port))
                        continue;
                    string name = entry.Substring(0, eq).Trim();
                    Meter m;
                    if (!known.TryGetValue(name, out m))
                    {
                        m = new Meter { Name = name, Address = new BluetoothAddress(AddressOf(name)) };
                        known[name] = m;
                    }
                    m.Host = entry.Substring(eq + 1, colon - eq - 1).Trim();
                    m.Port = port;
                    meters.Add(m);
                }
            }
            return meters;
        }

        internal static Meter Find(BluetoothAddress address)
        {
            return Named().Find(m => m.Address.Equals(address));
        }

        /// <summary>
        /// True when the meter's port accepts a connection now.
        /// </summary>
        internal static bool InRange(Meter m)
        {
            try
            {
                using (TcpClient probe = new TcpClient())
                {
                    IAsyncResult ar = probe.BeginConnect(m.Host, m.Port, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(1000))
                        return false;
                    probe.EndConnect(ar);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A stable address of its own for each name (FNV-1a over the name, 48 bits).
        /// </summary>
        static long AddressOf(string name)
        {
            ulong h = 14695981039346656037UL;
            foreach (char c in name)
            {
                h ^= c;
                h *= 1099511628211UL;
            }
            return (long)(h & 0xFFFFFFFFFFFFUL);
        }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothService
    {
        /// <summary>
        /// The serial-port profile's service class.
        /// </summary>
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }

    public static class BluetoothSecurity
    {
        /// <summary>
        /// Pairs with a meter in range; any non-empty PIN is accepted.
        /// </summary>
        public static bool PairRequest(BluetoothAddress device, string pin)
        {
            StandIn.Meter m = StandIn.Find(device);
            if (m == null || string.IsNullOrEmpty(pin) || !StandIn.InRange(m))
                return false;
            m.Authenticated = true;
            m.Remembered = true;
            return true;
        }
    }
}
