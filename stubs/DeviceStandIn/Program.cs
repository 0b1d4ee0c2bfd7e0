// DeviceStandIn: plays the CCD spectrometer that SOLMERIO drives (src/SOLMERIO/Device.cs) where no real one can be had.
// It answers the discovery frame on UDP 127.0.0.1:12005 and serves the framed protocol on TCP 127.0.0.1:12000:
// frames [dev][cmd][addr lo][addr hi][data lo][data hi][crc lo][crc hi], CRC-16/MODBUS over the first 6 bytes.
// Usage: mono DeviceStandIn.exe LIGHTFILE [CMD ADDR], lines "pixel value" (value 0..1 of full scale at the reference exposure);
// with CMD ADDR it misses the first TCP request of that command and address, as a device that never answers it;
// run SOLMERIO beside it with DeviceAddress 127.0.0.1 in SOLMERIO.exe.config and use "Connect via TCP/IP".
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

static class DeviceStandIn
{
    const int Pixels = 3648, RefExposure = 100000, DarkOffset = 1000; // exposure in microseconds
    const double Noise = 20;
    static readonly object Lock = new object();
    static readonly Random Rnd = new Random();
    static readonly double[] Light = new double[Pixels];
    static readonly ushort[] Eeprom = new ushort[65536];
    static readonly ushort[][] Frames = new ushort[2][];                 // [0] spectrum, [1] dark
    static readonly DateTime[] ReadyAt = { DateTime.MaxValue, DateTime.MaxValue };
    static double realT = 25, desiredT = 15;
    static DateTime tempAt = DateTime.Now;
    static uint exposure = 50000;
    static int missCmd = -1, missAddr;                                    // the request left unanswered once (optional args)

    static void Main(string[] args)
    {
        var pts = File.ReadAllLines(args[0]).Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).Where(t => t.Length >= 2)
            .Select(t => new[] { double.Parse(t[0], CultureInfo.InvariantCulture), double.Parse(t[1], CultureInfo.InvariantCulture) }).OrderBy(t => t[0]).ToArray();
        for (int p = 0; p < Pixels; p++)
        {
            int j = Array.FindIndex(pts, t => t[0] >= p);
            Light[p] = j < 0 ? pts[pts.Length - 1][1] : j == 0 ? pts[0][1]
                : pts[j - 1][1] + (pts[j][1] - pts[j - 1][1]) * (p - pts[j - 1][0]) / (pts[j][0] - pts[j - 1][0]);
        }
        ushort[] cal = { 3, 100, 2000, 1800, 5500, 3500, 9000 };         // line count, then pixel and wavelength*10 per line
        for (int i = 0; i < cal.Length; i++) Eeprom[64 + 2 * i] = cal[i];
        Eeprom[242] = 1;                                                  // words come out in pixel order
        if (args.Length >= 3) { missCmd = int.Parse(args[1]); missAddr = int.Parse(args[2]); }

