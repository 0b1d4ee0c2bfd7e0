/*
 * Builds and parses the fixed eight-byte frame described below. GetBuffer writes the four fields
 * low byte first and appends ComputeCRC16 of the first six bytes. The byte-array constructor
 * checks length and CRC before reading the same layout back.
 */
using System;

namespace SOLMERIO
{
    /// <summary>
    /// Кадр протокола: [dev][cmd][addr lo][addr hi][data lo][data hi][crc lo][crc hi], CRC-16/MODBUS по первым 6 байтам.
    /// </summary>
    public class DeviceFrame
    {
        public enum Commands
        {
            DataPacket = 254,
            Error = 255
        }

        public byte Device;
        public byte Command;
        public ushort Addr;
        public ushort Data;

        /// <summary>
        /// Stores the fields without checks; the CRC is computed only in GetBuffer.
        /// </summary>
        public DeviceFrame(byte dev, byte cmd, ushort addr, ushort data)
        {
            Device = dev;
            Command = cmd;
            Addr = addr;
            Data = data;
        }

        public DeviceFrame(byte[] frame)
        {
            if (frame == null || frame.Length < 8)
                throw new DeviceFrameParseException();
            // The stored CRC is low byte first, so 0x1234 arrives as 0x34, 0x12. Bytes after the
            // eighth are ignored.
            if (ComputeCRC16(frame, 6) != (ushort)(frame[7] << 8 | frame[6]))
                throw new DeviceFrameParseException();
            Device = frame[0];
            Command = frame[1];
            Addr = (ushort)(frame[3] << 8 | frame[2]);
            Data = (ushort)(frame[5] << 8 | frame[4]);
        }

        public byte[] GetBuffer()
        {
            byte[] buf = { Device, Command, (byte)Addr, (byte)(Addr >> 8), (byte)Data, (byte)(Data >> 8), 0, 0 };
            ushort crc = ComputeCRC16(buf, 6);
            buf[6] = (byte)crc;
            buf[7] = (byte)(crc >> 8);
            return buf;
        }

        /// <summary>
        /// Uses reflected polynomial 0xA001, start value 0xFFFF and no final XOR, over buf[0] to
        /// buf[len - 1].
        /// </summary>
        public static ushort ComputeCRC16(byte[] buf, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= buf[i];
                for (int b = 0; b < 8; b++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }

    /// <summary>
    /// Thrown, without a message, for a null, short or CRC-mismatched frame.
    /// </summary>
    public class DeviceFrameParseException : Exception
    {
    }
}
