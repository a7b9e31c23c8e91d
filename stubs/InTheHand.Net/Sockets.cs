// Stand-in for the InTheHand.Net Bluetooth library: the client and device records, with the
// RFCOMM link carried over TCP to the port that BLUETOOTH_STANDIN names for the meter.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        public string DeviceName { get; internal set; }
        public BluetoothAddress DeviceAddress { get; internal set; }
        public DateTime LastSeen { get; internal set; }
        public DateTime LastUsed { get; internal set; }
        public bool Remembered { get; internal set; }
        public bool Authenticated { get; internal set; }
    }

    public class BluetoothClient
    {
        TcpClient tcp;

        /// <summary>
        /// This stub never reads this value, unlike the library, where it makes the connection
        /// require authentication.
        /// </summary>
        public bool Authenticate { get; set; }

        public BluetoothDeviceInfo[] DiscoverDevicesInRange()
        {
            List<BluetoothDeviceInfo> found = new List<BluetoothDeviceInfo>();
            foreach (StandIn.Meter m in StandIn.Named())
            {
                if (!StandIn.InRange(m))
                    continue;
                found.Add(new BluetoothDeviceInfo
                {
                    DeviceName = m.Name,
                    DeviceAddress = m.Address,
                    LastSeen = DateTime.Now,
                    LastUsed = m.LastUsed,
                    Remembered = m.Remembered,
                    Authenticated = m.Authenticated
                });
            }
            return found.ToArray();
        }

        /// <summary>
        /// Opens the link; throws a SocketException as a failed connect does.
        /// </summary>
        public void Connect(BluetoothAddress address, Guid service)
        {
            // This stub ignores the service argument and connects to the TCP port named for the
            // meter, unlike the library, which uses it to find that service on the device.
            StandIn.Meter m = StandIn.Find(address);
            if (m == null)
                throw new SocketException((int)SocketError.HostNotFound);
            TcpClient client = new TcpClient();
            client.Connect(m.Host, m.Port);
            tcp = client;
            m.LastUsed = DateTime.Now;
            m.Remembered = true;
        }

        public NetworkStream GetStream()
        {
            return Link.GetStream();
        }

        public Socket Client
        {
            get { return Link.Client; }
        }

        public int Available
        {
            get { return Link.Available; }
        }

        public void Close()
        {
            if (tcp != null)
                tcp.Close();
        }

        TcpClient Link
        {
            get
            {
                if (tcp == null)
                    throw new InvalidOperationException("Not connected.");
                return tcp;
            }
        }
    }
}
