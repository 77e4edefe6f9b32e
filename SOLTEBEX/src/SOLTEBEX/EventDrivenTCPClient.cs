/*
 * Wraps a TcpClient in an asynchronous IPv4 connection that reports progress through a
 * ConnectionStatus state and raises events for received text and status changes. Connect starts
 * BeginConnect under a one-shot connect timer, and ConnectCallback then starts a receive loop in
 * which each ReceiveCallback decodes the bytes, raises DataReceived and issues the next receive. A
 * failed connect, a connect timeout or a zero-byte read closes the socket, and with AutoReconnect
 * set StartReconnect waits ReconnectInterval on a pool thread before calling Connect again. Every
 * callback and timer handler takes syncLock and compares its TcpClient with the current client, so
 * results from a replaced connection are dropped.
 */
namespace SOLTEBEX
{
    using System;
    using System.Text;
    using System.Net;
    using System.Net.Sockets;
    using System.Timers;

    public partial class EventDrivenTCPClient : IDisposable
    {
        /// <summary>
        /// One-shot timer, armed by Connect and stopped by ConnectCallback, so it fires only when a
        /// connect takes longer than ConnectTimeout (5000 ms by default).
        /// </summary>
        private Timer connectTimeoutTimer = new Timer();

        /// <summary>
        /// Restarted by every BeginReceive and stopped when a receive completes; if no data arrives
        /// within ReceiveTimeout (60000 ms by default) the state becomes ReceiveFail_Timeout, but
        /// the socket stays open.
        /// </summary>
        private Timer receiveTimeoutTimer = new Timer();

        /// <summary>
        /// Armed by each Send and stopped only when EndSend succeeds, so a send that fails or never
        /// completes leads to SendFail_Timeout.
        /// </summary>
        private Timer sendTimeoutTimer = new Timer();

        private delDataReceived dataReceivedHandler;

        private delConnectionStatusChanged connectionStatusChangedHandler;

        private IPAddress ip;

        private ConnectionStatus connectionState = ConnectionStatus.NeverConnected;

        /// <summary>
        /// Replaced by a new instance on every Connect; callbacks carry the instance they were
        /// started with as AsyncState and compare it with this field to detect stale results.
        /// </summary>
        private TcpClient client = null;

        /// <summary>
        /// Single buffer shared by all receives; this works because only one receive is pending at
        /// a time, the next being issued after the previous bytes have been handed to DataReceived.
        /// </summary>
        private byte[] dataBuffer = new byte[16384];

        private bool autoReconnect;

        private int port;

        /// <summary>
        /// Used both to encode strings in Send(string) and to decode received bytes; ASCII unless
        /// DataEncoding is changed.
        /// </summary>
        private Encoding encoding = Encoding.ASCII;

        /// <summary>
        /// Guards the state, the client and the timers; Monitor locks are re-entrant, which lets
        /// ReconnectCallback call Connect while already holding it.
        /// </summary>
        private object syncLock = new object();

        /// <summary>
        /// Milliseconds that StartReconnect waits before the next attempt; 2000 unless changed.
        /// </summary>
        private int reconnectInterval;

        /// <summary>You can subscribe for a event that is raised when new data arrived on the connection.</summary>
        public event delDataReceived DataReceived
        {
            add
            {
                dataReceivedHandler += value;
            }
            remove
            {
                dataReceivedHandler -= value;
            }
        }

        /// <summary>You can subscribe for a event that is raised when the connection status changes.</summary>
        public event delConnectionStatusChanged ConnectionStatusChanged
        {
            add
            {
                connectionStatusChangedHandler += value;
            }
            remove
            {
                connectionStatusChangedHandler -= value;
            }
        }

        /// <summary>returns a object you can use to lock your code to make sure that onlyone send (from you) method runs at same time</summary>
        public object SyncLock { get { return syncLock; } }

        /// <summary>Gets / sets the Text encoding.</summary>
        public Encoding DataEncoding
        {
            get
            {
                return encoding;
            }
            set
            {
                encoding = value;
            }
        }

        public ConnectionStatus ConnectionState
        {
            get
            {
                return connectionState;
            }
            // Raises ConnectionStatusChanged only on an actual change, synchronously on the
            // calling thread; every assignment in this class happens with syncLock held, so
            // handlers run inside the lock.
            private set
            {
                bool changed = connectionState != value;
                connectionState = value;
                if (changed && connectionStatusChangedHandler != null)
                {
                    connectionStatusChangedHandler(this, value);
                }
            }
        }

