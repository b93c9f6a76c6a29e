// Stand-in for the game server: on loopback it answers the handshake, the login (checked against an
// accounts file), the ping and the time sync over TCP, the line probe and the delay probe over UDP,
// and a purchase as the billing side: unpaid. It logs every packet it receives by id and plays no
// game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using CS;
using Game;
using MyNetwork;

namespace GameServer
{
    public class Server
    {
        public int Port;
        public int UdpPort;
        // Every packet received, in order, as the client meant it (encrypted ones decrypted).
        public List<byte[]> Received = new List<byte[]>();
        // A purchase is answered unpaid; only a test's own call sets this.
        public bool Paid;

        private TcpListener listener;
        private UdpClient udp;
        private Dictionary<string, string> accounts = new Dictionary<string, string>();
        private List<Socket> clients = new List<Socket>();
        private Crypt crypt = new Crypt();
        private System.Random random = new System.Random();

        public Server(int port, int udpPort, string accountsFile)
        {
            Port = port;
            UdpPort = udpPort;
            string[][] rows = CSVUtil.SplitCSV(File.ReadAllText(accountsFile));
            for (int row = 1; row < rows.Length; row++)
                accounts[rows[row][0]] = rows[row][1];
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, UdpPort));
            UdpPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
            new Thread(ServeUdp) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            udp.Close();
            DropClients();
        }

        // Closes every connection, as a server that drops its clients.
        public void DropClients()
        {
            lock (clients)
            {
                foreach (Socket client in clients)
                    client.Close();
                clients.Clear();
            }
        }

        // The first packet with that id received so far, waiting up to timeout; null if none came.
        public byte[] WaitFor(ushort id, int timeoutMs, int skip = 0)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            do
            {
                lock (Received)
                {
                    int left = skip;
                    foreach (byte[] packet in Received)
                    {
                        if (BitConverter.ToUInt16(packet, 2) == id && left-- == 0)
                            return packet;
                    }
                }
                Thread.Sleep(20);
            } while (DateTime.Now < end);
            return null;
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    Socket client = listener.AcceptSocket();
                    lock (clients)
                        clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        // The line probe 0xFD69 gets the gate and the online count; the delay probe 65001 comes back
        // as 65002.
        private void ServeUdp()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] packet = udp.Receive(ref from);
                    if (packet.Length < GameCommon.commMsgSize)
                        continue;
                    ushort id = BitConverter.ToUInt16(packet, 2);
                    Console.WriteLine("received udp " + id + " (" + packet.Length + " bytes)");
                    byte[] reply = null;
                    if (id == 0xFD69)
                    {
                        // Size, id, then the gate as a Delphi string at 9, its port at 26, a key at 28
                        // and the online count XORed with key and port at 32.
                        reply = new byte[36];
                        BitConverter.GetBytes((ushort)0xFD6A).CopyTo(reply, 2);
                        byte[] gate = Encoding.Default.GetBytes("127.0.0.1");
                        reply[9] = (byte)gate.Length;
                        gate.CopyTo(reply, 10);
                        BitConverter.GetBytes((ushort)Port).CopyTo(reply, 26);
                        uint key = (uint)random.Next();
                        BitConverter.GetBytes(key).CopyTo(reply, 28);
                        lock (clients)
                            BitConverter.GetBytes((uint)clients.Count ^ key ^ (uint)Port).CopyTo(reply, 32);
                    }
                    else if (id == 65001)
                    {
                        reply = (byte[])packet.Clone();
                        BitConverter.GetBytes((ushort)65002).CopyTo(reply, 2);
                    }
                    if (reply != null)
                    {
                        BitConverter.GetBytes((ushort)reply.Length).CopyTo(reply, 0);
                        udp.Send(reply, reply.Length, from);
                    }
                    lock (Received)
                        Received.Add(packet);
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(Socket client)
        {
            uint key = 0;
            uint syncKey = 0;
            try
            {
                byte[] header = new byte[2];
                while (Read(client, header, 0, 2))
                {
                    byte[] packet = new byte[BitConverter.ToUInt16(header, 0)];
                    header.CopyTo(packet, 0);
                    if (packet.Length < GameCommon.commMsgSize || !Read(client, packet, 2, packet.Length - 2))
                        break;
                    ushort id = BitConverter.ToUInt16(packet, 2);
                    Console.WriteLine("received " + id + " (" + packet.Length + " bytes)");
                    if (id == (ushort)CSMessageType.MSG_HANDSHAKE)
                    {
                        // Handshake: a new key, encrypted, in 5 bytes at offset 4.
                        key = (uint)random.Next(1, int.MaxValue);
                        byte[] keyData = new byte[5];
                        BitConverter.GetBytes(key).CopyTo(keyData, 0);
                        Send(client, (ushort)CSMessageType.MSG_HANDSHAKE, crypt.Decrypt(keyData));
                    }
                    else if (id == (ushort)CSMessageType.MSG_LOGIN_VERIFY)
                    {
                        packet = Decrypt(packet, key);
                        byte result = Login(packet);
                        Send(client, (ushort)CSMessageType.MSG_LOGIN_VERIFY, new byte[] { result, 0, 0, 0, 0 }, new byte[33], new byte[2]);
                        if (result == 0)
                        {
                            // The time sync round starts; MainActorID is still 0.
                            syncKey = (uint)random.Next(1, int.MaxValue);
                            SendSync(client, syncKey, syncKey);
                        }
                    }
                    else if (id == 24 || id == 26 || id == 28 || id == 41) packet = Decrypt(packet, key);
                    else if (id == 20)
                    {
                        // The device info comes XORed with 0xFF.
                        for (int i = GameCommon.commMsgSize; i < packet.Length; i++)
                            packet[i] ^= 0xFF;
                    }
                    else if (id == (ushort)CSMessageType.MSG_HEART_BEAT_ACTION_S)
                        client.Send(packet);
                    else if (id == (ushort)CSMessageType.MSG_CT_T_SYC)
                        SendSync(client, syncKey, 0);
                    else if (id == 10206)
                    {
                        // The purchase's keys: public key length, a random key as a Delphi string
                        // of 5, then the public key.
                        byte[] publicKey = Encoding.UTF8.GetBytes("stand-in-public-key");
                        byte[] randomKey = new byte[6];
                        randomKey[0] = 5;
                        Encoding.Default.GetBytes(random.Next(10000, 99999).ToString()).CopyTo(randomKey, 1);
                        Send(client, 10206, BitConverter.GetBytes((ushort)publicKey.Length), randomKey, publicKey);
                    }
                    else if (id == 10207 && packet[5] == 1)
                        Send(client, 10207, BitConverter.GetBytes(Paid ? 0 : 1));
                    lock (Received)
                        Received.Add(packet);
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            client.Close();
        }

        // 0 passes; 1 no such account; 2 wrong password.
        private byte Login(byte[] packet)
        {
            string account = Encoding.Default.GetString(packet, 5, Math.Min((int)packet[4], 20));
            string password;
            if (!accounts.TryGetValue(account, out password))
                return 1;
            byte[] md5 = MD5.HashData(Encoding.Default.GetBytes(password));
            for (int i = 0; i < 16; i++)
            {
                if (packet[25 + i] != md5[i])
                    return 2;
            }
            return 0;
        }

        // The client encrypts with PacketBuffer.DoMyEncrypt, which undoes itself.
        private static byte[] Decrypt(byte[] packet, uint key)
        {
            PacketBuffer buffer = new PacketBuffer((ushort)(packet.Length + 4));
            buffer.AddBytes(packet);
            buffer.DoMyEncrypt(key);
            return buffer.GetBytes(0, packet.Length);
        }

        // The server time, XORed with the round's key.
        private static void SendSync(Socket client, uint roundKey, uint key)
        {
            uint tick = (uint)Environment.TickCount ^ roundKey;
            Send(client, (ushort)CSMessageType.MSG_SERVER_SYC, BitConverter.GetBytes(tick), BitConverter.GetBytes(key));
        }

        private static void Send(Socket client, ushort id, params byte[][] parts)
        {
            List<byte> packet = new List<byte>();
            packet.AddRange(BitConverter.GetBytes(id));
            foreach (byte[] part in parts)
                packet.AddRange(part);
            packet.InsertRange(0, BitConverter.GetBytes((ushort)(packet.Count + 2)));
            client.Send(packet.ToArray());
        }

        private static bool Read(Socket client, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int read = client.Receive(buffer, offset, count, SocketFlags.None);
                if (read <= 0)
                    return false;
                offset += read;
                count -= read;
            }
            return true;
        }
    }
}
