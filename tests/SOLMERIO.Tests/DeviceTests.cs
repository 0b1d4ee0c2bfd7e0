/*
 * Runs the program's Device against a separate process that plays the spectrometer over loopback
 * TCP and UDP. The tests check replies, exposure scaling, a resent request and failure paths.
 * StandInFixture starts that process once for the test class and changes the DeviceAddress setting
 * in memory. xUnit makes a new DeviceTests for each test, so each test has its own Device whose
 * connect and receive events are recorded. Ask sends one request and waits in Until for its reply,
 * so requests run one after another.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SOLMERIO.Tests
{
    // Starts stubs/DeviceStandIn on 127.0.0.1 (UDP 12005, TCP 12000) with a light file, and points DeviceAddress at it.
    // The stand-in misses the first read of EEPROM word 64 (command 17), as a device that never answers a request.
    public class StandInFixture : IDisposable
    {
        /// <summary>
        /// The spectrometer process, killed in Dispose.
        /// </summary>
        Process standIn;
        /// <summary>
        /// Temp file with the light curve as pixel and fraction-of-full-scale pairs, passed as the
        /// process's first argument.
        /// </summary>
        readonly string light = Path.GetTempFileName();

        public StandInFixture()
        {
            var settings = (SettingsBase)typeof(Device).Assembly.GetType("SOLMERIO.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["DeviceAddress"] = "127.0.0.1";
            // The process interpolates these four points per pixel: pixel 1000 gets 0.5, pixel
            // 2000 gets 0.25, and pixels 0 and 3647 get 0.
            File.WriteAllText(light, "0 0\n1000 0.5\n2000 0.25\n3647 0\n");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn.exe");
            // The trailing 17 64 make the process drop its first reply to command 17 at address
            // 64.
            standIn = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" \"{light}\" 17 64") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Reading the banner line waits until the process has bound both ports, before any
            // test connects.
            Assert.StartsWith("DeviceStandIn", standIn.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            standIn.Kill();
            File.Delete(light);
        }
    }

    // Drives the program's Device as MainForm does, through its events.
    public class DeviceTests : IClassFixture<StandInFixture>, IDisposable
    {
        readonly Device dev = new Device();
        OnDeviceConnectEventArgs connected;
        readonly List<OnDeviceReceiveEventArgs> got = new List<OnDeviceReceiveEventArgs>();

        public DeviceTests(StandInFixture standIn)
        {
            dev.OnDeviceConnect += (s, e) => connected = e;
            // Copies the fields into a new args object, so each stored entry keeps the values it
            // had when raised.
            dev.OnDeviceReceive += (s, e) => got.Add(new OnDeviceReceiveEventArgs { ErrorCode = e.ErrorCode, RxMessage = e.RxMessage, RxBuffer = e.RxBuffer, DeviceParametersList = e.DeviceParametersList });
        }

        public void Dispose()
        {
            dev.StopCommunications();
            dev.Dispose();
        }

        /// <summary>
        /// Pumps the Windows Forms message queue between checks, so events posted through it can be
        /// handled; fails with "no answer" after ms milliseconds, 5 s by default.
        /// </summary>
        static void Until(Func<bool> done, int ms = 5000)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.ElapsedMilliseconds < ms, "no answer");
                Application.DoEvents();
                Thread.Sleep(0);
            }
        }

        void ConnectTcp()
        {
            // Connect(false) takes the TCP/IP path; the connect event must report no error and the
            // configured address as its port name.
            Assert.True(dev.Connect(false));
            Until(() => connected != null);
            Assert.Equal(CommErrors.NoError, connected.ErrorCode);
            Assert.Equal("127.0.0.1", connected.PortName);
        }

        /// <summary>
        /// Clears earlier replies, sends, then waits for an error or a reply to command; replies to
        /// other queued commands are ignored, and the test fails if the last event is an error.
        /// </summary>
        OnDeviceReceiveEventArgs Ask(Action send, byte command)
        {
            got.Clear();
            send();
            Until(() => got.Exists(e => e.ErrorCode != CommErrors.NoError || e.RxMessage.Command == command));
            Assert.Equal(CommErrors.NoError, got[got.Count - 1].ErrorCode);
            return got.Find(e => e.RxMessage.Command == command);
        }

        [Fact]
        public void TcpConnectReadsStatusAndTemperatureAndSetsIt()
        {
            ConnectTcp();
            // The process answers command 23 at address 255 with 0x0105, which is nonzero.
            Assert.NotEqual(0, Ask(dev.GetFirmWareVersion, 23).DeviceParametersList.StatusData);
            // At address 249 it answers 48, the lower bound here.
            Assert.InRange(Ask(dev.GetHardWareVersion, 23).DeviceParametersList.StatusData, 48, 255);
            Ask(() => dev.SetTemperature(-3), 14);
            Assert.Equal(-3f, Ask(dev.GetDesiredTemperature, 13).DeviceParametersList.Temperature);
            // The real temperature moves toward −3 with a 2 s time constant, so 300 ms closes 1 −
            // e^−0.15, about 14 % of the gap; from 25 °C that is nearly 4 degrees, well past the
            // 0.1 margin.
            float t1 = Ask(dev.GetRealTemperature, 13).DeviceParametersList.Temperature;
            Thread.Sleep(300);
            Assert.InRange(Ask(dev.GetRealTemperature, 13).DeviceParametersList.Temperature, -3f, t1 - 0.1f);
        }

        [Fact]
        public void SpectrumFollowsLightFileAndExposureOverDark()
        {
            ConnectTcp();
            Ask(dev.GetHardWareVersion, 23);
            // Word 242 holds 1 in the process's EEPROM, meaning words arrive in pixel order, and
            // the test then calls SetReverse.
            if (Ask(() => dev.ReadWordFromEEPROM(242), 17).DeviceParametersList.EEPROMData == 1) dev.SetReverse();
            // An exposure of 20000 µs is sent with command 26 and read back with command 25.
            Assert.Equal(20000f, Ask(() => dev.SetSensetivity(20000), 26).DeviceParametersList.Sensetivity);
            Assert.Equal(20000f, Ask(dev.GetSensetivity, 25).DeviceParametersList.Sensetivity);
            // A dark frame holds only the offset of 1000 counts plus noise of about 20 counts, so
            // dark[1000] falls within 900..1100.
            ushort[] dark = Ask(() => dev.GetDarkSpectrum(false, 1), 6).RxBuffer;
            ushort[] s1 = Ask(() => dev.GetSpectrum(true, 60), 5).RxBuffer; // 1.2 s: more readiness polls than NetComm's ten tries
            Ask(() => dev.SetSensetivity(40000), 26);
            ushort[] s2 = Ask(() => dev.GetSpectrum(false, 1), 5).RxBuffer;
            Assert.Equal(3648, s1.Length);
            Assert.InRange(dark[1000], 900, 1100);
            foreach (var (p, light) in new[] { (0, 0.0), (1000, 0.5), (2000, 0.25) })
            {
                // Light scales with exposure over the 100000 µs reference: 65535 × 20000 / 100000
                // = 13107 counts per full-scale unit, so pixel 1000 lies about 6553 over dark. At
                // 40000 µs the factor is 26214.
                Assert.InRange(s1[p] - dark[p], light * 13107 - 150, light * 13107 + 150);
                Assert.InRange(s2[p] - dark[p], light * 26214 - 150, light * 26214 + 150);
            }
        }

        [Fact]
        public void RequestTheDeviceMissesIsSentAgainAndTheQueueGoesOn()
        {
            ConnectTcp();
            // Word 64 is the first word of the calibration block, 3. The process drops the first
            // request for it, so a reply arrives only if Device sends it again. The next Ask shows
            // the queue goes on after that.
            Assert.Equal(3, Ask(() => dev.ReadWordFromEEPROM(64), 17).DeviceParametersList.EEPROMData); // calibration line count
            Ask(dev.GetDesiredTemperature, 13);
        }

        [Fact]
        public void FailedConnectThenConnectAgainAsksTheInterfaceBoardFirst()
        {
            var settings = (SettingsBase)typeof(Device).Assembly.GetType("SOLMERIO.Properties.Settings").GetProperty("Default").GetValue(null);
            var ep = new IPEndPoint(IPAddress.Any, 0);
            using (var silent = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 12005))) // an address where nothing answers
            {
                settings["DeviceAddress"] = "127.0.0.2";
                try
                {
                    dev.Connect(false);
                    // Waits 8 s rather than the default 5 s before the failure must be reported.
                    Until(() => connected != null, 8000);
                    Assert.Equal(CommErrors.ConnectionFailed, connected.ErrorCode);
                    while (silent.Available > 0) silent.Receive(ref ep);
                    // The loop just above empties what the failed attempt sent, so the frame
                    // received next is the first of this second connect; its first byte is the
                    // device byte.
                    dev.Connect(false);
                    silent.Client.ReceiveTimeout = 2000;
                    Assert.Equal(dev.InterfaceBoardID, silent.Receive(ref ep)[0]);
                }
                finally
                {
                    settings["DeviceAddress"] = "127.0.0.1";
                }
            }
        }

        [Fact]
        public void FrameWithBadCrcThrowsParseException()
        {
            byte[] frame = new DeviceFrame(0x20, 13, 2, 2500).GetBuffer();
            Assert.Equal(2500, new DeviceFrame(frame).Data);
            // Flipping the low bit of byte 6, the CRC's low byte, makes the CRC-16 check over
            // bytes 0–5 fail.
            frame[6] ^= 1;
            Assert.Throws<DeviceFrameParseException>(() => new DeviceFrame(frame));
        }

        [Fact]
        public void UsbConnectWithoutSpectrometerEndsInTheCodesOwnFailure()
        {
            // Connect(true) takes the USB path; with no spectrometer attached, either no port is
            // found or the connection fails.
            dev.Connect(true);
            Until(() => connected != null);
            Assert.Contains(connected.ErrorCode, new[] { CommErrors.NoCommPorts, CommErrors.ConnectionFailed });
        }
    }
}
