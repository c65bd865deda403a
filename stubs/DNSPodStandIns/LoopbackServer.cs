// Part of the stand-in servers (see Program.cs): a listener on 127.0.0.1 that serves each
// client on its own thread.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DNSPodStandIns
{
    public abstract class LoopbackServer : IDisposable
    {
        private readonly TcpListener _listener;

        protected LoopbackServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        }

        public void Start()
        {
            _listener.Start();
            Thread t = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = _listener.AcceptTcpClient();
                        client.NoDelay = true;
                        Thread c = new Thread(() =>
                        {
                            try { Serve(client.GetStream()); }
                            catch (Exception) { }
                            finally { client.Close(); }
                        });
                        c.IsBackground = true;
                        c.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
                // Stopped before this thread first waited for a client.
                catch (InvalidOperationException) { }
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Talks with one client until it leaves.
        /// </summary>
        protected abstract void Serve(NetworkStream stream);

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
