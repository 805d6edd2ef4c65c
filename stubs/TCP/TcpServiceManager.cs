// Stand-in for the maker's Com.TCP library (not served by any registry): a real TCP listener that
// raises OnReciveMsg once for every line a client sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Com.TCP
{
    public delegate void ReciveMsgHandler(IPEndPoint ip, string msg);

    public class TcpServiceManager
    {
        private Encoding _encoding = Encoding.UTF8;
        private TcpListener _listener;
        private readonly List<TcpClient> _clients = new List<TcpClient>();

        public event ReciveMsgHandler OnReciveMsg;

        public void SetEncoding(Encoding encoding)
        {
            _encoding = encoding;
        }

        /// <summary>Starts listening; false when the address is taken or invalid.</summary>
        public bool Start(string ip, int port)
        {
            try
            {
                Stop();
                _listener = new TcpListener(IPAddress.Parse(ip), port);
                _listener.Start();
                new Thread(Accept) { IsBackground = true }.Start(_listener);
                return true;
            }
            catch (Exception ex)
            {
                Com.Common.LogHelper.Error($"TCP监听[{ip}:{port}]失败，{ex.Message}");
                _listener = null;
                return false;
            }
        }

        public void Stop()
        {
            _listener?.Stop();
            _listener = null;
            lock (_clients)
            {
                foreach (var c in _clients)
                {
                    c.Close();
                }
                _clients.Clear();
            }
        }

        private void Accept(object state)
        {
            var listener = (TcpListener)state;
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (_clients)
                    {
                        _clients.Add(client);
                    }
                    new Thread(Receive) { IsBackground = true }.Start(client);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Receive(object state)
        {
            var client = (TcpClient)state;
            var endPoint = (IPEndPoint)client.Client.RemoteEndPoint;
            try
            {
                using (var reader = new StreamReader(client.GetStream(), _encoding))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Length > 0)
                        {
                            OnReciveMsg?.Invoke(endPoint, line);
                        }
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                lock (_clients)
                {
                    _clients.Remove(client);
                }
                client.Close();
            }
        }
    }
}
