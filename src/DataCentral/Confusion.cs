/*
 * Wraps a payload in a fixed 4044-byte block and unwraps it again. confuse fills the block with
 * random bytes and XORs the payload with ConfusionKey into it from offset 336. It then stores a
 * 6-byte check value at offset 330, folded by XOR from every other 6-byte group. deconfuse
 * recomputes that check, throws InvalidOperationException on a mismatch, and XORs back everything
 * from offset 336 onward. Both methods must agree on size, start and the starting check bytes.
 */
using System;
using SimpleJson;
using System.Security.Cryptography;

namespace DataCentral
{
    /// <summary>
    /// 混淆
    /// </summary>
    public static class Confusion
    {
        /// <summary>
        /// 檔案長度
        /// </summary>
        public static readonly int size = 336 * 12 + 12;

        /// <summary>
        /// 混淆密碼
        /// </summary>
        private static readonly byte[] ConfusionKey =
        {
            0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09,
            0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x12, 0x13
        };
        
        /// <summary>
        /// 混淆
        /// </summary>
        public static byte[] confuse(byte[] value, int length)
        {
            // The output is always 336 * 12 + 12 = 4044 bytes. Every byte the payload does not
            // cover is random filler from Visitor.random.
            byte[] datas = new byte[size];
            int start = 336;

            Visitor.random.NextBytes(datas);

            for (int i = 0; i < length; i++)
            {
                // value must hold at least length bytes, and length can be at most size - start =
                // 3708, or the index throws.
                datas[start + i] = (byte)(value[i] ^ ConfusionKey[i % ConfusionKey.Length]);
            }

            byte[] key =
			{
				0x01, 0x02, 0x03, 0x04, 0x05, 0x06
			};

            // This runs after the payload is written, so the check covers it. Skipping i == 330
            // leaves out the slot that will hold the check, which at this point still contains
            // filler.
            for(int i = 0; i < size; i += 6)
            {
                if(i == start - 6)
                {
                    continue;
                }

                for(int j = 0; j < 6; j++)
                {
                    key[j] ^= datas[i+j];
                }
            }

            for (int j = 0; j < 6; j++)
            {
                datas[start - 6 + j] = key[j];
            }

            return datas;
        }

        /// <summary>
        /// 反混淆
        /// </summary>
        public static byte[] deconfuse(byte[] source)
        {
            byte[] datas = new byte[size];
            int start = 336;
            
            byte[] key =
			{
				0x01, 0x02, 0x03, 0x04, 0x05, 0x06
			};

            for(int i = 0; i < size; i += 6)
            {
                if(i == start - 6)
                {
                    continue;
                }

                for(int j = 0; j < 6; j++)
                {
                    key[j] ^= source[i+j];
                }
            }

			for (int j = 0; j < 6; j++)
			{
                if (source[start - 6 + j] != key[j])
                {
                    throw new InvalidOperationException();
                }
			}

			// This unmasks all 3708 bytes after offset 336, not just the original payload length,
			// and the last 336 bytes of datas stay zero.
			for (int i = 0; i < size - start; i++)
			{
				datas[i] = (byte)(source[start + i] ^ ConfusionKey[i % ConfusionKey.Length]);
			}

            return datas;
        }
    }
}
