/*
 * Accepts TCP clients on a port, collects each client's bytes until the data received so far ends
 * with byte 0x04, and hands each completed message to the ISimService on the thread pool, sending
 * back whatever it returns. Start runs Run on a background thread. Run binds on all IPv4 addresses
 * and loops, posting one BeginAccept at a time and waiting on allDone until AcceptCallback signals
 * that the accept has finished. Each accepted socket gets its own StateObject, and ReadCallback
 * posts the next receive after every non-empty read. Stop aborts the listening thread.
 */
using TalbeDor.Session.SimService;
using TalbeDor._SharedObjects.Log;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TalbeDor.Presentation.SimService {
    public class SimServiceHost {
        /// <summary>
        /// All fields are static, so every SimServiceHost shares them, and the constructor's values
        /// replace those of any earlier instance.
        /// </summary>
        private static Thread listenThread;
        private static ManualResetEvent allDone;
        private static ISimService simService;
        private static int port;

        public SimServiceHost(ISimService simService, int port) {
            allDone = new ManualResetEvent(false);
            SimServiceHost.simService = simService;
            SimServiceHost.port = port;
        }

        public void Start() {
            LogManager.Log("Starting service");
            listenThread = new Thread(this.Run);
            listenThread.IsBackground = true;
            listenThread.Start();
            LogManager.Log("Service started ok");
        }

        public void Stop() {
            try {
                LogManager.Log("Stopping service");
                listenThread.Abort();
                LogManager.Log("Service stopped ok");
            }
            catch (Exception ex) { LogManager.Log(ex); }
        }

        public void Run() {
            LogManager.Log("Running service");
            var listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try {
                var ipEndPoint = new IPEndPoint(IPAddress.Any, port);
                listener.Bind(ipEndPoint);
                // Up to 100 pending connections may queue before they are accepted.
                listener.Listen(100);
                while (true) {
                    // Reset before each BeginAccept so that WaitOne blocks until that accept
                    // completes. Any exception, such as a failed Bind, ends the loop, and the
                    // finally closes the listener.
                    allDone.Reset();
                    listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);
                    allDone.WaitOne();
                }
            }
            catch (Exception ex) {
                LogManager.Log(ex);
            }
            finally {
                listener.Close();
            }
        }

        public void AcceptCallback(IAsyncResult ar) {
            LogManager.Log("New client connected");
            // Signalled first so that Run can post the next accept while this client is still
            // being set up. If EndAccept then fails, the client is only logged.
            allDone.Set();
            var listener = (Socket)ar.AsyncState;
            Socket handler;
            try { handler = listener.EndAccept(ar); }
            catch (Exception ex) { LogManager.Log(ex); return; }
            var state = new StateObject();
            state.workSocket = handler;
            handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReadCallback), state);
        }

        public void ReadCallback(IAsyncResult ar) {
            var state = (StateObject)ar.AsyncState;
            var handler = state.workSocket;
            var read = 0;
            // A failed receive leaves read at 0, so the code below treats it like a disconnect and
            // closes the socket.
            try { read = handler.EndReceive(ar); }
            catch (Exception ex) { LogManager.Log(ex); }
            // Only the bytes this read filled are copied, because the next BeginReceive reuses the
            // shared receive buffer.
            var buffer = state.buffer.Take(read).ToArray();
            LogManager.Log("Received {0} bytes from client", read);
            if (read > 0) {
                if (state.pending.Length == 0) {
                    state.pending = buffer;
                }
                else {
                    // Appends the new chunk to what is pending: 4096 pending bytes plus a 100-byte
                    // chunk give a 4196-byte array.
                    var pendingBuffer = new byte[state.pending.Length + buffer.Length];
                    state.pending.CopyTo(pendingBuffer, 0);
                    buffer.CopyTo(pendingBuffer, state.pending.Length);
                    state.pending = pendingBuffer;
                }
                // A message counts as complete only when the last byte received so far is 0x04.
                // The 0x04 stays in the message that is passed on.
                var isCompleted = state.pending[state.pending.Length - 1] == '\x04';
                if (isCompleted) {
                    // The message is copied and pending is reset before the next receive is
                    // posted, so data arriving later starts a fresh message.
                    var message = state.pending.Clone() as byte[];
                    state.pending = new byte[0];
                    // Processing runs on the thread pool so receiving goes on meanwhile. Responses
                    // to several messages from one client may therefore be sent in any order.
                    ThreadPool.QueueUserWorkItem((x) => {
                        // The client may have gone and its socket been closed meanwhile.
                        try {
                            var remoteEndPoint = handler.RemoteEndPoint;
                            var response = simService.ProcessMessage(message);
                            Send(handler, response);
                        }
                        catch (Exception ex) { LogManager.Log(ex); }
                    });
                }
                else {
                    LogManager.Log("Waiting for remaining data, got {0} bytes", state.pending.Length);
                }
                // Posted only after the message is queued, so each connection has exactly one
                // receive outstanding.
                handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReadCallback), state);
            }
            else {
                LogManager.Log("Client has disconnected");
                handler.Close();
            }
        }

        private void Send(Socket handler, byte[] byteData) {
            handler.BeginSend(byteData, 0, byteData.Length, 0, new AsyncCallback(SendCallback), handler);
            LogManager.Log("Sent {0} bytes to client", byteData.Count());
        }

        private void SendCallback(IAsyncResult ar) {
            try {
                var handler = (Socket)ar.AsyncState;
                handler.EndSend(ar);
            }
            catch (Exception e) {
                LogManager.Log(e);
            }
        }

        private class StateObject {
            public const int BufferSize = 4096;
            public Socket workSocket;
            public byte[] buffer = new byte[BufferSize];
            public byte[] pending = new byte[0];
        }
    }
}
