/*
 * Drives EventDrivenTCPClient against a real loopback TcpListener started on port 0, so the system
 * picks a free port. Each test records every ConnectionStatusChanged value under a lock and waits
 * with Until instead of fixed sleeps. It then checks either the status sequence or the final
 * ConnectionState through connect, send, receive, host close, reconnect, timeout and refusal.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using Status = SOLTEBEX.EventDrivenTCPClient.ConnectionStatus;

namespace SOLTEBEX.Tests
{
    public class TcpClientTests
    {
        /// <summary>
        /// Polls every 20 ms for up to five seconds, then asserts once more, so a condition that is
        /// never met fails the test instead of hanging it.
        /// </summary>
        static void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!done() && DateTime.Now < end)
                Thread.Sleep(20);
            Assert.True(done());
        }

        /// <summary>A client of a listener on 127.0.0.1, with every status change recorded.</summary>
        static EventDrivenTCPClient Client(TcpListener server, List<Status> states, bool autoReconnect)
        {
            EventDrivenTCPClient c = new EventDrivenTCPClient(IPAddress.Loopback, ((IPEndPoint)server.LocalEndpoint).Port, autoReconnect);
            // The handler can run on another thread, so the list is locked on itself while adding.
            c.ConnectionStatusChanged += (sender, status) => { lock (states) states.Add(status); };
            return c;
        }

        static string Read(Socket s, int count)
        {
            byte[] b = new byte[count];
            int n = 0;
            // Receive may return fewer bytes than asked, so reading continues at offset n until
            // count bytes are in; 9 bytes arriving as 4 and 5 take two calls, the second at offset
            // 4 for 5 bytes.
            while (n < count)
                n += s.Receive(b, n, count - n, SocketFlags.None);
            return Encoding.ASCII.GetString(b);
        }

        [Fact]
        public void Connect_send_receive_and_disconnect()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            List<Status> states = new List<Status>();
            using (EventDrivenTCPClient c = Client(server, states, false))
            {
                string received = "";
                // The received text shares the states lock so Until reads it whole; appending
                // joins text split across several DataReceived calls.
                c.DataReceived += (sender, data) => { lock (states) received += (string)data; };
                c.Connect();
                // AcceptSocket blocks until the client connects, so Connect must come first.
                Socket peer = server.AcceptSocket();
                Until(() => c.ConnectionState == Status.Connected);
                c.Send("W 12.5 kg");
                Assert.Equal("W 12.5 kg", Read(peer, 9));
                c.Send(new byte[] { 1, 2, 3 });
                Assert.Equal("\u0001\u0002\u0003", Read(peer, 3));
                peer.Send(Encoding.ASCII.GetBytes("hello"));
                Until(() => { lock (states) return received == "hello"; });
                c.Disconnect();
                // A zero-byte Receive shows the peer saw the close before the statuses are
                // compared.
                Until(() => peer.Receive(new byte[1]) == 0);
                Assert.Equal(new[] { Status.Connecting, Status.Connected, Status.DisconnectedByUser }, states.ToArray());
            }
            server.Stop();
        }

        [Fact]
        public void Send_without_connection_reports_not_connected()
        {
            List<Status> states = new List<Status>();
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            using (EventDrivenTCPClient c = Client(server, states, false))
            {
                c.Send("x");
                Assert.Equal(Status.SendFail_NotConnected, c.ConnectionState);
                c.Send(new byte[] { 1 });
                // The test expects one entry for two failed sends with the same status.
                Assert.Equal(new[] { Status.SendFail_NotConnected }, states.ToArray());
            }
            server.Stop();
        }

        [Fact]
        public void Host_closing_is_reported_and_reconnected_when_asked()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            List<Status> states = new List<Status>();
            using (EventDrivenTCPClient c = Client(server, states, true))
            {
                c.ReconnectInterval = 100;
                c.Connect();
                // Closing the first accepted socket drops the link from the host side; the second
                // AcceptSocket waits for the automatic reconnect.
                server.AcceptSocket().Close();
                Socket again = server.AcceptSocket();
                Until(() => { lock (states) return states.Count >= 5; });
                // Only five statuses are compared because more follow once the reconnect
                // completes.
                Assert.Equal(new[] { Status.Connecting, Status.Connected, Status.DisconnectedByHost, Status.AutoReconnecting, Status.Connecting }, states.GetRange(0, 5).ToArray());
                Until(() => c.ConnectionState == Status.Connected);
                again.Close();
            }
            using (EventDrivenTCPClient c = Client(server, states, false))
            {
                c.Connect();
                server.AcceptSocket().Close();
                Until(() => c.ConnectionState == Status.DisconnectedByHost);
                // With autoReconnect false the state must still be DisconnectedByHost after the
                // pause.
                Thread.Sleep(300);
                Assert.Equal(Status.DisconnectedByHost, c.ConnectionState);
            }
            server.Stop();
        }

        [Fact]
        public void Refused_connection_and_receive_timeout_set_their_states()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            List<Status> states = new List<Status>();
            using (EventDrivenTCPClient c = Client(server, states, false))
            {
                c.ReceiveTimeout = 200;
                Assert.Equal(200, c.ReceiveTimeout);
                c.Connect();
                Socket peer = server.AcceptSocket();
                // The peer sends nothing, so after 200 ms the client reports a timeout; one byte
                // from the peer then restores Connected.
                Until(() => c.ConnectionState == Status.ReceiveFail_Timeout);
                peer.Send(new byte[] { 65 });
                Until(() => c.ConnectionState == Status.Connected);
                peer.Close();
            }
            // With the listener stopped, the next Connect is refused and ends in Error.
            server.Stop();
            using (EventDrivenTCPClient c = Client(server, states, false))
            {
                c.Connect();
                Until(() => c.ConnectionState == Status.Error);
            }
        }
    }
}
