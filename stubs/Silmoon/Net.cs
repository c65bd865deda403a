// Stand-in for Silmoon.Net (the maker's socket library): a plain TCP client and listener on real
// sockets. On these raw links one write is one message: each chunk read from the socket is handed
// on as one message.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Silmoon.Net
{
    public struct TcpStruct
    {
    }

    public interface ITcpReader
    {
    }

    public enum TcpError
    {
        OK, ConnectErr, BuffFree, Error, HttpBadRequest, ReadErr, Unknow, NetError,
        ServerRefuse, ServerReject, UnKnown, TryConnectTimeOut
    }

    public enum TcpOptionType
    {
        LinkToServer, RequireLink, RequireLinkSuccess, TcpLinkSuccess, TcpOut, ReceivePing, SendPing, SendPong
    }

    public struct TcpResult
    {
        public bool Success;
        public TcpError Error;
    }

    public delegate void TcpReceiveDataEventHander(TcpStruct localTcpInfo, TcpStruct remoteTcpInfo, byte[] data, ITcpReader tcpReader);
    public delegate void TcpOnErrorEventHander(TcpStruct localTcpInfo, TcpStruct remoteTcpInfo, TcpError Error, Exception Ex, TcpOptionType type, ITcpReader tcpReader);

    /// <summary>
    /// One open connection; reads it on a background thread until it closes.
    /// </summary>
    class TcpConnection : ITcpReader
    {
        public readonly Socket Socket;
        public TcpConnection(Socket socket) { Socket = socket; }

        public void StartReading(Action<TcpConnection, byte[]> received)
        {
            Thread t = new Thread(() =>
            {
                byte[] buffer = new byte[65536];
                try
                {
                    int n;
                    while ((n = Socket.Receive(buffer)) > 0)
                    {
                        byte[] data = new byte[n];
                        Array.Copy(buffer, data, n);
                        received(this, data);
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            });
            t.IsBackground = true;
            t.Start();
        }
    }

    public class Tcp : IDisposable
    {
        private Encoding _encoding = Encoding.UTF8;
        public Encoding DataEncoding { get { return _encoding; } set { _encoding = value; } }
        public event TcpReceiveDataEventHander OnReceivedData;
        public event TcpOnErrorEventHander OnError;
        internal TcpConnection connection;
        /// <summary>
        /// Messages are handed on through the synchronization context (a form's thread) of the
        /// thread that connected or started listening, or on the reading thread where it has none.
        /// </summary>
        internal SynchronizationContext context;

        public TcpResult ConnectTo(IPAddress address, int port)
        {
            context = SynchronizationContext.Current;
            Socket socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            try
            {
                socket.Connect(address, port);
            }
            catch (SocketException ex)
            {
                socket.Close();
                RaiseError(new TcpStruct(), new TcpStruct(), TcpError.ConnectErr, ex, TcpOptionType.LinkToServer, null);
                return new TcpResult { Success = false, Error = TcpError.ConnectErr };
            }
            connection = new TcpConnection(socket);
            connection.StartReading(Received);
            return new TcpResult { Success = true, Error = TcpError.OK };
        }

        internal virtual void Received(TcpConnection from, byte[] data)
        {
            TcpReceiveDataEventHander handler = OnReceivedData;
            if (handler == null) return;
            if (context == null) handler(new TcpStruct(), new TcpStruct(), data, from);
            else context.Post(state => handler(new TcpStruct(), new TcpStruct(), data, from), null);
        }

        internal void RaiseError(TcpStruct local, TcpStruct remote, TcpError error, Exception ex, TcpOptionType type, ITcpReader reader)
        {
            TcpOnErrorEventHander handler = OnError;
            if (handler != null) handler(local, remote, error, ex, type, reader);
        }

        public void SendString(string s)
        {
            if (connection == null)
            {
                RaiseError(new TcpStruct(), new TcpStruct(), TcpError.NetError, null, TcpOptionType.TcpOut, null);
                return;
            }
            try
            {
                connection.Socket.Send(DataEncoding.GetBytes(s));
            }
            catch (Exception ex)
            {
                RaiseError(new TcpStruct(), new TcpStruct(), TcpError.NetError, ex, TcpOptionType.TcpOut, connection);
            }
        }

        public void CloseConnect()
        {
            if (connection != null) connection.Socket.Close();
            connection = null;
        }

        public virtual void Dispose()
        {
            CloseConnect();
        }
    }

    /// <summary>
    /// A client link (optionally read in blocking mode through Read) or a listener that hands on
    /// every message of every client.
    /// </summary>
    public class SmTcp : Tcp
    {
        public bool UseBlockRead = false;
        private readonly Queue<byte[]> _received = new Queue<byte[]>();
        private TcpListener _listener;

        internal override void Received(TcpConnection from, byte[] data)
        {
            if (UseBlockRead)
                lock (_received) _received.Enqueue(data);
            else
                base.Received(from, data);
        }

        /// <summary>
        /// Waits up to times * interval ms for the next message; an empty array when none came.
        /// </summary>
        public byte[] Read(int times, int interval)
        {
            for (int i = 0; i < times; i++)
            {
                lock (_received)
                    if (_received.Count > 0) return _received.Dequeue();
                Thread.Sleep(interval);
            }
            lock (_received)
                return _received.Count > 0 ? _received.Dequeue() : new byte[0];
        }

        public void AsyncStartListen(IPAddress address, int port)
        {
            context = SynchronizationContext.Current;
            _listener = new TcpListener(address, port);
            Thread t = new Thread(() =>
            {
                try
                {
                    _listener.Start();
                    while (true)
                    {
                        Socket client = _listener.AcceptSocket();
                        new TcpConnection(client).StartReading(Received);
                    }
                }
                catch (Exception ex)
                {
                    if (_listener != null)
                        RaiseError(new TcpStruct(), new TcpStruct(), TcpError.Error, ex, TcpOptionType.LinkToServer, null);
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        public override void Dispose()
        {
            TcpListener listener = _listener;
            _listener = null;
            if (listener != null) listener.Stop();
            base.Dispose();
        }
    }

    /// <summary>
    /// Reads the message part of "message`message:...`to:...`from:...`result:...".
    /// </summary>
    public class MessageStruct
    {
        public string message = "";

        public MessageStruct(string str)
        {
            foreach (string field in str.Split('`'))
                if (field.StartsWith("message:")) message = field.Substring("message:".Length);
        }
    }
}
