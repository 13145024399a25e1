/*
 * Computes the one-byte check that ends each frame. Every byte is XORed into a running value that
 * starts at 0, and the value is then shifted right eight times, folding in 0x8C whenever a 1 bit
 * drops out. CheckCRC8 recomputes the check over all but a frame's last byte and compares the
 * result with that byte.
 */
namespace TORRERIX
{
    /// <summary>
    /// 帧校验：CRC-8/MAXIM（多项式 x^8+x^5+x^4+1，反射输入输出，初值 0，无结果异或）
    /// </summary>
    internal static class CRC8Checker
    {
        /// <summary>
        /// 计算帧的CRC8校验字节
        /// </summary>
        /// <param name="data">校验字节之前的全部字节（含帧头0xFF）</param>
        /// <returns></returns>
        public static byte getCRC8(byte[] data)
        {
            return getCRC8(data, data.Length);
        }

        /// <summary>
        /// 校验接收到的整帧：最后一个字节是否为其前面全部字节的CRC8
        /// </summary>
        /// <param name="frame">整帧数据</param>
        /// <returns></returns>
        public static bool CheckCRC8(byte[] frame)
        {
            // 至少要有一个数据字节和一个校验字节
            if (frame == null || frame.Length < 2)
            {
                return false;
            }
            return getCRC8(frame, frame.Length - 1) == frame[frame.Length - 1];
        }

        /// <summary>
        /// Reads only the first length bytes, so a received frame is checked in place without
        /// copying off its trailing CRC byte.
        /// </summary>
        private static byte getCRC8(byte[] data, int length)
        {
            byte crc = 0;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x01) != 0 ? (byte)((crc >> 1) ^ 0x8C) : (byte)(crc >> 1);
                }
            }
            return crc;
        }
    }
}
