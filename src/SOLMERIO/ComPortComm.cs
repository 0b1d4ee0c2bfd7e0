/*
 * Runs one serial link to the instrument. The constructor opens and configures the port, then
 * starts a sending thread that is the only code writing requests and reading answers. StartSession
 * queues one-shot frames in _outQueue, and StartPolling keeps repeating frames in _pollMessages.
 * Both collections are shared with the thread under their own locks, and _hasDataToSendEvent wakes
 * the thread early. Each request is written and its 8-byte answer, plus any CRC-checked payload,
 * is read back with retries. SendAnswerToParent or SendErrorNotify then reports the result, and
 * Stop ends the thread before the port is torn down.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Collections;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SOLMERIO
{
    /// <summary>
    /// Serial implementation of GeneralComm. Device opens one of these per port name while probing
    /// and keeps the instance whose answer wins.
    /// </summary>
    internal class ComPortComm : GeneralComm
    {
        private const int PORT_SPEED = 115200;
        private const int DEVICE_WAIT_TIME = 1000;
        /// <summary>
        /// 16 KiB driver buffers, so a long data-packet answer fits without overrunning the receive
        /// buffer.
        /// </summary>
        private const int SPECT_BUF_LEN = 16 * 1024;

        private SerialPort _port;
#pragma warning disable IDE0069 // Disposable fields should be disposed
        /// <summary>
        /// Base stream of the open port, kept so that Stop and SafeDisconnect can close it and stop
        /// its event loop directly.
        /// </summary>
        private readonly Stream _internalSerialStream;
#pragma warning restore IDE0069 // Disposable fields should be disposed
        private Thread _sendingThread;
        /// <summary>
        /// Signalled only by Stop. It is the first handle in SendThread's WaitAny, so index 0 means
        /// "exit".
        /// </summary>
        private AutoResetEvent _stopSendThreadEvent;
        /// <summary>
        /// Wakes SendThread at once when new work arrives, instead of waiting out the current
        /// sleepTime.
        /// </summary>
        private AutoResetEvent _hasDataToSendEvent;

        /// <summary>
        /// Milliseconds SendThread waits between cycles when nothing is polling or polling is
        /// suspended.
        /// </summary>
        const int SendIdleTime = 25;

        /// <summary>
        /// Builds an 8N1 port at 115200 baud with no handshaking, RTS and DTR off, and 500 ms read
        /// and write timeouts. It opens the port before anything else is initialised. If opening
        /// throws, no thread has been created yet and the exception reaches the caller;
        /// Device.Connect catches it and skips that port.
        /// </summary>
        public ComPortComm(Form parent, String portName)
        {
            _parent = parent;
            // Runs before the SerialPort object is created and opened.
            SerialPortFixer.Execute(portName);

            SerialPort port = new SerialPort(portName, PORT_SPEED, 
                                             Parity.None, 8, StopBits.One)
            {
                RtsEnable = false,
                DtrEnable = false,
                ReadTimeout = 500,
                WriteTimeout = 500,
                DiscardNull = false,
                ReadBufferSize = SPECT_BUF_LEN,
                WriteBufferSize = SPECT_BUF_LEN,
                Encoding = Encoding.UTF8,
                Handshake = Handshake.None,
                ReceivedBytesThreshold = 1
            };

            port.Open();
            // Any failure after Open must close the port again before rethrowing, or the OS handle
            // would stay held and the port would stay busy.
            try
            {
                _internalSerialStream = port.BaseStream;
                _port = port;

                // Accept data only after fixer has been applied
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
            }
            catch
            {
                Stream internalSerialStream = _internalSerialStream;
                if (internalSerialStream == null)
                {
                    // If BaseStream itself threw, the stream is looked up through the non-public
                    // field instead. If that field does not exist, the exception is rethrown
                    // without closing.
                    FieldInfo internalSerialStreamField = typeof(SerialPort).GetField("internalSerialStream", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (internalSerialStreamField == null)
                    {
                        throw;
                    }
                    internalSerialStream = (Stream)internalSerialStreamField.GetValue(port);
                }
                SafeDisconnect(port, internalSerialStream);
                throw;
            }
            
            

            // The queues, error handler and events are all created before the thread starts,
            // because SendThread reads them from its first iteration.
            _outQueue = new Queue();
            _pollMessages = new List<OutMessage>();

            _port.ErrorReceived += _port_ErrorReceived;

            this._lastError = new CommError((int)CommErrors.NoError, String.Empty);
            _stopSendThreadEvent = new AutoResetEvent(false);
            _hasDataToSendEvent = new AutoResetEvent(false);
            // The thread is started last. From then on SendMessage on this thread is the only
            // caller of Write and Read.
            _sendingThread = new Thread(SendThread);
            _sendingThread.Priority = ThreadPriority.AboveNormal;
            _sendingThread.Start();
        }

        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Always calls Stop, so the thread is ended and the port closed whether or not disposing
        /// is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            Stop();
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Safe to call more than once. The second call finds the thread finished and _port null,
        /// and returns.
        /// </summary>
        public override void Stop()
        {
            // Complete the working thread
            if (_sendingThread.IsAlive)
            {
                // The thread is joined before the port is closed, so no SendMessage can be using
                // the port while it is torn down.
                _stopSendThreadEvent.Set();
                _sendingThread.Join();
            }

            if (_port == null)
            {
                return;
            }
            // A port that is already closed is only dropped here. The queues are left as they are.
            if (_port.IsOpen == false)
            {
                _port = null;
                return;
            }

            // Stop a possibly active read or write operation in a microsoft recommended way
            lock (_port)
            {
                // Holding the port lock means SetMessageWaitTime cannot change the timeout while
                // the port is closing.
                SafeDisconnect(_port, _internalSerialStream);
            }

            _port = null;
            _outQueue.Clear();
            _pollMessages.Clear();
        }

        /// <summary>
        /// Suppresses finalization of both objects, stops the stream's event-loop thread, then
        /// closes the stream and the port in that order. Errors while closing are swallowed.
        /// </summary>
        private static void SafeDisconnect(SerialPort port, Stream internalSerialStream)
        {
            GC.SuppressFinalize(port);
            GC.SuppressFinalize(internalSerialStream);

            ShutdownEventLoopHandler(internalSerialStream);

            try
            {
                internalSerialStream.Close();
                port.Close();
            }
            catch
            {
                //catch any serial port closing error messages
            }
        }

        /// <summary>
        /// Reads the non-public eventRunner of the stream by reflection. If that field and the
        /// three runner fields named below exist, it sets endEventLoop to true. It then keeps
        /// setting waitCommEventWaitHandle, waking the loop, until eventLoopEndedSignal fires,
        /// checking every 2 s. If any field is missing, nothing is done.
        /// </summary>
        private static void ShutdownEventLoopHandler(Stream internalSerialStream)
        {
            try
            {
                FieldInfo eventRunnerField = internalSerialStream.GetType().GetField("eventRunner", BindingFlags.Instance | BindingFlags.NonPublic);
                if (eventRunnerField != null)
                {
                    object eventRunner = eventRunnerField.GetValue(internalSerialStream);
                    Type eventRunnerType = eventRunner.GetType();
                    FieldInfo endEventLoopField = eventRunnerType.GetField("endEventLoop", BindingFlags.Instance | BindingFlags.NonPublic);
                    FieldInfo eventLoopEndedSignalField = eventRunnerType.GetField("eventLoopEndedSignal", BindingFlags.Instance | BindingFlags.NonPublic);
                    FieldInfo waitCommEventWaitHandleField = eventRunnerType.GetField("waitCommEventWaitHandle", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (endEventLoopField != null && eventLoopEndedSignalField != null && waitCommEventWaitHandleField != null)
                    {
                        WaitHandle eventLoopEndedSignal = (WaitHandle)(eventLoopEndedSignalField.GetValue(eventRunner));
                        ManualResetEvent waitCommEventWaitHandle = (ManualResetEvent)(waitCommEventWaitHandleField.GetValue(eventRunner));
                        endEventLoopField.SetValue(eventRunner, true);
                        do
                        {
                            waitCommEventWaitHandle.Set();
                        }
                        while (!eventLoopEndedSignal.WaitOne(2000));
                    }
                }
            }
            catch
            {
                //catch any serial port closing error messages
            }
        }
        /// <summary>
        /// Returns an empty string once the port is stopped or closed, not null.
        /// </summary>
        public override string PortName
        {
            get
            {
                if (_port != null && _port.IsOpen)
                {
                    return _port.PortName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The message is queued with period 0. The id comes back unchanged with the answer in
        /// SendAnswerToParent, which is how Device routes replies.
        /// </summary>
        public override void StartSession(int id, DeviceFrame message)
        {
            lock (_outQueue)
            {
                _outQueue.Enqueue(new OutMessage(id, 0, message.GetBuffer()));
                _hasDataToSendEvent.Set();
            }
        }

        /// <summary>
        /// Requests beyond MAX_POLL_MESSAGES are silently dropped. This cap keeps SendThread's
        /// fixed-size snapshot array large enough for CopyTo.
        /// </summary>
        public override void StartPolling(int id, int period, DeviceFrame message)
        {
            lock (_pollMessages)
            {
                if (_pollMessages.Count < MAX_POLL_MESSAGES)
                {
                    _pollMessages.Add(new OutMessage(id, period, message.GetBuffer()));
                    _hasDataToSendEvent.Set();
                }
            }
        }

        /// <summary>
        /// Removes every entry with this id, including duplicates. SendThread works from a
        /// snapshot, so a removed message can still be sent once in the current cycle.
        /// </summary>
        public override void StopPolling(int id)
        {
            lock(_pollMessages)
            {
                _pollMessages.RemoveAll((mes) => mes.Id == id);
            }
        }

        /// <summary>
        /// Only clears the flag. SendThread still finishes any poll cycle it has started and keeps
        /// draining one-shot messages.
        /// </summary>
        public override void SuspendPolling()
        {
            _pollEnabled = false;
        }

        public override void ResumePolling()
        {
            _pollEnabled = true;
            // The event wakes the thread so polling restarts immediately rather than after the
            // idle wait.
            _hasDataToSendEvent.Set();
        }

        /// <summary>
        /// Changes ReadTimeout under the port lock. It does nothing if the port is gone or closed,
        /// and a value the port rejects is ignored, leaving the old timeout.
        /// </summary>
        public void SetMessageWaitTime(int wt)
        {
            if (_port == null)
            {
                return;
            }
            if (_port.IsOpen == false)
            {
                return;
            }
            lock (_port)
            {
                try
                {
                    _port.ReadTimeout = wt;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Each cycle waits for stop, new data or the timeout, sends every queued one-shot message,
        /// then sends each poll message that is due. The next wait is set to the soonest poll
        /// deadline.
        /// </summary>
        private void SendThread()
        {
            // Both a data signal and a timeout continue into the cycle. Only the stop event (index
            // 0) ends the thread.
            int sleepTime = SendIdleTime;
            // For random messages
            OutMessage[] outMessages = new OutMessage[MAX_POLL_MESSAGES];
            while (true)
            {
                #region Random Messages check
                // The handle array is rebuilt on every cycle. Its order fixes index 0 as the stop
                // event.
                int signaledIndex = WaitHandle.WaitAny(new WaitHandle[] { _stopSendThreadEvent, _hasDataToSendEvent }, sleepTime);
                // Stop command received
                if (signaledIndex == 0)
                {
                    return;
                }
                
                int outMessagesCount;
                lock(_outQueue)
                {
                    outMessagesCount = _outQueue.Count;
                }
                if(outMessagesCount > 0)
                {
                    do
                    {
                        OutMessage outMessage;
                        lock (_outQueue)
                        {
                            // The lock is held only around the Dequeue, so StartSession can keep
                            // enqueueing while a message is on the wire.
                            outMessage = (OutMessage)_outQueue.Dequeue();
                        }

                        if (SendMessage(outMessage) == false)
                        {
                            // After a failed send, the remaining queued messages stay in the queue
                            // for the next cycle. SendErrorNotify has already been raised.
                            break;
                        }
                        lock (_outQueue)
                        {
                            outMessagesCount = _outQueue.Count;
                        }
                        // 5 ms gap between consecutive one-shot requests.
                        Thread.Sleep(5);

                    } while (outMessagesCount != 0);
                }
                #endregion

                // For polling messages
                #region Polling Messages check
                if(_pollEnabled)
                {
                    // Poll messages are copied under the lock and sent outside it, so StartPolling
                    // and StopPolling never wait on serial I/O.
                    int messagesToSendCount;
                    lock (_pollMessages)
                    {
                        _pollMessages.CopyTo(outMessages);
                        messagesToSendCount = _pollMessages.Count;
                    }
                    // sleepTime becomes the smallest remaining time to any poll message. For
                    // example, with periods 100 and 250 both just sent, the next wait is 100 ms.
                    sleepTime = int.MaxValue;
                    for (int i = 0; i < messagesToSendCount; i++)
                    {
                        OutMessage message = outMessages[i];
                        int timeToNextActivation = message.GetTimeToNextActivation();
                        if (timeToNextActivation <= 0)
                        {
                            // Reload message timer
                            message.ReloadTimer();
                            // A message just sent is next due a full period from now.
                            timeToNextActivation = message.PollPeriod;
                            // Send message
                            if (SendMessage(message) == false)
                            {
                                // On a failed send, the rest of this poll cycle is skipped, and
                                // sleepTime keeps whatever minimum was reached so far.
                                break;
                            }
                        }
                        if (sleepTime > timeToNextActivation)
                        {
                            sleepTime = timeToNextActivation;
                        }
                    }
                    // No poll messages means no deadline, so the loop falls back to the 25 ms idle
                    // wait instead of waiting forever.
                    if (sleepTime == int.MaxValue)
                    {
                        sleepTime = SendIdleTime;
                    }
                }
                else
                {
                    sleepTime = SendIdleTime;
                }
                #endregion
            }
        }

        /// <summary>
        /// Sends one request and waits for a valid answer. Each attempt discards stale input,
        /// writes the body, reads an 8-byte header and, for a non-empty DataPacket, a payload with
        /// a trailing CRC. A timeout, parse error, Error command, empty DataPacket or CRC mismatch
        /// counts as a failed try. Any other exception reports an IO error and returns false at
        /// once. With NUM_TRIES retries there are NUM_TRIES + 1 attempts before a TimeOut error is
        /// reported.
        /// </summary>
        private bool SendMessage(OutMessage message)
        {
            DeviceFrame answerMessage = null;
            bool answerMessageParsed;
            byte[] extraRxData = null;
            // The header buffer is reused across attempts. DeviceFrame is built from it only after
            // all 8 bytes have arrived.
            byte[] answerMessageFrameBuf = new byte[8];
            
            // Send message
            message.SendTries = 0;
            while (true)
            {
                // Restarts the message's timer, so for poll messages the period is counted from
                // the latest send attempt.
                message.ReloadTimer();
                lock (_port)
                {
                    try
                    {
                        // Throws away bytes left from an earlier answer that timed out, so they
                        // are not read as this answer's header.
                        _port.DiscardInBuffer();
                        _port.Write(message.Body, 0, message.Body.Length);
                    }
                    catch
                    {
                        this.SendErrorNotify(new CommError((int)CommErrors.IO_Error, Properties.Resources.COMPortIOError));
                        return false;
                    }
                }

                // Receive answer
                int receivedCount = 0;
                answerMessageParsed = true;
                try
                {
                    lock (_port)
                    {
                        while (receivedCount < 8)
                        {
                            // Read may return fewer bytes than asked, so the loop keeps reading
                            // until 8 arrive. Each call can time out after ReadTimeout.
                            receivedCount += _port.Read(answerMessageFrameBuf, receivedCount, 8 - receivedCount);
                        }
                    }
                    answerMessage = new DeviceFrame(answerMessageFrameBuf);
                }
                catch (TimeoutException)
                {
                    answerMessageParsed = false;
                }
                catch (DeviceFrameParseException)
                {
                    answerMessageParsed = false;
                }
                catch
                {
                    this.SendErrorNotify(new CommError((int)CommErrors.IO_Error, Properties.Resources.COMPortIOError));
                    return false;
                }
                if (answerMessageParsed)
                {
                    if (answerMessage.Command == (int)DeviceFrame.Commands.Error)
                    {
                        answerMessageParsed = false;
                    }
                    else if(answerMessage.Command == (int)DeviceFrame.Commands.DataPacket)
                    {
                        if(answerMessage.Data == 0)
                        {
                            answerMessageParsed = false;
                        }
                        else
                        {
                            // The header's Data field counts 16-bit words, plus 2 CRC bytes. For
                            // example, Data = 3 gives 8 bytes: 6 data bytes, then the CRC.
                            int extraRxFrameLen = answerMessage.Data * 2 + 2;
                            extraRxData = new byte[extraRxFrameLen];
                            receivedCount = 0;
                            try
                            {
                                lock (_port)
                                {
                                    while (receivedCount < extraRxFrameLen)
                                    {
                                        receivedCount += _port.Read(extraRxData, receivedCount, extraRxFrameLen - receivedCount);
                                    }
                                }
                            }
                            catch(TimeoutException)
                            {
                                answerMessageParsed = false;
                            }
                            catch
                            {
                                this.SendErrorNotify(new CommError((int)CommErrors.IO_Error, Properties.Resources.COMPortIOError));
                                return false;
                            }
                            if(answerMessageParsed)
                            {
                                ushort calculatedCRC16 = DeviceFrame.ComputeCRC16(extraRxData, extraRxData.Length - 2);
                                // The CRC sits low byte first in the last two bytes and covers
                                // every byte before them.
                                ushort receivedCRC16 = Convert.ToUInt16(extraRxData[extraRxData.Length - 1] << 8 | extraRxData[extraRxData.Length - 2]);
                                if (calculatedCRC16 != receivedCRC16)
                                {
                                    answerMessageParsed = false;
                                }
                            }
                        }
                    }
                }
                if (answerMessageParsed == false)
                {
                    message.SendTries++;
                    if (message.SendTries > NUM_TRIES)
                    {
                        this.SendErrorNotify(new CommError((int)CommErrors.TimeOut, Properties.Resources.RemoteDoesNotAnswer));
                        return false;
                    }
                }
                else
                {
                    break;
                }
            }

            // extraRxData is null unless the answer was a DataPacket with a payload.
            SendAnswerToParent(message.Id, answerMessage, extraRxData);
            return true;
        }

        /// <summary>
        /// Maps the five serial line-error kinds to CommError codes with resource texts. Any other
        /// kind is ignored. The port raises this event on its own thread, not on SendThread.
        /// </summary>
        private void _port_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            switch(e.EventType)
            {
                case SerialError.Frame:
                    SendErrorNotify(new CommError((int)CommErrors.Frame, Properties.Resources.COMPortFrameError));
                    break;
                case SerialError.Overrun:
                    SendErrorNotify(new CommError((int)CommErrors.Overrun, Properties.Resources.COMPortOverrun));
                    break;
                case SerialError.RXParity:
                    SendErrorNotify(new CommError((int)CommErrors.Parity, Properties.Resources.COMPortParityError));
                    break;
                case SerialError.RXOver:
                    SendErrorNotify(new CommError((int)CommErrors.RXOver, Properties.Resources.BufferOverflow));
                    break;
                case SerialError.TXFull:
                    SendErrorNotify(new CommError((int)CommErrors.TXFull, Properties.Resources.TransmitOverflow));
                    break;
            }
        }
    }
}
