/*
 * Finds a device over UDP, opens a TCP link to whichever address answers, and then exchanges
 * 8-byte command frames with it. FindDevices starts a background thread running ServerSearch,
 * which finds the device, connects, and then works as a scheduler that puts due poll messages into
 * _outQueue. Only the head of _outQueue is ever on the wire: BeginSendMessageFromTop writes it,
 * SendCallback waits for data, and ReadCallback assembles the answer, then removes the head and
 * starts the next. Both _outQueue and _pollMessages are shared between the search thread, socket
 * callbacks and callers, and are locked on every access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    class NetComm : GeneralComm
    {
        const int SERVER_UDP_PORT = 12005, SERVER_TCP_PORT = 12000, DEFAULT_COMM_TIMEOUT = 1000;
        const int SendIdleTime = 25;
        /// <summary>
        /// Background thread running ServerSearch; while it is alive, FindDevices refuses to start
        /// another search.
        /// </summary>
        Thread ServerExchange = null;
        TcpClient TCPClient;
        /// <summary>
        /// Set by ConnectCallback whether or not the connect succeeded, so ServerSearch never waits
        /// on it forever.
        /// </summary>
        ManualResetEvent connectDone;
        /// <summary>
        /// Auto-reset: StartPolling and ResumePolling set it so the scheduler loop wakes early and
        /// recomputes its wait instead of sleeping out the remaining time.
        /// </summary>
        AutoResetEvent _hasPollMessagesEvent;
        DeviceFrame _devicesConnectCommand;
        volatile int mTime;

        /// <summary>
        /// The queues and events are created once here and reused across Stop/FindDevices cycles.
        /// </summary>
        public NetComm(Form parent) : base()
        {
            _parent = parent;
            _outQueue = new Queue();
            _pollMessages = new List<OutMessage>();
            _hasPollMessagesEvent = new AutoResetEvent(false);
            connectDone = new ManualResetEvent(false);
        }

        /// <summary>
        /// Aborts the search thread and waits at most 2000 ms for it, then closes the link and
        /// empties both queues. TCPClient becomes null, so callbacks still pending find no client
        /// and end in their catch blocks.
        /// </summary>
        public override void Stop()
        {
            if (ServerExchange != null && ServerExchange.IsAlive)
            {
                ServerExchange.Abort();
                ServerExchange.Join(2 * DEFAULT_COMM_TIMEOUT);
            }
            if (TCPClient != null)
            {
                if (TCPClient.Connected)
                {
                    TCPClient.GetStream().Close();
                }
                TCPClient.Close();
            }
            TCPClient = null;
            _outQueue.Clear();
            _pollMessages.Clear();
        }

        /// <summary>
        /// Returns false when a search is already running or the command is null, otherwise stores
        /// the command for the thread and starts it. The result only tells whether a search
        /// started; success or failure arrives later through SendAnswerToParent or SendErrorNotify.
        /// </summary>
        public bool FindDevices(DeviceFrame pollCmd)
        {
            if (ServerExchange != null && ServerExchange.IsAlive) return false;

            if (pollCmd == null) return false;
            _devicesConnectCommand = pollCmd;

            ServerExchange = new Thread(ServerSearch);
            ServerExchange.Start();

            return true;
        }

        /// <summary>
        /// The remote IP address while connected, otherwise an empty string.
        /// </summary>
        public override string PortName
        {
            get
            {
                if (TCPClient != null && TCPClient.Connected)
                {
                    return ((IPEndPoint)TCPClient.Client.RemoteEndPoint).Address.ToString();
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// Runs on its own thread. Each pass sends the first 8 bytes of the connect command to the
        /// configured address on the UDP port and waits up to 1000 ms for a reply. The reply's
        /// sender then gets an asynchronous TCP connect. A timeout only leads to another pass after
        /// a 1000 ms sleep. Once the link drops, the thread reports an error and exits, so a new
        /// search needs another FindDevices call.
        /// </summary>
        private void ServerSearch()
        {
            const int IDLE_TIME = 25;
            int actualWaitTime = IDLE_TIME;
            // Sized to MAX_POLL_MESSAGES, the same cap StartPolling enforces, so CopyTo below
            // always fits.
            OutMessage[] pollData = new OutMessage[MAX_POLL_MESSAGES];

            IPEndPoint ServerAddress = new IPEndPoint(IPAddress.Parse(Settings.Default.DeviceAddress), SERVER_UDP_PORT);
            UdpClient ServerSearcher = new UdpClient();
            ServerSearcher.EnableBroadcast = true;
            ServerSearcher.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, DEFAULT_COMM_TIMEOUT);
            ServerSearcher.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, DEFAULT_COMM_TIMEOUT);
            ServerSearcher.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
            IPEndPoint serverIP = new IPEndPoint(IPAddress.Any, 0);
            TCPClient = null;
            while (true)
            {
                try
                {
                    ServerSearcher.Send(_devicesConnectCommand.GetBuffer(), 8, ServerAddress);

                    // Fills serverIP with the sender of the reply; that address is the one the TCP
                    // connection goes to.
                    byte[] rawAnswer = ServerSearcher.Receive(ref serverIP);

                    TCPClient = new TcpClient();
                    connectDone.Reset();
                    TCPClient.BeginConnect(serverIP.Address, SERVER_TCP_PORT, new AsyncCallback(ConnectCallback), TCPClient);
                    do 
                    {
                    } 
                    while (!connectDone.WaitOne(DEFAULT_COMM_TIMEOUT));

                    // Captured before the loop so the final error can tell a lost link apart from
                    // a connect that never succeeded.
                    bool wasConnected = TCPClient.Connected;
                    // Reports the discovery reply to the parent with id 0. If the reply does not
                    // parse, the catch below drops the connection.
                    if (TCPClient.Connected) SendAnswerToParent(0, new DeviceFrame(rawAnswer), null);

                    while (TCPClient.Connected)
                    {
                        // Sleeps until the earliest poll message is due, or until StartPolling or
                        // ResumePolling signals.
                        _hasPollMessagesEvent.WaitOne(actualWaitTime);

                        if (_pollEnabled)
                        {
                            int pollMessagesLength;
                            // Snapshot under lock so StartPolling and StopPolling can change the
                            // list while this pass works on the copy.
                            lock (_pollMessages)
                            {
                                _pollMessages.CopyTo(pollData, 0);
                                pollMessagesLength = _pollMessages.Count;
                            }
                            // Starts as the largest value and shrinks to the smallest
                            // time-to-next-activation. For example, messages due in 40 ms and 250
                            // ms give a 40 ms wait.
                            actualWaitTime = int.MaxValue;
                            for (int i = 0; i < pollMessagesLength; ++i)
                            {
                                OutMessage currentMessage = pollData[i];

                                int actualTime = currentMessage.GetTimeToNextActivation();
                                if (actualTime <= 0 && Queue.Synchronized(_outQueue).Contains(currentMessage)) actualTime = currentMessage.PollPeriod; // still queued (its answer is late): no second copy to share and reset its tries
                                else if (actualTime <= 0)
                                {
                                    currentMessage.ReloadTimer();
                                    currentMessage.SendTries = 0;
                                    actualTime = currentMessage.PollPeriod;

                                    int queueSize = 0;
                                    lock (_outQueue)
                                    {
                                        Queue.Synchronized(_outQueue).Enqueue(currentMessage);
                                        queueSize = Queue.Synchronized(_outQueue).Count;
                                    }
                                    // A size of 1 means nothing was in flight, so the send chain
                                    // must be started here. Otherwise ReadCallback sends it after
                                    // the current answer.
                                    if (queueSize == 1) BeginSendMessageFromTop();
                                }

                                if (actualWaitTime > actualTime) actualWaitTime = actualTime;
                            }
                            // No poll messages left, so the loop falls back to checking every 25
                            // ms.
                            if (actualWaitTime == int.MaxValue) actualWaitTime = IDLE_TIME;
                        }
                        else actualWaitTime = IDLE_TIME;
                    }
                    ServerSearcher.Close();
                    SendErrorNotify(wasConnected ? new CommError((int)CommErrors.ConnectionFailed, Resources.ConnectionLost) : new CommError((int)CommError.ErrorCodes.SocketError, Resources.SocketError));
                    break;
                }
                catch (SocketException sEx)
                {
                    if (sEx.ErrorCode == 10060) // actual connection timeout while sending UDP datagrams 
                    {
                        // do nothing
                    }
                    else
                    {
                        ServerSearcher.Close();
                        if (TCPClient != null)
                        {
                            if (TCPClient.Connected) TCPClient.GetStream().Close();
                            TCPClient.Close();
                        }
                        SendErrorNotify(new CommError((int)CommError.ErrorCodes.SocketError, Resources.SocketError));
                        break;
                    }
                }
                catch (DeviceFrameParseException)
                {
                    if (TCPClient.Connected) TCPClient.GetStream().Close(); // the reply does not parse: drop its connection, search again
                    TCPClient.Close();
                }
                catch
                {
                    ServerSearcher.Close();
                    if (TCPClient != null)
                    {
                        if (TCPClient.Connected) TCPClient.GetStream().Close();
                        TCPClient.Close();
                    }
                    break;
                }
                Thread.Sleep(DEFAULT_COMM_TIMEOUT);
            }
        }

        /// <summary>
        /// Connect errors are swallowed here; ServerSearch judges the outcome by
        /// TCPClient.Connected after the event is set.
        /// </summary>
        public void ConnectCallback(IAsyncResult ar)
        {
            TcpClient client = (TcpClient)ar.AsyncState;

            try
            {
                client.EndConnect(ar);
            } 
            catch { }
            connectDone.Set();
        }

        /// <summary>
        /// Receives an answer in two phases. The 8-byte header goes into data, and for data packets
        /// a further extension goes into extraData. At the end, compl removes the head message and
        /// reports the answer, while compl_with_error resends the same head message through
        /// BeginSendMessageFromTop, which counts the try.
        /// </summary>
        public void ReadCallback(IAsyncResult ar)
        {
            StateObject stateObj = (StateObject)ar.AsyncState;
            NetworkStream listener = stateObj.stream;
            bool compl = false, compl_with_error = false;

            try
            {
                int rec = stateObj.stream.EndRead(ar);
                // Zero bytes means the peer closed the link. No retry follows; ServerSearch sees
                // Connected turn false and reports the loss.
                if (rec == 0)
                {
                    if (listener != null) listener.Close();
                    TCPClient?.Close();
                    return;
                }

                stateObj.BytesRead += rec;
                if (stateObj.recPhase == StateObject.ReceiptionPhases.COMMAND)
                {
                    // Short reads keep the phase and request only the rest. For example, after 5
                    // bytes the else branch asks for 3 more at offset 5.
                    if (stateObj.BytesRead >= 8)
                    {
                        stateObj.answer = new DeviceFrame(stateObj.data);
                        if (stateObj.answer.Command == (int)DeviceFrame.Commands.Error)
                        {
                            compl_with_error = true;
                        }
                        else if (stateObj.answer.Command == (int)DeviceFrame.Commands.DataPacket)
                        {
                            if (stateObj.answer.Data == 0)
                            {
                                compl_with_error = true;
                            }
                            else
                            {
                                // Data counts 16-bit words, plus 2 CRC bytes. For example, Data =
                                // 4 needs 4*2+2 = 10 bytes.
                                int extLength = stateObj.answer.Data * 2 + 2;
                                stateObj.extraData = new byte[extLength];
                                stateObj.BytesRead = 0;
                                stateObj.recPhase = StateObject.ReceiptionPhases.EXTRA_DATA;
                                // At most 8 bytes are requested at first; the EXTRA_DATA branch
                                // reads whatever remains.
                                stateObj.stream.BeginRead(stateObj.extraData, 0, Math.Min(8, extLength), new AsyncCallback(ReadCallback), stateObj);
                            }
                        }
                        else
                        {
                            compl = true;
                        }
                    }
                    else stateObj.stream.BeginRead(stateObj.data, stateObj.BytesRead, 8 - stateObj.BytesRead, new AsyncCallback(ReadCallback), stateObj);

                }
                else if (stateObj.recPhase == StateObject.ReceiptionPhases.EXTRA_DATA)
                {
                    if (stateObj.BytesRead >= stateObj.extraData.Length)
                    {
                        // The CRC covers every byte but the last two.
                        ushort crc = DeviceFrame.ComputeCRC16(stateObj.extraData, stateObj.extraData.Length - 2);
                        // The received CRC is stored low byte first. For example, trailing bytes
                        // 0x34, 0x12 give 0x1234.
                        ushort crc_rec = Convert.ToUInt16((stateObj.extraData[stateObj.extraData.Length - 1] << 8) | stateObj.extraData[stateObj.extraData.Length - 2]);
                        if (crc != crc_rec)
                        {
                            compl_with_error = true;
                        }
                        else compl = true;
                    }
                    else stateObj.stream.BeginRead(stateObj.extraData, stateObj.BytesRead, stateObj.extraData.Length - stateObj.BytesRead, new AsyncCallback(ReadCallback), stateObj);
                }
            }
            catch (System.IO.IOException ioEx) when (ioEx.InnerException is SocketException sEx) // the stream wraps socket errors
            {
                if (sEx.ErrorCode == 10060) // receipt timeout
                {
                    compl_with_error = true;
                }
                else
                {
                    // Any other socket error ends the session: the link is closed and both queues
                    // are emptied, so nothing is resent.
                    if (listener != null) listener.Close();
                    TCPClient?.Close();
                    lock (_outQueue)
                    {
                        Queue.Synchronized(_outQueue).Clear();
                    }
                    lock (_pollMessages)
                    {
                        _pollMessages.Clear();
                    }
                }
            }
            catch (DeviceFrameParseException)
            {
                compl_with_error = true;
            }
            catch
            {
                if (listener != null) listener.Close();
                TCPClient?.Close(); // null once Stop() has run: a read pending then ends here
                lock (_outQueue)
                {
                    Queue.Synchronized(_outQueue).Clear();
                }
                lock (_pollMessages)
                {
                    _pollMessages.Clear();
                }
            }

            if (compl)
            {
                bool hasNext;
                lock (_outQueue)
                {
                    // The head is removed only now that its answer is complete; until then it
                    // stays queued for retries.
                    if (Queue.Synchronized(_outQueue).Count > 0) Queue.Synchronized(_outQueue).Dequeue(); // forget request
                    hasNext = Queue.Synchronized(_outQueue).Count > 0; // else the next StartSession sends it
                }
                // The answer is reported with the id of the request that was sent.
                SendAnswerToParent(stateObj.messageId, stateObj.answer, stateObj.extraData);
                Thread.Sleep(1);
                if (hasNext) BeginSendMessageFromTop();
            }
            else if (compl_with_error)
            {
                BeginSendMessageFromTop();
            }
        }

        /// <summary>
        /// Sends the head of _outQueue without removing it, so a retry resends the same message.
        /// Each call counts one try. With NUM_TRIES of 3, sends happen on tries 1 and 2, and the
        /// third call gives up, clears both queues and reports that the device does not answer.
        /// </summary>
        private void BeginSendMessageFromTop()
        {
            OutMessage outCommand = null;
            lock (_outQueue)
            {
                if (Queue.Synchronized(_outQueue).Count > 0)
                {
                    outCommand = (OutMessage)Queue.Synchronized(_outQueue).Peek();
                }
            }

            if (outCommand == null) return;

            outCommand.SendTries++;
            if (outCommand.SendTries >= NUM_TRIES)
            {
                lock (_outQueue)
                {
                    Queue.Synchronized(_outQueue).Clear();
                }
                lock (_pollMessages)
                {
                    _pollMessages.Clear();
                }
                SendErrorNotify(new CommError((int)CommError.ErrorCodes.SlaveNotResponding, Resources.RemoteDoesNotAnswer));
            }
            else
            {
                NetworkStream listener = TCPClient.GetStream();
                StateObject stateObj = new StateObject(listener);
                stateObj.messageId = outCommand.Id;

                try
                {
                    // Only the first 8 bytes of the body are written.
                    listener.BeginWrite(outCommand.Body, 0, 8, new AsyncCallback(SendCallback), stateObj);
                }
                catch
                {
                    if (listener != null) listener.Close();
                    TCPClient?.Close();
                    lock (_outQueue)
                    {
                        Queue.Synchronized(_outQueue).Clear();
                    }
                    lock (_pollMessages)
                    {
                        _pollMessages.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Once the write completes, waits for the answer to start arriving, then begins reading
        /// the 8-byte header.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            StateObject stateObj = (StateObject)ar.AsyncState;
            NetworkStream listener = stateObj.stream;

            try
            {
                listener.EndWrite(ar);
                listener.ReadTimeout = DEFAULT_COMM_TIMEOUT;
                // Poll takes microseconds, so the 1000 ms timeout becomes 1,000,000.
                if (!TCPClient.Client.Poll(listener.ReadTimeout * 1000, SelectMode.SelectRead)) BeginSendMessageFromTop(); // receipt timeout (an asynchronous read has none): send again
                else listener.BeginRead(stateObj.data, 0, 8, new AsyncCallback(ReadCallback), stateObj);
            }
            catch
            {
                listener.Close();
                TCPClient?.Close();
                lock (_outQueue)
                {
                    Queue.Synchronized(_outQueue).Clear();
                }
                lock (_pollMessages)
                {
                    _pollMessages.Clear();
                }
            }
        }

        /// <summary>
        /// Ignored while not connected. Queues a one-shot message with period 0 and starts sending
        /// only if the queue was empty before; otherwise it waits behind the message in flight.
        /// </summary>
        public override void StartSession(int id, DeviceFrame message) 
        {
            if (TCPClient == null) return;
            if (!TCPClient.Connected) return;

            int queueSize = 0;
            lock (_outQueue)
            {
                _outQueue.Enqueue(new OutMessage(id, 0, message.GetBuffer()));
                queueSize = _outQueue.Count;
            }
            if (queueSize == 1) BeginSendMessageFromTop();
        }

        /// <summary>
        /// Requests beyond MAX_POLL_MESSAGES are dropped silently. Duplicate ids are allowed.
        /// </summary>
        public override void StartPolling(int id, int period, DeviceFrame message) 
        {
            lock (_pollMessages)
            {
                if (_pollMessages.Count < MAX_POLL_MESSAGES)
                {
                    _pollMessages.Add(new OutMessage(id, period, message.GetBuffer()));
                    _hasPollMessagesEvent.Set();
                }
            }
        }

        /// <summary>
        /// Removes every poll message with the id. A copy already queued is still sent and
        /// answered.
        /// </summary>
        public override void StopPolling(int id) 
        {
            lock (_pollMessages)
            {
                _pollMessages.RemoveAll(mes => (mes.Id == id));
            }
        }

        /// <summary>
        /// The scheduler stops queueing poll messages; messages already queued are still sent.
        /// </summary>
        public override void SuspendPolling()
        {
            _pollEnabled = false;
        }

        /// <summary>
        /// The signal makes the scheduler queue due messages at once instead of after its idle
        /// wait.
        /// </summary>
        public override void ResumePolling()
        {
            _pollEnabled = true;
            _hasPollMessagesEvent.Set();
        }
    }

    /// <summary>
    /// Receive state for one request. It is created per send in BeginSendMessageFromTop and passed
    /// through the write and read callbacks.
    /// </summary>
    public class StateObject
    {
        public NetworkStream stream;
        /// <summary>
        /// data holds the 8-byte header; extraData is allocated only after a data-packet header
        /// gives its length.
        /// </summary>
        public byte[] data = new byte[8], extraData;
        public int messageId;
        public ReceiptionPhases recPhase;
        /// <summary>
        /// Counts bytes within the current phase and is reset to 0 when the phase changes to
        /// EXTRA_DATA.
        /// </summary>
        public int BytesRead;
        public DeviceFrame answer;

        public enum ReceiptionPhases
        {
            COMMAND = 0,
            EXTRA_DATA = 1
        }
        public StateObject(NetworkStream ns)
        {
            stream = ns;
        }
    }
}
