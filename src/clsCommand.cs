/*
 * Holds seven single-byte command codes, each the ASCII value of one distinct uppercase letter;
 * the class has no other members.
 */
using System;

namespace VelviRix
{
    public class clsCommand
    {
        /// <summary>
        /// Casting a char literal to byte yields its ASCII code, such as 'C' giving 67.
        /// </summary>
        public const byte ConfigCommand = (byte)'C'; // 67
        public const byte LoadSetupData = (byte)'L'; // 76
        public const byte Monitor = (byte)'M'; // 77
        public const byte ReadSetupData = (byte)'R'; // 82
        public const byte Test = (byte)'T'; // 84
        public const byte Version = (byte)'V'; // 86
        public const byte WriteToFlash = (byte)'W'; // 87
    }
}
