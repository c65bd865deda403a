// Stand-in for Silmoon's SMMP link (packets of named messages plus a content buffer over TCP).
// The framing is this stand-in's own; the stand-in service in stubs/ uses the same WriteTo/ReadFrom.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Silmoon.Net
{
    public delegate void SmmpOnErrorEventHander(TcpStruct localTcpInfo, TcpStruct remoteTcpInfo, TcpError Error, Exception Ex, TcpOptionType type, __listen__readSmmp tcpReader);
    public delegate void SmmpOptionEventHander(TcpStruct localTcpInfo, TcpStruct remoteTcpInfo, TcpOptionType type, __listen__readSmmp tcpReader);
    public delegate void SmmpReceiveDataEventHander(TcpStruct localTcpInfo, TcpStruct remoteTcpInfo, SmmpPacket packet, __listen__readSmmp tcpReader);

    /// <summary>
    /// The reading side of one SMMP connection.
    /// </summary>
    public class __listen__readSmmp
    {
        internal readonly Stream Stream;
        internal __listen__readSmmp(Stream stream) { Stream = stream; }
    }

    public class SmmpPacket
    {
        /// <summary>
        /// The message a service sends first on every new connection, asking the client to link.
        /// </summary>
        public const string RequireLinkMessage = "requirelink";

        public NameValueCollection Messages;
        public int MessageID;
        public byte[] ContentBuffer = new byte[0];

        public SmmpPacket(bool createMessages)
        {
            if (createMessages) Messages = new NameValueCollection();
        }

        /// <summary>
        /// Frame: message ID, message count, each name and value, content length, content.
        /// </summary>
        public void WriteTo(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
            NameValueCollection messages = Messages ?? new NameValueCollection();
            w.Write(MessageID);
            w.Write(messages.Count);
            foreach (string key in messages.AllKeys)
            {
                w.Write(key);
                w.Write(messages[key]);
            }
            byte[] content = ContentBuffer ?? new byte[0];
            w.Write(content.Length);
            w.Write(content);
            w.Flush();
            byte[] frame = ms.ToArray();
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
        }

        /// <summary>
        /// The next packet on the stream, or null when the stream has closed.
        /// </summary>
        public static SmmpPacket ReadFrom(Stream stream)
        {
            BinaryReader r = new BinaryReader(stream, Encoding.UTF8);
            try
            {
                SmmpPacket packet = new SmmpPacket(true);
                packet.MessageID = r.ReadInt32();
                int count = r.ReadInt32();
                for (int i = 0; i < count; i++)
                    packet.Messages.Add(r.ReadString(), r.ReadString());
                packet.ContentBuffer = r.ReadBytes(r.ReadInt32());
                return packet;
            }
            catch (EndOfStreamException) { return null; }
            catch (IOException) { return null; }
            catch (ObjectDisposedException) { return null; }
        }
    }

    /// <summary>
    /// SMMP client: connects in the background, raises RequireLink when the service greets,
    /// hands on each packet, and raises TcpOut when the link drops. Events come through the
    /// synchronization context (a form's thread) of the thread that connected, where it has one.
    /// </summary>
    public class Smmp : IDisposable
    {
        private Encoding _encoding = Encoding.UTF8;
        public Encoding DataEncoding { get { return _encoding; } set { _encoding = value; } }
        public event SmmpOnErrorEventHander OnError;
        public event SmmpOptionEventHander OnTcpEvents;
        public event SmmpReceiveDataEventHander OnReceivedData;

        private TcpClient _client;
        private __listen__readSmmp _reader;
        private bool _disposed;
        private bool _connected;
        private SynchronizationContext _context;
        public bool Connected { get { return _connected; } }

        public void AsyncConnectTo(IPAddress address, int port)
        {
            _context = SynchronizationContext.Current;
            Thread t = new Thread(() => Run(address, port));
            t.IsBackground = true;
            t.Start();
        }

        private void Run(IPAddress address, int port)
        {
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(address, port);
            }
            catch (SocketException ex)
            {
                client.Close();
                Deliver(() => { if (OnError != null) OnError(new TcpStruct(), new TcpStruct(), TcpError.ServerRefuse, ex, TcpOptionType.LinkToServer, null); });
                return;
            }
            _client = client;
            _reader = new __listen__readSmmp(client.GetStream());
            _connected = true;
            Raise(TcpOptionType.TcpLinkSuccess);
            SmmpPacket packet;
            while ((packet = SmmpPacket.ReadFrom(_reader.Stream)) != null)
            {
                SmmpPacket received = packet;
                if (packet.Messages["smmp"] == SmmpPacket.RequireLinkMessage)
                    Raise(TcpOptionType.RequireLink);
                else
                    Deliver(() => { if (OnReceivedData != null) OnReceivedData(new TcpStruct(), new TcpStruct(), received, _reader); });
            }
            _connected = false;
            client.Close();
            if (!_disposed) Raise(TcpOptionType.TcpOut);
        }

        private void Raise(TcpOptionType type)
        {
            Deliver(() => { if (OnTcpEvents != null) OnTcpEvents(new TcpStruct(), new TcpStruct(), type, _reader); });
        }

        private void Deliver(Action raise)
        {
            if (_context == null) raise();
            else _context.Post(state => raise(), null);
        }

        public void SendData(SmmpPacket packet)
        {
            try
            {
                lock (this) packet.WriteTo(_reader.Stream);
            }
            catch (Exception ex)
            {
                Deliver(() => { if (OnError != null) OnError(new TcpStruct(), new TcpStruct(), TcpError.NetError, ex, TcpOptionType.TcpOut, _reader); });
            }
        }

        public void Dispose()
        {
            _disposed = true;
            if (_client != null) _client.Close();
        }
    }
}