        public bool AutoReconnect
        {
            get
            {
                return autoReconnect;
            }
            set
            {
                autoReconnect = value;
            }
        }

        public int ReconnectInterval
        {
            get
            {
                return reconnectInterval;
            }
            set
            {
                reconnectInterval = value;
            }
        }

        /// <summary>
        /// Only stores the endpoint and configures the timers; no connection is made until Connect
        /// is called.
        /// </summary>
        public EventDrivenTCPClient(IPAddress ip, int port, bool autoreconnect = true)
        {
            this.ip = ip;
            this.port = port;
            this.autoReconnect = autoreconnect;
            this.reconnectInterval = 2000;
            // AutoReset false makes each timer fire at most once per Start, so every timeout has
            // to be re-armed by the operation that needs it.
            this.connectTimeoutTimer.AutoReset = false;
            this.connectTimeoutTimer.Interval = 5000;
            this.connectTimeoutTimer.Elapsed += ConnectTimeoutElapsed;
            this.receiveTimeoutTimer.AutoReset = false;
            this.receiveTimeoutTimer.Interval = 60000;
            this.receiveTimeoutTimer.Elapsed += ReceiveTimeoutElapsed;
            this.sendTimeoutTimer.AutoReset = false;
            this.sendTimeoutTimer.Interval = 5000;
            this.sendTimeoutTimer.Elapsed += SendTimeoutElapsed;
        }

        /// <summary>
        /// Acts only while still Connecting, so a tick that arrives after ConnectCallback has moved
        /// the state on is ignored. Closing the client makes the pending BeginConnect fail, and
        /// ConnectCallback then skips it because the state is no longer Connecting.
        /// </summary>
        private void ConnectTimeoutElapsed(object sender, ElapsedEventArgs e)
        {
            lock (syncLock)
            {
                if (connectionState != ConnectionStatus.Connecting)
                {
                    return;
                }
                ConnectionState = ConnectionStatus.ConnectFail_Timeout;
                client.Close();
                StartReconnect();
            }
        }

        /// <summary>
        /// Only marks the connection; the pending receive stays outstanding, and ReceiveCallback
        /// returns the state to Connected when data does arrive.
        /// </summary>
        private void ReceiveTimeoutElapsed(object sender, ElapsedEventArgs e)
        {
            lock (syncLock)
            {
                if (connectionState == ConnectionStatus.Connected)
                {
                    ConnectionState = ConnectionStatus.ReceiveFail_Timeout;
                }
            }
        }

        /// <summary>
        /// Sets SendFail_Timeout whatever the current state is, and does not close the socket.
        /// </summary>
        private void SendTimeoutElapsed(object sender, ElapsedEventArgs e)
        {
            lock (syncLock)
            {
                ConnectionState = ConnectionStatus.SendFail_Timeout;
            }
        }

        private void StopTimers()
        {
            connectTimeoutTimer.Stop();
            receiveTimeoutTimer.Stop();
            sendTimeoutTimer.Stop();
        }

        /// <summary>
        /// Called with syncLock held. The sleep runs on a thread-pool thread through the delegate's
        /// BeginInvoke, so the lock is not held while waiting, and ReconnectCallback decides
        /// afterwards whether the attempt is still wanted.
        /// </summary>
        private void StartReconnect()
        {
            if (!autoReconnect)
            {
                return;
            }
            ConnectionState = ConnectionStatus.AutoReconnecting;
            Action wait = () => System.Threading.Thread.Sleep(reconnectInterval);
            wait.BeginInvoke(ReconnectCallback, wait);
        }

        /// <summary>
        ///  Gets / sets the IP the Client is connecting or connected to.
        /// </summary>
        public IPAddress IP
        {
            get
            {
                return ip;
            }
        }

        /// <summary>
        /// Gets / sets the Port the Client is connecting or connected to.
        /// </summary>
        public int Port
        {
            get
            {
                return port;
            }
        }

        /// <summary>
        /// Milliseconds; System.Timers.Timer rejects an Interval of zero or less with an
        /// ArgumentException, and the same holds for the two timeouts below.
        /// </summary>
        public int ReceiveTimeout
        {
            get
            {
                return (int)receiveTimeoutTimer.Interval;
            }
            set
            {
                receiveTimeoutTimer.Interval = value;
            }
        }

        public int SendTimeout
        {
            get
            {
                return (int)sendTimeoutTimer.Interval;
            }
            set
            {
                sendTimeoutTimer.Interval = value;
            }
        }

        public int ConnectTimeout
        {
            get
            {
                return (int)connectTimeoutTimer.Interval;
            }
            set
            {
                connectTimeoutTimer.Interval = value;
            }
        }