        var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 12005));
        var tcp = new TcpListener(IPAddress.Loopback, 12000);
        tcp.Start();
        new Thread(() =>
        {
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] f = udp.Receive(ref from);
                if (f.Length == 8) { byte[] a = Answer(f); udp.Send(a, a.Length, from); }
            }
        }) { IsBackground = true }.Start();
        Console.WriteLine("DeviceStandIn: UDP 127.0.0.1:12005, TCP 127.0.0.1:12000");
        while (true)
        {
            TcpClient c = tcp.AcceptTcpClient();
            new Thread(() => Serve(c)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient c)
    {
        var s = c.GetStream();
        var f = new byte[8];
        try
        {
            while (true)
            {
                for (int n = 0, r; n < 8; n += r)
                    if ((r = s.Read(f, n, 8 - n)) == 0) { c.Close(); return; }
                byte[] a = Answer(f);
                if (f[1] == missCmd && (f[2] | f[3] << 8) == missAddr) { missCmd = -1; continue; }
                s.Write(a, 0, a.Length);
            }
        }
        catch (IOException) { c.Close(); }
    }

    static byte[] Answer(byte[] f)
    {
        byte dev = f[0], cmd = f[1];
        int addr = f[2] | f[3] << 8, data = f[4] | f[5] << 8;
        if (Crc(f, 0, 6) != (f[6] | f[7] << 8)) return Frame(dev, 255, addr, data);
        lock (Lock)
        {
            switch (cmd)
            {
                case 23: return Frame(dev, cmd, addr, addr == 255 ? 0x0105 : addr == 249 ? 48 : 0); // firmware 1.05, hardware rev 48
                case 13: return Frame(dev, cmd, addr, (short)Math.Round(100 * (addr == 2 ? Real() : desiredT)));
                case 14: Real(); desiredT = (short)data / 100.0; return Frame(dev, cmd, addr, data);
                case 25: return Frame(dev, cmd, (int)(exposure >> 16), (int)exposure);
                case 26: exposure = (uint)(addr << 16 | data); return Frame(dev, cmd, addr, data);
                case 7: return Frame(dev, cmd, 0, (int)(exposure > 3712 ? Math.Min(exposure, 2097120) / 32 : (3712 - exposure) / 32));
                case 8: exposure = (uint)(data > 115 ? data * 32 : (116 - data) * 32); return Frame(dev, cmd, addr, data);
                case 17: return Frame(dev, cmd, addr, Eeprom[addr]);
                case 18: Eeprom[addr] = (ushort)data; return Frame(dev, cmd, addr, data);
                case 1:
                case 2: Acquire(cmd - 1, cmd == 1 && addr != 0 ? Math.Max(data, 1) : 1); return Frame(dev, cmd, addr, data);
                case 3:
                case 4: return Frame(dev, cmd, addr, DateTime.Now >= ReadyAt[cmd - 3] ? 1 : 0);
                case 5:
                case 6:
                    if (Frames[cmd - 5] != null && addr < Pixels) return Block(dev, Frames[cmd - 5], addr);
                    break;
            }
        }
        return Frame(dev, 255, addr, data);
    }

    // The CCD's temperature moves toward the desired one (time constant 2 s).
    static double Real()
    {
        DateTime now = DateTime.Now;
        realT = desiredT + (realT - desiredT) * Math.Exp(-(now - tempAt).TotalSeconds / 2);
        tempAt = now;
        return realT;
    }

    // One reading: light times exposure over the reference exposure, plus dark offset and noise (less by averaging); busy count exposures.
    static void Acquire(int dark, int count)
    {
        var w = new ushort[Pixels];
        for (int p = 0; p < Pixels; p++)
        {
            double g = Math.Sqrt(-2 * Math.Log(1 - Rnd.NextDouble())) * Math.Cos(2 * Math.PI * Rnd.NextDouble());
            double v = DarkOffset + g * Noise / Math.Sqrt(count) + (dark == 0 ? Light[p] * 65535.0 * exposure / RefExposure : 0);
            w[p] = (ushort)Math.Max(0, Math.Min(65535, Math.Round(v)));
        }
        Frames[dark] = w;
        ReadyAt[dark] = DateTime.Now.AddMilliseconds(exposure / 1000.0 * count);
    }

    static byte[] Frame(byte dev, int cmd, int addr, int data)
    {
        byte[] b = { dev, (byte)cmd, (byte)addr, (byte)(addr >> 8), (byte)data, (byte)(data >> 8), 0, 0 };
        int crc = Crc(b, 0, 6);
        b[6] = (byte)crc;
        b[7] = (byte)(crc >> 8);
        return b;
    }

    // A 254 frame with the word count, the words from the first one asked for, then their CRC.
    static byte[] Block(byte dev, ushort[] w, int from)
    {
        int n = Pixels - from;
        var b = new byte[8 + 2 * n + 2];
        Frame(dev, 254, from, n).CopyTo(b, 0);
        for (int i = 0; i < n; i++) { b[8 + 2 * i] = (byte)w[from + i]; b[9 + 2 * i] = (byte)(w[from + i] >> 8); }
        int crc = Crc(b, 8, 2 * n);
        b[b.Length - 2] = (byte)crc;
        b[b.Length - 1] = (byte)(crc >> 8);
        return b;
    }

    static int Crc(byte[] b, int off, int len)
    {
        int crc = 0xFFFF;
        for (int i = off; i < off + len; i++)
        {
            crc ^= b[i];
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
        }
        return crc;
    }
}
