/*
 * Runs the instrument from a hidden form. Connect probes for the device by sending a
 * firmware-version query on every serial port (or through NetComm). The first non-zero answer
 * wins: that link becomes _Comm and is re-subscribed to the working handlers. procTimer ends the
 * probe after 2.5 s, retrying once with MainBoardID as the address before reporting failure.
 * Measurement methods queue command frames on _Comm, and _CPComm_OnAnswerReceived routes the
 * answers by session id. A spectrum is collected in chunks into spectrumBuf, while plain answers
 * go through ParseIncoming. Results are reported through one shared OnDeviceReceiveEventArgs
 * instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace SOLMERIO
{
    /// <summary>
    /// A single instance is reused for every OnDeviceReceive event, so fields set by earlier events
    /// (such as RxBuffer) stay in place until overwritten.
    /// </summary>
    public class OnDeviceReceiveEventArgs : EventArgs
    {
        /// <summary>
        /// NoError for results. For link failures, this is the code from the failing comm, after
        /// all communication has been stopped.
        /// </summary>
        public CommErrors ErrorCode;
        public DeviceFrame RxMessage;
        /// <summary>
        /// Spectrum words in display order, filled only when a spectrum or dark spectrum transfer
        /// completes.
        /// </summary>
        public ushort[] RxBuffer;
        public DeviceParametersList DeviceParametersList;
        public int CommandQueueCount;
    }

    public class OnDeviceConnectEventArgs : EventArgs
    {
        /// <summary>
        /// NoError on success, NoCommPorts when no port exists or none could be opened,
        /// ConnectionFailed when no probe answered.
        /// </summary>
        public CommErrors ErrorCode;
        public string PortName;
    }

    public delegate void OnDeviceReceiveHandler(object sender, OnDeviceReceiveEventArgs e);
    public delegate void OnDeviceConnectHandler(object sender, OnDeviceConnectEventArgs e);

    /// <summary>
    /// A Form, so it has a window handle.
    /// </summary>
    public class Device : Form
    {
        public event OnDeviceReceiveHandler OnDeviceReceive;
        public event OnDeviceConnectHandler OnDeviceConnect;
        /// <summary>
        /// Set only when a probe answer picks a link, and cleared by StopCommunications. Every
        /// measurement method returns without action while it is false.
        /// </summary>
        public bool IsDeviceConnected;
        /// <summary>
        /// True from GetSpectrum or GetDarkSpectrum until the spectrum is delivered or a comm error
        /// stops the link.
        /// </summary>
        public bool IsDeviceBusy;

        /// <summary>
        /// Board address used in the firmware-version probe. It starts at InterfaceBoardID and is
        /// switched to MainBoardID for the second probe round.
        /// </summary>
        private byte frontInterfaceID;
        /// <summary>
        /// Stays 0 until a hardware-revision answer arrives. Until then the sensitivity methods use
        /// the commands for revisions below 48.
        /// </summary>
        private ushort Hardware_Rev;

        /// <summary>
        /// Ids passed to StartSession or StartPolling and returned with each answer, so
        /// _CPComm_OnAnswerReceived can tell which request an answer belongs to.
        /// </summary>
        private enum SessionIDS
        {
            NORMAL,
            SETUP,
            POLL_READY,
            POLL_DARK_READY,
            SPECTRUM,
            DARK_SPECTRUM
        }

        public const ushort SpectrumDataLen = 3647;
        /// <summary>
        /// Number of spectrum words a transfer must reach before it is delivered. It is also the
        /// end index in the first chunk request.
        /// </summary>
        private const int IPBufferSize = 3647; //линеек с информацией
        /// <summary>
        /// Raw spectrum bytes, two per pixel, filled chunk by chunk at SpectrumDataPos.
        /// </summary>
        private byte[] spectrumBuf;

        /// <summary>
        /// Probe links, one per port that opened. The array is dropped once the probe round ends.
        /// </summary>
        private GeneralComm[] _commThreads;
        private GeneralComm _Comm;

        private OnDeviceReceiveEventArgs DeviceReceiveEventArgs;

        private bool _spectrumDataReverse; //Порядок следования бит в короткой посылке с интерфейсной платы

        /// <summary>
        /// Byte offset in spectrumBuf where the next chunk is copied. It is reset to 0 when a ready
        /// poll succeeds.
        /// </summary>
        private int SpectrumDataPos;
        
        private bool _isLocal = true;

        /// <summary>
        /// Public fields used as frame addresses, so changing them redirects later commands.
        /// </summary>
        public byte MainBoardID = 0x20;
        public byte InterfaceBoardID = 0x40;

        public Device()
        {
            InitializeComponent();
            IsDeviceConnected = false;
            IsDeviceBusy = false;
            frontInterfaceID = InterfaceBoardID;
            DeviceReceiveEventArgs = new OnDeviceReceiveEventArgs();
            DeviceReceiveEventArgs.DeviceParametersList = new DeviceParametersList();
            spectrumBuf = new byte[2 * Spectrum.CCDPixels];
        }

        public bool IsLocal
        {
            get
            {
                return _isLocal;
            }
        }

        /// <summary>
        /// Returns true when probing has started, not when a device was found. The result arrives
        /// later through OnDeviceConnect. Any earlier links are stopped first.
        /// </summary>
        public bool Connect(bool toUSB)
        {
            // Show then Hide creates the window handle before this form is passed as the parent of
            // any comm object, without leaving it visible.
            if (this.IsHandleCreated == false)
            {
                this.Show();
                this.Hide();
            }

            StopCommunications();
            _isLocal = toUSB;

            if (toUSB)
            {
                string[] portNames = SerialPort.GetPortNames();
                if (portNames.Length == 0)
                {
                    OnDeviceConnectEventArgs args = new OnDeviceConnectEventArgs();
                    args.ErrorCode = CommErrors.NoCommPorts;
                    OnDeviceConnect(this, args);
                    return false;
                }

                // Ports that fail to open are skipped. threadCount counts only the links that
                // opened.
                _commThreads = new ComPortComm[portNames.Length];

                int threadCount = 0;
                // One probe frame, addressed to frontInterfaceID, is shared by all ports. Its
                // session id 0 matches SessionIDS.NORMAL.
                DeviceFrame message = new DeviceFrame(this.frontInterfaceID, DeviceCommands.ISM_COM_GET_STATUS_PARAMETER, (ushort)StatusID.ISM_COM_STATUS_FW_VER, 0);
                foreach (String name in portNames)
                {
                    try
                    {
                        // The probe answer handler is attached before StartSession, so a fast
                        // reply cannot arrive before anything is listening.
                        ComPortComm commThread = new ComPortComm(this, name);
                        _commThreads[threadCount++] = commThread;
                        commThread.OnAnswerReceived += OnPollingAnswerReceived;
                        commThread.StartSession(0, message);
                    }
                    catch
                    {
                    }
                }
                if (threadCount == 0)
                {
                    _commThreads = null;
                    OnDeviceConnectEventArgs args = new OnDeviceConnectEventArgs();
                    args.ErrorCode = CommErrors.NoCommPorts;
                    OnDeviceConnect(this, args);
                    return false;
                }
            }
            else
            {
                // The network path probes through NetComm.FindDevices, and link errors are
                // reported from the start.
                _Comm = new NetComm(this);
                _Comm.OnAnswerReceived += OnPollingAnswerReceived;
                _Comm.OnCommError += _CPComm_OnCommError;
                ((NetComm)_Comm).FindDevices(new DeviceFrame(this.frontInterfaceID, DeviceCommands.ISM_COM_GET_STATUS_PARAMETER, (ushort)StatusID.ISM_COM_STATUS_FW_VER, 0));
            }
            // One-shot 2.5 s deadline for the probe round, handled in procTimer_Tick.
            this.procTimer.Interval = 2500;
            this.procTimer.Start();
            return true;
        }

        /// <summary>
        /// Any error on the chosen link stops all communication, clears the busy flag and reports
        /// the code through OnDeviceReceive.
        /// </summary>
        private void _CPComm_OnCommError(object sender, CommError error)
        {
            StopCommunications();
            this.IsDeviceBusy = false;
            DeviceReceiveEventArgs.ErrorCode = (CommErrors)error.ErrorCode;
            OnDeviceReceive(this, DeviceReceiveEventArgs);
        }

        /// <summary>
        /// Shared by every probe link. The first firmware-version answer with non-zero Data selects
        /// its sender as _Comm.
        /// </summary>
        private void OnPollingAnswerReceived(object sender, int sessionId, DeviceFrame answer, byte[] extraData)
        {
            // Once a link is chosen, late answers from the other ports are ignored.
            if (this.IsDeviceConnected)
            {
                return;
            }
            if (answer.Command == DeviceCommands.ISM_COM_GET_STATUS_PARAMETER && answer.Addr == (ushort)StatusID.ISM_COM_STATUS_FW_VER)
            {
                if (answer.Data != 0)
                {
                    // Defeat the rest of polling threads
                    _Comm = (GeneralComm)sender;
                    // The chosen link is bound to the working handlers, so its later answers go to
                    // _CPComm_OnAnswerReceived instead of here.
                    _Comm.ResetSubscriptions();
                    _Comm.OnAnswerReceived += _CPComm_OnAnswerReceived;
                    _Comm.OnCommError += _CPComm_OnCommError;

                    this.IsDeviceConnected = true;
                    OnDeviceConnectEventArgs args = new OnDeviceConnectEventArgs();
                    args.ErrorCode = CommErrors.NoError;
                    args.PortName = _Comm.PortName;
                    GlobVar.ConnectPort = _Comm.PortName;
                    OnDeviceConnect(this, args);
                }
            }
        }

        /// <summary>
        /// Clears the connected flag first, then stops the chosen link and every probe link. _Comm
        /// keeps its reference, and a second Stop on a serial link returns without action.
        /// </summary>
        public void StopCommunications()
        {
            this.IsDeviceConnected = false;
            if (_Comm != null)
            {
                _Comm.Stop();
            }
            if (_commThreads != null)
            {
                foreach (ComPortComm thread in _commThreads)
                {
                    if (thread != null)
                    {
                        thread.Stop();
                    }
                }
                _commThreads = null;
            }
        }

        /// <summary>
        /// Runs once per probe round because it stops its own timer first. The winning link is kept
        /// and the other ports are closed.
        /// </summary>
        private void procTimer_Tick(object sender, EventArgs e)
        {
            this.procTimer.Stop();
 
            // Stop polling of all threads
            if (_commThreads != null)
            {
                foreach (ComPortComm thread in _commThreads)
                {
                    if (thread != null && thread != _Comm)
                    {
                        thread.Stop();
                    }
                }
                _commThreads = null;
            }
            // If nothing answered, the round is retried once with MainBoardID. If that also fails,
            // ConnectionFailed is reported, so a full failure takes about 5 s.
            if (!this.IsDeviceConnected)
            {
                if (_Comm != null)
                {
                    _Comm.Stop();
                }
                if (this.frontInterfaceID == this.InterfaceBoardID)
                {
                    this.frontInterfaceID = this.MainBoardID;
                    this.Connect(this._isLocal);
                }
                else
                {
                    this.frontInterfaceID = this.InterfaceBoardID; // the next Connect starts with the interface board again
                    OnDeviceConnectEventArgs args = new OnDeviceConnectEventArgs();
                    args.ErrorCode = CommErrors.ConnectionFailed;
                    OnDeviceConnect(this, args);
                }
            }
        }

        /// <summary>
        /// Switches spectrum output to received word order. The default false reverses it.
        /// </summary>
        public void SetReverse()
        {
            _spectrumDataReverse = true;
        }

        /// <summary>
        /// Queues a SETUP frame with command 1 (Addr = averaging on or off, Data = average count),
        /// then polls command 3 every 100 ms under POLL_READY until the device reports data ready.
        /// </summary>
        public void GetSpectrum(bool AverageEnable, ushort AverageCount)
        {
            if (!IsDeviceConnected) { return; }
            IsDeviceBusy = true;

            //Responce Normal
            DeviceFrame SendCommand = new DeviceFrame(MainBoardID, 1, (ushort)(AverageEnable ? 1 : 0), AverageCount);
            // Answers to SETUP go to the default branch of _CPComm_OnAnswerReceived and are
            // ignored, because only NORMAL answers are parsed.
            _Comm.StartSession((int)SessionIDS.SETUP, SendCommand);

            //Polling request POLL_READY
            SendCommand = new DeviceFrame(MainBoardID, 3, 0, 0);
            _Comm.StartPolling((int)SessionIDS.POLL_READY, 100, SendCommand); 
        }

        /// <summary>
        /// Same sequence as GetSpectrum, using command 2 for setup and command 4 for the ready
        /// poll. No averaging parameters are sent.
        /// </summary>
        public void GetDarkSpectrum(bool AverageEnable, ushort AverageCount)
        {
            if (!IsDeviceConnected) { return; }
            IsDeviceBusy = true;

            DeviceFrame SendCommand = new DeviceFrame(MainBoardID, 2, 0, 0);
            _Comm.StartSession((int)SessionIDS.SETUP, SendCommand);

            SendCommand = new DeviceFrame(MainBoardID, 4, 0, 0);
            _Comm.StartPolling((int)SessionIDS.POLL_DARK_READY, 100, SendCommand);
        }

        /// <summary>
        /// Routes answers on the chosen link by session id. Ready polls start the chunked spectrum
        /// transfer. Each chunk answer requests the rest until IPBufferSize words are collected,
        /// then the buffer is converted and delivered. NORMAL answers go to ParseIncoming.
        /// </summary>
        private void _CPComm_OnAnswerReceived(object sender, int sessionId, DeviceFrame answer, byte[] extraData)
        {
            switch ((SessionIDS)sessionId)
            {
                case SessionIDS.POLL_READY:
                    // A non-zero Data in the command-3 answer means ready. Polling stops, and the
                    // first chunk request asks for words 0 to IPBufferSize.
                    if (answer.Command == 3 && answer.Data != 0)
                    {
                        _Comm.StopPolling((int)SessionIDS.POLL_READY);
                        //Получили готовность данных
                        SpectrumDataPos = 0;
                        DeviceFrame SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_GET_STATUS_SPECTRUM, 0, IPBufferSize);
                        _Comm.StartSession((int)SessionIDS.SPECTRUM, SendCommand);
                    }
                    break;
                case SessionIDS.POLL_DARK_READY:
                    if (answer.Command == 4 && answer.Data != 0)
                    {
                        _Comm.StopPolling((int)SessionIDS.POLL_DARK_READY);
                        //Получили готовность данных
                        SpectrumDataPos = 0;
                        DeviceFrame SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_GET_STATUS_DARKSPECTRUM, 0, IPBufferSize);
                        _Comm.StartSession((int)SessionIDS.DARK_SPECTRUM, SendCommand);
                    }
                    break;
                case SessionIDS.SPECTRUM:
                case SessionIDS.DARK_SPECTRUM:
                    {
                        // The last two payload bytes are the CRC, already checked in SendMessage.
                        // The copied length is limited to the space left in spectrumBuf.
                        int RxSptLen = extraData.Length - 2;
                        if ((SpectrumDataPos + RxSptLen) > spectrumBuf.Length)
                            RxSptLen = spectrumBuf.Length - SpectrumDataPos;
                        Array.Copy(extraData, 0, this.spectrumBuf, SpectrumDataPos, RxSptLen);
                        SpectrumDataPos += RxSptLen;
                        // Words received so far. For example, a first chunk with Data = 1000 gives
                        // 2002 payload bytes, 2000 copied, so WordIdx = 1000.
                        int WordIdx = SpectrumDataPos / 2;
                        if (WordIdx < IPBufferSize)
                        {
                            int Len = IPBufferSize - WordIdx;
                            if (Len > IPBufferSize) Len = IPBufferSize;
                            // Addr is the next word index and Data is the end index. Continuing
                            // the example: Addr 1000, Data 1000 + 2647 = 3647.
                            DeviceFrame SendCommand = new DeviceFrame(MainBoardID, sessionId == (int)SessionIDS.SPECTRUM ? DeviceCommands.ISM_COM_GET_STATUS_SPECTRUM : DeviceCommands.ISM_COM_GET_STATUS_DARKSPECTRUM, (ushort)WordIdx, (ushort)(WordIdx + Len));
                            _Comm.StartSession(sessionId, SendCommand);
                        }
                        else
                        {
                            DeviceReceiveEventArgs.ErrorCode = CommErrors.NoError;
                            // Synthetic frame that only tells subscribers which kind of spectrum
                            // finished. Addr and Data are 0.
                            DeviceReceiveEventArgs.RxMessage = new DeviceFrame(MainBoardID, sessionId == (int)SessionIDS.DARK_SPECTRUM ? DeviceCommands.ISM_COM_GET_STATUS_DARKSPECTRUM : DeviceCommands.ISM_COM_GET_STATUS_SPECTRUM, 0, 0);
                            DeviceReceiveEventArgs.RxBuffer = new ushort[WordIdx];
                            for (int i = 0; i < WordIdx; i++)
                            {
                                if (this._spectrumDataReverse)
                                {
                                    // Each word is two bytes, low byte first.
                                    DeviceReceiveEventArgs.RxBuffer[i] = Convert.ToUInt16(spectrumBuf[2 * i + 1] << 8 | spectrumBuf[2 * i]);
                                }
                                else
                                {
                                    // Default order: received word i lands at WordIdx - 1 - i.
                                    // With 3647 words, word 0 ends up at index 3646.
                                    DeviceReceiveEventArgs.RxBuffer[WordIdx - i - 1] = Convert.ToUInt16(spectrumBuf[2 * i + 1] << 8 | spectrumBuf[2 * i]);
                                }
                            }
                            IsDeviceBusy = false; // the acquisition and its data transfer are done
                            OnDeviceReceive(this, DeviceReceiveEventArgs);
                        }
                    }
                    break;
                default:
                    // Only NORMAL answers are parsed. SETUP and any other ids are dropped here.
                    if (sessionId == (int)SessionIDS.NORMAL)
                    {
                        ParseIncoming(answer);
                    }
                    break;
            }
        }

        public void GetRealTemperature()
        {
            if (!IsDeviceConnected) { return; }
            // Differs from GetDesiredTemperature only by Addr (2 here, 3 there). Both answers are
            // read by ParseIncoming as signed hundredths of a degree.
            DeviceFrame SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_GET_TEMPERATURE, 2, 0);
            _Comm.StartSession((int)SessionIDS.NORMAL, SendCommand);
        }

        public void GetDesiredTemperature()
        {
            if (!IsDeviceConnected) { return; }
            DeviceFrame SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_GET_TEMPERATURE, 3, 0);
            _Comm.StartSession((int)SessionIDS.NORMAL, SendCommand);
        }

        public void SetTemperature(float value)
        {
            if (!IsDeviceConnected) { return; }
            // Sent as signed hundredths, truncated. For example, -5.5 becomes -550, sent as 64986.
            // ConvertToTemperature turns it back into -5.5.
            DeviceFrame SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_SET_TEMPERATURE, 2, (ushort)(short)(value * 100));
            _Comm.StartSession((int)SessionIDS.NORMAL, SendCommand);
        }

        public void GetSensetivity()
        {
            if (!IsDeviceConnected) { return; }
            DeviceFrame SendCommand;

            // Hardware_Rev is 0 until GetHardWareVersion is answered, so the revision-below-48
            // command is used until then.
            if (Hardware_Rev < 48)
            {
                SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_GET_SENSITIVITY, 0, 0);
            }
            else
            {
                SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_GET_PROPERTIES_PARAMETERS, 0, 0);
            }

            _Comm.StartSession((int)SessionIDS.NORMAL, SendCommand);
        }

        public void SetSensetivity(float value)
        {
            if (!IsDeviceConnected) { return; }
            DeviceFrame SendCommand;

            // Revisions below 48 take a 16-bit code. Values above 3712 are divided by 32 (6400
            // gives 200). Lower values map to (3712 - value) / 32 (1600 gives 66).
            if (Hardware_Rev < 48)
            {
                // Caps the input so that 2097120 / 32 = 65535 still fits the 16-bit Data field.
                if (value > 2097120) { value = 2097120; }
                if (value > 3712)
                {
                    value /= 32;
                }
                else
                {
                    value = (3712 - value) / 32;
                }
                // Convert.ToInt32 rounds to nearest, with halves going to the even value, before
                // the value is narrowed to 16 bits.
                ulong sensedata = (ulong)Convert.ToInt32(value);
                SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_SET_SENSETIVITY, 0, (ushort)sensedata);
            }
            else
            {
                if (value > 214000000) { value = 214000000; }
                ulong sensedata = (ulong)Convert.ToInt32(value);
                // Newer revisions take a 32-bit value split across the frame: high half in Addr,
                // low half in Data. For example, 100000 is sent as Addr 1, Data 34464.
                SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_SET_PROPERTIES_PARAMETERS, (ushort)(sensedata >> 16), (ushort)sensedata);
            }

            _Comm.StartSession((int)SessionIDS.NORMAL, SendCommand);
        }

        public void ReadWordFromEEPROM(ushort Addr)
        {
            if (!IsDeviceConnected) { return; }
            // Reads one 16-bit register by address. The answer fills EEPROMAddr and EEPROMData.
            DeviceFrame SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_GET_MODBUS_REG, Addr, 0);
            _Comm.StartSession((int)SessionIDS.NORMAL, SendCommand);
        }

        public void WriteWordToEEPROM(ushort Addr, ushort Dat)
        {
            if (!IsDeviceConnected) { return; }
            DeviceFrame SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_SET_MODBUS_REG, Addr, Dat);
            _Comm.StartSession((int)SessionIDS.NORMAL, SendCommand);
        }

        public void GetFirmWareVersion()
        {
            if (!IsDeviceConnected) { return; }
            DeviceFrame SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_GET_STATUS_PARAMETER, (ushort)StatusID.ISM_COM_STATUS_FW_VER, 0);
            _Comm.StartSession((int)SessionIDS.NORMAL, SendCommand);
        }

        public void GetHardWareVersion()
        {
            if (!IsDeviceConnected) { return; }
            DeviceFrame SendCommand = new DeviceFrame(MainBoardID, DeviceCommands.ISM_COM_GET_STATUS_PARAMETER, (ushort)StatusID.ISM_COM_STATUS_HW_REV, 0);
            _Comm.StartSession((int)SessionIDS.NORMAL, SendCommand);
        }

        /// <summary>
        /// Reverses the hundredths encoding used by SetTemperature.
        /// </summary>
        private float ConvertToTemperature(int value)
        {
            return (float)value / 100;
        } 

        /// <summary>
        /// Reverses the old 16-bit sensitivity encoding, where 3712 = 116 * 32. A code of 200 gives
        /// 6400, and a code of 66 gives (116 - 66) * 32 = 1600.
        /// </summary>
        private float ConvertToSensetivity(uint value)
        {
            if (value > 115) { return Convert.ToSingle(value) * 32; }
            else { return (116 - Convert.ToSingle(value)) * 32; }
        }
        
        /// <summary>
        /// For each known command it sets NoError, stores the frame and one decoded parameter in
        /// the shared event args, and raises OnDeviceReceive. Unknown commands are dropped without
        /// an event.
        /// </summary>
        private void ParseIncoming(DeviceFrame message)
        {
            switch (message.Command)
            {
                case DeviceCommands.ISM_COM_GET_TEMPERATURE:
                case DeviceCommands.ISM_COM_SET_TEMPERATURE:
                    DeviceReceiveEventArgs.ErrorCode = CommErrors.NoError;
                    DeviceReceiveEventArgs.RxMessage = message;
                    DeviceReceiveEventArgs.DeviceParametersList.Temperature = this.ConvertToTemperature((short)message.Data);
                    OnDeviceReceive(this, DeviceReceiveEventArgs);
                    break;
                case DeviceCommands.ISM_COM_GET_SENSITIVITY:
                case DeviceCommands.ISM_COM_SET_SENSETIVITY:
                    DeviceReceiveEventArgs.ErrorCode = CommErrors.NoError;
                    DeviceReceiveEventArgs.RxMessage = message;
                    DeviceReceiveEventArgs.DeviceParametersList.Sensetivity = ConvertToSensetivity(message.Data);
                    OnDeviceReceive(this, DeviceReceiveEventArgs);
                    break;
                case DeviceCommands.ISM_COM_GET_PROPERTIES_PARAMETERS:
                case DeviceCommands.ISM_COM_SET_PROPERTIES_PARAMETERS:
                    DeviceReceiveEventArgs.ErrorCode = CommErrors.NoError;
                    DeviceReceiveEventArgs.RxMessage = message;
                    // Rebuilds the 32-bit sensitivity from Addr (high half) and Data (low half),
                    // matching the split done in SetSensetivity.
                    DeviceReceiveEventArgs.DeviceParametersList.Sensetivity = ((Convert.ToUInt32(message.Addr) << 16 | Convert.ToUInt32(message.Data)));
                    OnDeviceReceive(this, DeviceReceiveEventArgs);
                    break;
                case DeviceCommands.ISM_COM_GET_MODBUS_REG:
                case DeviceCommands.ISM_COM_SET_MODBUS_REG:
                    DeviceReceiveEventArgs.ErrorCode = CommErrors.NoError;
                    DeviceReceiveEventArgs.RxMessage = message;
                    DeviceReceiveEventArgs.DeviceParametersList.EEPROMData = message.Data;
                    DeviceReceiveEventArgs.DeviceParametersList.EEPROMAddr = message.Addr;
                    OnDeviceReceive(this, DeviceReceiveEventArgs);
                    break;
                case DeviceCommands.ISM_COM_GET_STATUS_PARAMETER:
                    DeviceReceiveEventArgs.ErrorCode = CommErrors.NoError;
                    DeviceReceiveEventArgs.RxMessage = message;
                    DeviceReceiveEventArgs.DeviceParametersList.StatusData = message.Data;
                    DeviceReceiveEventArgs.DeviceParametersList.StatusAddr = message.Addr;
                    // Caches the hardware revision, which decides which sensitivity commands are
                    // used from now on.
                    if (message.Addr == (ushort)StatusID.ISM_COM_STATUS_HW_REV) { Hardware_Rev = message.Data; }
                    OnDeviceReceive(this, DeviceReceiveEventArgs);
                    break;
                default:
                    break;
            }
        } 

        /// <summary>
        /// procTimer belongs to components, so disposing the form also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer procTimer;

        /// <summary>
        /// Creates procTimer inside the components container and wires its Tick to procTimer_Tick.
        /// The form is borderless and kept out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.procTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // procTimer
            // 
            this.procTimer.Tick += new System.EventHandler(this.procTimer_Tick);
            // 
            // Device
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(100, 100);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Device";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device";
            this.ResumeLayout(false);
        }
    }
}