        /// <summary>Connect asynchronously using the IP and Port for this instance.</summary>
        public void Connect()
        {
            lock (syncLock)
            {
                // Calls made while a connect is pending or established are ignored. Any other
                // state, AutoReconnecting included, starts a fresh attempt, after which a pending
                // ReconnectCallback finds the state changed and does nothing.
                if (connectionState == ConnectionStatus.Connected || connectionState == ConnectionStatus.Connecting)
                {
                    return;
                }
                ConnectionState = ConnectionStatus.Connecting;
                // InterNetwork limits the client to IPv4 addresses; NoDelay turns off Nagle's
                // algorithm so small writes are sent at once.
                client = new TcpClient(AddressFamily.InterNetwork) { NoDelay = true };
                connectTimeoutTimer.Start();
                client.BeginConnect(ip, port, ConnectCallback, client);
            }
        }

        /// <summary>Disconnects the Client.</summary>
        public void Disconnect()
        {
            lock (syncLock)
            {
                StopTimers();
                // Setting DisconnectedByUser before any socket work makes ReceiveCallback and
                // ReconnectCallback stop, and makes a connect still in flight close its socket in
                // ConnectCallback.
                ConnectionState = ConnectionStatus.DisconnectedByUser;
                if (client != null && client.Connected)
                {
                    // Graceful shutdown without socket reuse; DisconnectCallback closes the
                    // TcpClient afterwards. When the client is not connected, nothing is closed
                    // here.
                    client.Client.BeginDisconnect(false, DisconnectCallback, client);
                }
            }
        }

        /// <summary>Sends the specified text to the connected host.</summary>
        /// <param name="data">The text.</param>
        public void Send(string data)
        {
            lock (syncLock)
            {
                // A missing connection does not throw; it is reported only through the state.
                if (client == null || !client.Connected)
                {
                    ConnectionState = ConnectionStatus.SendFail_NotConnected;
                    return;
                }
                byte[] bytes = encoding.GetBytes(data);
                // Armed before BeginSend and stopped in WriteCallback once EndSend succeeds.
                sendTimeoutTimer.Start();
                client.Client.BeginSend(bytes, 0, bytes.Length, SocketFlags.None, SendStringCallback, client);
            }
        }

        /// <summary>
        /// Sends the specified data to the connected host.
        /// </summary>
        /// <param name="data">The data.</param>
        public void Send(byte[] data)
        {
            lock (syncLock)
            {
                if (client == null || !client.Connected)
                {
                    ConnectionState = ConnectionStatus.SendFail_NotConnected;
                    return;
                }
                sendTimeoutTimer.Start();
                // data must not be null, since its Length is read here, and the caller should
                // leave the array unchanged until the send completes, because BeginSend reads it
                // asynchronously.
                client.Client.BeginSend(data, 0, data.Length, SocketFlags.None, SendCallback, client);
            }
        }

        /// <summary>
        /// Disposes the Client and frees resources.
        /// </summary>
        public void Dispose()
        {
            lock (syncLock)
            {
                // Cleared first so that no callback running after the client is closed can
                // schedule a reconnect.
                autoReconnect = false;
                StopTimers();
                if (client != null)
                {
                    client.Close();
                }
                connectTimeoutTimer.Dispose();
                receiveTimeoutTimer.Dispose();
                sendTimeoutTimer.Dispose();
            }
        }

        /// <summary>
        /// Must be called with syncLock held and only when no other receive is pending, since all
        /// receives share dataBuffer.
        /// </summary>
        private void BeginReceive()
        {
            receiveTimeoutTimer.Start();
            client.Client.BeginReceive(dataBuffer, 0, dataBuffer.Length, SocketFlags.None, ReceiveCallback, client);
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            lock (syncLock)
            {
                // Stopped before the outcome is checked so the timeout cannot fire for an attempt
                // that has already completed.
                connectTimeoutTimer.Stop();
                TcpClient c = (TcpClient)ar.AsyncState;
                try
                {
                    c.EndConnect(ar);
                }
                catch (Exception)
                {
                    // refused, or closed by the connect timeout, which has set its state
                    if (c == client && connectionState == ConnectionStatus.Connecting)
                    {
                        ConnectionState = ConnectionStatus.Error;
                        StartReconnect();
                    }
                    return;
                }
                // The connect succeeded but is no longer wanted: either Connect has replaced the
                // client since, or the state moved on (for example Disconnect set
                // DisconnectedByUser), so this socket is closed instead of being adopted.
                if (c != client || connectionState != ConnectionStatus.Connecting)
                {
                    c.Close();
                    return;
                }
                ConnectionState = ConnectionStatus.Connected;
                BeginReceive();
            }
        }

