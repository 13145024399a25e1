/*
 * Converts raw bytes into floats, hex text and 16-bit unsigned integers. The float helpers read
 * four bytes from index 0 with BitConverter, which uses the host's byte order, and two of them
 * then round away from zero. The ushort helpers check their input and fix the byte order
 * explicitly, while bytesToDecimal combines two separate bytes without checks.
 */
using System;

namespace TORRERIX
{
    internal static class DataConversionUtil
    {

        /// <summary>
        /// byte转CFloat(小端模式)
        /// </summary>
        /// <param name="data">待转字节</param>
        /// <returns></returns>
        public static float byteToFloat(byte[] data)
        {
            return BitConverter.ToSingle(data, 0);
        }

        /// <summary>
        /// byte转CFloat(小端模式)电阻 保留3位小数
        /// </summary>
        /// <param name="data">待转字节</param>
        /// <returns></returns>
        public static float byteToFloatThree(byte[] data)
        {
            // Rounds to 3 decimals away from zero, e.g. 3.14159 becomes 3.142, then casts the
            // double result back to float.
            return (float)Math.Round(BitConverter.ToSingle(data, 0), 3, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// byte转CFloat(小端模式)电流 保留1位小数
        /// </summary>
        /// <param name="data">待转字节</param>
        /// <returns></returns>
        public static float byteToFloatOne(byte[] data)
        {
            // Same as above but to 1 decimal, e.g. 2.46 becomes 2.5.
            return (float)Math.Round(BitConverter.ToSingle(data, 0), 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// byte转16进制大写
        /// </summary>
        /// <param name="b">待转字节</param>
        /// <returns></returns>
        public static string byteToHex(byte b)
        {
            // X2 always yields two uppercase digits, so 10 becomes "0A".
            return b.ToString("X2");
        }

        /// <summary>
        /// 两个byte转10进制
        /// </summary>
        /// <param name="byte1">高位字节</param>
        /// <param name="byte2">低位字节</param>
        /// <returns></returns>
        public static int bytesToDecimal(byte byte1, byte byte2)
        {
            // The first byte is the high byte: 0x12, 0x34 gives 0x1234 = 4660; the result is never
            // negative.
            return (byte1 << 8) | byte2;
        }

        public static ushort BytesToUInt16BigEndian(byte[] bytes, int startIndex = 0)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException(nameof(bytes));
            }
            // Requires two bytes from startIndex, so a one-byte array or a negative index throws.
            if (startIndex < 0 || startIndex + 2 > bytes.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(startIndex));
            }
            // Big-endian: {0x01, 0x02} gives 0x0102 = 258.
            return (ushort)((bytes[startIndex] << 8) | bytes[startIndex + 1]);
        }

        public static ushort BytesToUInt16LittleEndian(byte[] bytes, int startIndex = 0)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException(nameof(bytes));
            }
            if (startIndex < 0 || startIndex + 2 > bytes.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(startIndex));
            }
            // Little-endian: {0x01, 0x02} gives 0x0201 = 513.
            return (ushort)(bytes[startIndex] | (bytes[startIndex + 1] << 8));
        }
    }
}
