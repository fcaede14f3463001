// Stand-in for Facepunch.Steamworks/Steam, not the real library. P2P packets travel as plain
// UDP datagrams over loopback (127.0.0.1 only), so it works between processes on one machine.
//
// Port of a Steam ID:  40000 + (id % 20000)   (so ports 40000..59999).
// Each process binds its own port lazily, on first use, non-blocking.
// Datagram layout (little-endian):
//   bytes 0..3   magic 'S','S','P','1'
//   bytes 4..11  sender's Steam ID (ulong)
//   bytes 12..15 channel (int)
//   bytes 16..   payload
// Every send mode goes out as one plain datagram; nothing is retried or ordered.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace Steamworks
{
    public static class SteamNetworking
    {
        /// <summary>First port of the range; a Steam ID's port is BasePort + id % PortRange.</summary>
        internal const int BasePort = 40000;

        /// <summary>Number of ports in the range.</summary>
        internal const int PortRange = 20000;

        private const int HeaderSize = 16;
        private const int MaxDatagram = 65507;
        private const int MaxQueuedPerChannel = 4096;
        private static readonly byte[] Magic = { (byte)'S', (byte)'S', (byte)'P', (byte)'1' };

        private static readonly object Sync = new object();
        private static readonly Dictionary<int, Queue<Packet>> Queues = new Dictionary<int, Queue<Packet>>();
        private static readonly HashSet<ulong> Accepted = new HashSet<ulong>();
        private static readonly HashSet<ulong> Requested = new HashSet<ulong>();
        private static readonly byte[] ReceiveBuffer = new byte[65536];
        private static Socket receiveSocket;
        private static Socket sendSocket;

        /// <summary>Raised once for the first packet from a sender with no accepted session.</summary>
        public static event Action<SteamId> OnP2PSessionRequest;

#pragma warning disable 67
        /// <summary>Declared for callers; never raised by this stand-in.</summary>
        public static event Action<SteamId, P2PSessionError> OnP2PConnectionFailed;
#pragma warning restore 67

        /// <summary>Loopback needs no relay, so the flag has no effect. False when Steam is not valid.</summary>
        public static bool AllowP2PPacketRelay(bool allow)
        {
            return SteamClient.IsValid;
        }

        /// <summary>
        /// Sends one datagram to the loopback port of <paramref name="steamid"/>. length -1 means
        /// the whole array. False when Steam is not valid, the arguments are bad, or the socket
        /// send fails.
        /// </summary>
        public static bool SendP2PPacket(SteamId steamid, byte[] data, int length = -1, int nChannel = 0, P2PSend sendType = P2PSend.Reliable)
        {
            ulong self = SteamClient.CurrentId;
            if (self == 0UL || steamid.Value == 0UL || data == null)
            {
                return false;
            }
            if (length < 0)
            {
                length = data.Length;
            }
            if (length > data.Length || length + HeaderSize > MaxDatagram)
            {
                return false;
            }
            byte[] datagram = new byte[HeaderSize + length];
            Buffer.BlockCopy(Magic, 0, datagram, 0, 4);
            WriteUInt64(datagram, 4, self);
            WriteInt32(datagram, 12, nChannel);
            Buffer.BlockCopy(data, 0, datagram, HeaderSize, length);
            var target = new IPEndPoint(IPAddress.Loopback, PortOf(steamid.Value));
            lock (Sync)
            {
                try
                {
                    Socket socket = EnsureReceiveSocket(self) ?? EnsureSendSocket();
                    return socket.SendTo(datagram, target) == datagram.Length;
                }
                catch (SocketException)
                {
                    return false;
                }
                catch (ObjectDisposedException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads whatever arrived on this process's port, then reports the size of the next packet
        /// queued on <paramref name="channel"/>. False when none is queued or Steam is not valid.
        /// </summary>
        public static bool IsP2PPacketAvailable(ref uint msgSize, int channel = 0)
        {
            Pump();
            lock (Sync)
            {
                Queue<Packet> queue;
                if (Queues.TryGetValue(channel, out queue) && queue.Count > 0)
                {
                    msgSize = (uint)queue.Peek().Data.Length;
                    return true;
                }
            }
            msgSize = 0;
            return false;
        }

        /// <summary>
        /// Pops the next packet of <paramref name="channel"/> into buffer and sets size and sender.
        /// False when none is queued, or when buffer is too small (the packet then stays queued).
        /// </summary>
        public static bool ReadP2PPacket(byte[] buffer, ref uint size, ref SteamId steamid, int channel = 0)
        {
            if (buffer == null)
            {
                return false;
            }
            Pump();
            lock (Sync)
            {
                Queue<Packet> queue;
                if (!Queues.TryGetValue(channel, out queue) || queue.Count == 0)
                {
                    return false;
                }
                Packet packet = queue.Peek();
                if (buffer.Length < packet.Data.Length)
                {
                    return false;
                }
                queue.Dequeue();
                Buffer.BlockCopy(packet.Data, 0, buffer, 0, packet.Data.Length);
                size = (uint)packet.Data.Length;
                steamid = packet.Sender;
                return true;
            }
        }

        /// <summary>Adds <paramref name="user"/> to the accepted sessions.</summary>
        public static bool AcceptP2PSessionWithUser(SteamId user)
        {
            if (!SteamClient.IsValid || user.Value == 0UL)
            {
                return false;
            }
            lock (Sync)
            {
                Accepted.Add(user.Value);
                return true;
            }
        }

        /// <summary>
        /// Removes <paramref name="user"/> from the accepted sessions, so a later packet from that
        /// user raises OnP2PSessionRequest again.
        /// </summary>
        public static bool CloseP2PSessionWithUser(SteamId user)
        {
            if (!SteamClient.IsValid || user.Value == 0UL)
            {
                return false;
            }
            lock (Sync)
            {
                Accepted.Remove(user.Value);
                Requested.Remove(user.Value);
                return true;
            }
        }

        /// <summary>The loopback port used for a Steam ID: 40000 + id % 20000.</summary>
        internal static int PortOf(ulong id)
        {
            return BasePort + (int)(id % PortRange);
        }

        /// <summary>Called by SteamClient.Reload: closes sockets and clears queues and sessions.</summary>
        internal static void ResetState()
        {
            lock (Sync)
            {
                CloseSocket(ref receiveSocket);
                CloseSocket(ref sendSocket);
                Queues.Clear();
                Accepted.Clear();
                Requested.Clear();
            }
        }

        private static void Pump()
        {
            ulong self = SteamClient.CurrentId;
            if (self == 0UL)
            {
                return;
            }
            var requests = new List<ulong>();
            lock (Sync)
            {
                Socket socket = EnsureReceiveSocket(self);
                if (socket == null)
                {
                    return;
                }
                while (true)
                {
                    int received;
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    try
                    {
                        if (socket.Available <= 0)
                        {
                            break;
                        }
                        received = socket.ReceiveFrom(ReceiveBuffer, ref from);
                    }
                    catch (SocketException e)
                    {
                        if (e.SocketErrorCode == SocketError.ConnectionReset || e.SocketErrorCode == SocketError.MessageSize)
                        {
                            // Windows reports an earlier unreachable send here; skip it.
                            continue;
                        }
                        break;
                    }
                    catch (ObjectDisposedException)
                    {
                        break;
                    }
                    if (received < HeaderSize || !HasMagic(ReceiveBuffer))
                    {
                        continue;
                    }
                    ulong sender = ReadUInt64(ReceiveBuffer, 4);
                    int channel = ReadInt32(ReceiveBuffer, 12);
                    if (sender == 0UL)
                    {
                        continue;
                    }
                    var payload = new byte[received - HeaderSize];
                    Buffer.BlockCopy(ReceiveBuffer, HeaderSize, payload, 0, payload.Length);
                    Queue<Packet> queue;
                    if (!Queues.TryGetValue(channel, out queue))
                    {
                        queue = new Queue<Packet>();
                        Queues.Add(channel, queue);
                    }
                    if (queue.Count < MaxQueuedPerChannel)
                    {
                        queue.Enqueue(new Packet(sender, payload));
                    }
                    if (!Accepted.Contains(sender) && Requested.Add(sender))
                    {
                        requests.Add(sender);
                    }
                }
            }
            // Raised outside the lock so handlers may call back into this class.
            foreach (ulong sender in requests)
            {
                Action<SteamId> handler = OnP2PSessionRequest;
                if (handler == null)
                {
                    continue;
                }
                try
                {
                    handler(sender);
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Steam stand-in: OnP2PSessionRequest handler threw: " + e);
                }
            }
        }

        private static Socket EnsureReceiveSocket(ulong self)
        {
            if (receiveSocket != null)
            {
                return receiveSocket;
            }
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            try
            {
                socket.Bind(new IPEndPoint(IPAddress.Loopback, PortOf(self)));
                socket.Blocking = false;
                socket.ReceiveBufferSize = 1 << 20;
            }
            catch (SocketException e)
            {
                // Port taken: nothing can be received now; binding is tried again on next use.
                Trace.WriteLine("Steam stand-in: cannot bind port " + PortOf(self) + ": " + e.Message);
                socket.Close();
                return null;
            }
            receiveSocket = socket;
            return receiveSocket;
        }

        private static Socket EnsureSendSocket()
        {
            if (sendSocket == null)
            {
                sendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                sendSocket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                sendSocket.Blocking = false;
            }
            return sendSocket;
        }

        private static void CloseSocket(ref Socket socket)
        {
            if (socket != null)
            {
                try
                {
                    socket.Close();
                }
                catch (SocketException)
                {
                }
                socket = null;
            }
        }

        private static bool HasMagic(byte[] buffer)
        {
            return buffer[0] == Magic[0] && buffer[1] == Magic[1] && buffer[2] == Magic[2] && buffer[3] == Magic[3];
        }

        private static void WriteUInt64(byte[] buffer, int offset, ulong value)
        {
            for (int i = 0; i < 8; i++)
            {
                buffer[offset + i] = (byte)(value >> (8 * i));
            }
        }

        private static ulong ReadUInt64(byte[] buffer, int offset)
        {
            ulong value = 0UL;
            for (int i = 0; i < 8; i++)
            {
                value |= (ulong)buffer[offset + i] << (8 * i);
            }
            return value;
        }

        private static void WriteInt32(byte[] buffer, int offset, int value)
        {
            for (int i = 0; i < 4; i++)
            {
                buffer[offset + i] = (byte)((uint)value >> (8 * i));
            }
        }

        private static int ReadInt32(byte[] buffer, int offset)
        {
            uint value = 0U;
            for (int i = 0; i < 4; i++)
            {
                value |= (uint)buffer[offset + i] << (8 * i);
            }
            return (int)value;
        }

        private struct Packet
        {
            public readonly ulong Sender;
            public readonly byte[] Data;

            public Packet(ulong sender, byte[] data)
            {
                Sender = sender;
                Data = data;
            }
        }
    }
}