        /// <summary>
        /// Runs without syncLock and touches only the TcpClient passed as AsyncState; errors from
        /// EndDisconnect are ignored and the client is closed either way.
        /// </summary>
        private void DisconnectCallback(IAsyncResult ar)
        {
            TcpClient c = (TcpClient)ar.AsyncState;
            try
            {
                c.Client.EndDisconnect(ar);
            }
            catch (Exception)
            {
            }
            c.Close();
        }

        /// <summary>
        /// The reconnect happens only if nothing changed during the wait: Disconnect sets
        /// DisconnectedByUser, Dispose clears autoReconnect, and a manual Connect moves the state
        /// to Connecting, each of which cancels it.
        /// </summary>
        private void ReconnectCallback(IAsyncResult ar)
        {
            ((Action)ar.AsyncState).EndInvoke(ar);
            lock (syncLock)
            {
                if (autoReconnect && connectionState == ConnectionStatus.AutoReconnecting)
                {
                    Connect();
                }
            }
        }

        /// <summary>
        /// Called when asynchronous data was received by the client from its host.
        /// </summary>
        /// <param name="ar">the result of the asynchronous operation</param>
        private void ReceiveCallback(IAsyncResult ar)
        {
            lock (syncLock)
            {
                TcpClient c = (TcpClient)ar.AsyncState;
                int read = 0;
                try
                {
                    // Any exception leaves read at 0, so a socket error is handled the same way as
                    // the host closing the connection.
                    read = c.Client.EndReceive(ar);
                }
                catch (Exception)
                {
                }
                // Results for a replaced client, or arriving after Disconnect, end the loop here
                // without issuing another receive.
                if (c != client || connectionState == ConnectionStatus.DisconnectedByUser)
                {
                    return;
                }
                receiveTimeoutTimer.Stop();
                // A zero-byte read means the peer closed its side; the socket is closed,
                // DisconnectedByHost is reported and a reconnect starts if enabled.
                if (read == 0)
                {
                    StopTimers();
                    c.Close();
                    ConnectionState = ConnectionStatus.DisconnectedByHost;
                    StartReconnect();
                    return;
                }
                if (connectionState == ConnectionStatus.ReceiveFail_Timeout)
                {
                    ConnectionState = ConnectionStatus.Connected;
                }
                // The handler runs under syncLock before the next receive is issued, so chunks
                // arrive one at a time and in order; each call carries the bytes of one read only,
                // and a 10-byte message may come as reads of 4 and 6 bytes.
                if (dataReceivedHandler != null)
                {
                    dataReceivedHandler(this, encoding.GetString(dataBuffer, 0, read));
                }
                BeginReceive();
            }
        }

        /// <summary>
        /// Both send overloads finish in WriteCallback; they differ only in how the buffer was
        /// built.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            WriteCallback(ar);
        }

        private void SendStringCallback(IAsyncResult ar)
        {
            WriteCallback(ar);
        }

        /// <summary>
        /// Asynchronusly called when a write operation completes.
        /// </summary>
        /// <param name="ar">the result of the asynchronous operation</param>
        private void WriteCallback(IAsyncResult ar)
        {
            // On success the send timer is stopped; on failure it keeps running, so
            // SendTimeoutElapsed later reports SendFail_Timeout.
            lock (syncLock)
            {
                try
                {
                    ((TcpClient)ar.AsyncState).Client.EndSend(ar);
                    sendTimeoutTimer.Stop();
                }
                catch (Exception)
                {
                    // the connection went away; the receive side reports it
                }
            }
        }

        /// <summary>
        /// data is typed as object, but the only raise in this class passes the decoded string.
        /// </summary>
        public delegate void delDataReceived(EventDrivenTCPClient sender, object data);

        public delegate void delConnectionStatusChanged(EventDrivenTCPClient sender, ConnectionStatus status);

        /// <summary>
        /// Values are explicit; NeverConnected is only the initial state, since nothing in this
        /// class sets it again.
        /// </summary>
        public enum ConnectionStatus
        {
            NeverConnected = 0,
            Connecting = 1,
            Connected = 2,
            AutoReconnecting = 3,
            DisconnectedByUser = 4,
            DisconnectedByHost = 5,
            ConnectFail_Timeout = 6,
            ReceiveFail_Timeout = 7,
            SendFail_Timeout = 8,
            SendFail_NotConnected = 9,
            Error = 10
        }
    }
}
