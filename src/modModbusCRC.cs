using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VelviRix
{
    /// <summary>
    /// Modbus RTU CRC-16: polynomial 0xA001 (reflected), start 0xFFFF, sent low byte first.
    /// </summary>
    [StandardModule]
    internal sealed class modModbusCRC
    {
        /// <summary>
        /// True when the last two of the Length bytes from Start are the CRC of the bytes before
        /// them.
        /// </summary>
        public static bool CheckArrayForCRC(byte[] Data, int Length, int Start)
        {
            if (Length < 3)
            {
                return false;
            }
            int crc = 0xFFFF;
            int last = Start + Length - 2;
            for (int index = Start; index < last; index++)
            {
                crc ^= Data[index];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = ((crc & 1) != 0) ? ((crc >> 1) ^ 0xA001) : (crc >> 1);
                }
            }
            return Data[last] == (crc & 0xFF) && Data[last + 1] == (crc >> 8);
        }
    }
}
