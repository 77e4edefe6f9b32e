namespace SOLTEBEX
{
    using System;
    using System.Text;
    using System.Net;
    using System.Net.Sockets;
    using System.Timers;
    using System.Runtime.CompilerServices;

    public partial class EventDrivenTCPClient : IDisposable
    {
        /// <summary>
        /// These are System.Timers timers. Their Elapsed handlers run on a thread-pool thread, not
        /// the UI thread, so any handler that touches Forms controls must marshal with Invoke.
        /// </summary>
        private Timer connectTimeoutTimer = new Timer();

        private Timer receiveTimeoutTimer = new Timer();

        private Timer sendTimeoutTimer = new Timer();

        /// <summary>
        /// Delegate fields kept beside the events of the same types.
        /// </summary>
        private EventDrivenTCPClient.delDataReceived dataReceivedHandler;

        private EventDrivenTCPClient.delConnectionStatusChanged connectionStatusChangedHandler;

        private IPAddress ip;

        /// <summary>
        /// A new instance starts as NeverConnected, which keeps it apart from one that was
        /// connected and later disconnected.
        /// </summary>
        private EventDrivenTCPClient.ConnectionStatus connectionState = EventDrivenTCPClient.ConnectionStatus.NeverConnected;

        private TcpClient client = null;

        /// <summary>
        /// Receive buffer of 16384 bytes. A single read into it can never return more than that, so
        /// a longer message arrives split across several reads.
        /// </summary>
        private byte[] dataBuffer = new byte[16384];

        private bool autoReconnect;

        private int port;

        /// <summary>
        /// With ASCII, characters outside the 7-bit range are sent as '?'. Set DataEncoding before
        /// sending text that needs them.
        /// </summary>
        private Encoding encoding = Encoding.ASCII;

        /// <summary>
        /// The same object is returned by SyncLock, so callers and this class lock on one monitor.
        /// </summary>
        private object syncLock = new object();

        private int reconnectInterval;

        /// <summary>You can subscribe for a event that is raised when new data arrived on the connection.</summary>
        public event EventDrivenTCPClient.delDataReceived DataReceived
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        /// <summary>You can subscribe for a event that is raised when the connection status changes.</summary>
        public event EventDrivenTCPClient.delConnectionStatusChanged ConnectionStatusChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        /// <summary>returns a object you can use to lock your code to make sure that onlyone send (from you) method runs at same time</summary>
        public object SyncLock { [MethodImpl(MethodImplOptions.NoInlining)] get { return default(object); } }

        /// <summary>Gets / sets the Text encoding.</summary>
        public Encoding DataEncoding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(Encoding);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// The setter is private, so only this class changes the state; callers observe it or
        /// subscribe to ConnectionStatusChanged.
        /// </summary>
        public EventDrivenTCPClient.ConnectionStatus ConnectionState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(EventDrivenTCPClient.ConnectionStatus);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
            }
        }

        public bool AutoReconnect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public int ReconnectInterval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// autoreconnect is true when the argument is omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventDrivenTCPClient(IPAddress ip, int port, bool autoreconnect = true)
        {
        }

        /// <summary>
        /// Runs on a timer thread, possibly while a socket callback is also running. Shared state
        /// should be changed only under syncLock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectTimeoutElapsed(object sender, ElapsedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReceiveTimeoutElapsed(object sender, ElapsedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendTimeoutElapsed(object sender, ElapsedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopTimers()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartReconnect()
        {
        }

        /// <summary>
        ///  Gets / sets the IP the Client is connecting or connected to.
        /// </summary>
        public IPAddress IP
        {
            // There is no setter; the address cannot be changed through this property.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(IPAddress);
            }
        }

        /// <summary>
        /// Gets / sets the Port the Client is connecting or connected to.
        /// </summary>
        public int Port
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public int ReceiveTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public int SendTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public int ConnectTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>Connect asynchronously using the IP and Port for this instance.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Connect()
        {
        }

        /// <summary>Disconnects the Client.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Disconnect()
        {
        }

        /// <summary>Sends the specified text to the connected host.</summary>
        /// <param name="data">The text.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Send(string data)
        {
        }

        /// <summary>
        /// Sends the specified data to the connected host.
        /// </summary>
        /// <param name="data">The data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Send(byte[] data)
        {
        }

        /// <summary>
        /// Disposes the Client and frees resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        /// <summary>
        /// The callbacks below follow the Begin/End pattern and run on thread-pool threads. A
        /// DataReceived or ConnectionStatusChanged subscriber that updates the UI must therefore
        /// marshal to the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginReceive()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectCallback(IAsyncResult ar)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisconnectCallback(IAsyncResult ar)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReconnectCallback(IAsyncResult ar)
        {
        }

        /// <summary>
        /// Called when asynchronous data was received by the client from its host.
        /// </summary>
        /// <param name="ar">the result of the asynchronous operation</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReceiveCallback(IAsyncResult ar)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendCallback(IAsyncResult ar)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendStringCallback(IAsyncResult ar)
        {
        }

        /// <summary>
        /// Asynchronusly called when a write operation completes.
        /// </summary>
        /// <param name="ar">the result of the asynchronous operation</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteCallback(IAsyncResult ar)
        {
        }

        /// <summary>
        /// The numbers are explicit, so a stored or compared value keeps its meaning. Add new
        /// states at the end instead of renumbering. Values 6 to 9 tell which step failed and why.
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
