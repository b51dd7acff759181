using System;

namespace TorsaZa
{
    /// <summary>
    /// Frame checksums: CRC-16/MODBUS (init 0xFFFF, reflected polynomial 0xA001) and byte XOR.
    /// </summary>
    public static class Checksum
    {
        private static ushort crc16(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (ushort)(((crc & 1) != 0) ? ((crc >> 1) ^ 0xA001) : (crc >> 1));
                }
            }
            return crc;
        }

        /// <summary>
        /// The two CRC bytes of data, low byte first when lowByteFirst (the Modbus wire order).
        /// </summary>
        public static byte[] GetCrc16(byte[] data, bool lowByteFirst)
        {
            ushort crc = crc16(data, data.Length);
            byte low = (byte)(crc & 0xFF), high = (byte)(crc >> 8);
            return lowByteFirst ? new byte[] { low, high } : new byte[] { high, low };
        }

        /// <summary>
        /// data followed by its two CRC bytes.
        /// </summary>
        public static byte[] GetCrc16Full(byte[] data, bool lowByteFirst)
        {
            byte[] full = new byte[data.Length + 2];
            Array.Copy(data, full, data.Length);
            Array.Copy(GetCrc16(data, lowByteFirst), 0, full, data.Length, 2);
            return full;
        }

        /// <summary>
        /// The CRC of the first len bytes as its two wire bytes read in order: first * 256 + second.
        /// </summary>
        public static ushort GetCrc16Value(byte[] data, int len)
        {
            ushort crc = crc16(data, len);
            return (ushort)(((crc & 0xFF) << 8) | (crc >> 8));
        }

        public static byte GetXor(byte[] data)
        {
            byte xor = 0;
            foreach (byte b in data)
            {
                xor ^= b;
            }
            return xor;
        }
    }
}
