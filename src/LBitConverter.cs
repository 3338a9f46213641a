/*
 * Static helpers that turn 16, 32 and 64-bit integers and single bytes into byte arrays and read
 * them back. The asc flag picks the byte order: true puts the most significant byte first
 * (big-endian), and false puts the least significant byte first. Floats are sent as 32-bit
 * integers scaled by 100, so two decimal places survive. The read methods log an error when the
 * buffer is null or shorter than startIndex plus the value size.
 */
using System;
using UnityEngine;

public class LBitConverter 
{
    public LBitConverter()
	{
	}

    /// <summary>
    /// Multiplies by 100 and truncates toward zero: 2.5 becomes 250 and -1.239 becomes -123.
    /// </summary>
    public static byte[] GetBytes(float s, bool asc)
    {
        Int32 value = (Int32)(s * 100);
        return GetBytes(value, asc);
    }

    public static byte[] GetBytes(Int16 s, bool asc)
    {
        byte[] buffer = new byte[2];
        if(asc)
        {
            // Fills the buffer from the last index backward with the low byte of each step, so
            // 0x1234 gives 12 34, and with asc false 34 12.
            for (int i = buffer.Length - 1; i >= 0; i--)
            {
                buffer[i] = (byte)(s & 0x00ff);
                s = (Int16)(s >> 8);
            }
        }
        else
        {
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = (byte)(s & 0x00ff);
                s = (Int16)(s >> 8);
            }
        }

        return buffer;
    }

    public static byte[] GetBytes(Int32 s, bool asc)
    {
        byte[] buffer = new byte[4];
        if (asc)
        {
            for (int i = buffer.Length - 1; i >= 0; i--)
            {
                buffer[i] = (byte)(s & 0x000000ff);
                // An arithmetic shift keeps the sign bits, but only four bytes are taken, so -2
                // gives FF FF FF FE big-endian.
                s = s >> 8;
            }
        }
        else
        {
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = (byte)(s & 0x000000ff);
                s = s >> 8;
            }
        }

        return buffer;
    }

    public static byte[] GetBytes(Int64 s, bool asc)
    {
        byte[] buffer = new byte[8];
        if (asc)
        {
            for (int i = buffer.Length - 1; i >= 0; i--)
            {
                buffer[i] = (byte)(s & 0x00000000000000ff);
                s = s >> 8;
            }
        }
        else
        {
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = (byte)(s & 0x00000000000000ff);
                s = s >> 8;
            }
        }

        return buffer;
    }

    /// <summary>
    /// Wraps one byte in an array like the other overloads; byte order does not apply.
    /// </summary>
    public static byte[] GetBytes(byte b)
    {
        byte[] buffer = new byte[1];
        buffer[0] = b;

        return buffer;
    }

    /// <summary>
    /// Inverse of the float GetBytes: the integer is divided by 100, so 1234 reads back as 12.34.
    /// </summary>
    public static float ToFloat(byte[] buf, Int32 startIndex, bool asc)
    {
        int value = ToInt(buf, startIndex, asc);
        float result = value;
        return result / 100;
    }

    public static Int16 ToShort(byte[] buffer, Int32 startIndex, bool asc)
    {
        if (buffer == null)
        {
            Debug.LogError("Buffer Is Null !");
        }
        if (buffer.Length < 2 + startIndex)
        {
            Debug.LogError("Invalid Length , Current Length:" + buffer.Length + " , Need Length : " + (startIndex + 2));
        }

        Int16 result = 0x0000;
        if (!asc)
        {
            // With asc false it reads from the last byte down to the first, so the first byte ends
            // up least significant, matching GetBytes with asc false.
            for (int i = startIndex + 2 - 1; i >= startIndex; i--)
            {
                result = (Int16)(result << 8);
                // The cast keeps only 16 bits, so bytes FF FE read big-endian give -2.
                result = (Int16)(result | (buffer[i] & 0x000000ff));
            }
        }
        else
        {
            for (int i = startIndex; i < startIndex + 2; i++)
            {
                result = (Int16)(result << 8);
                result = (Int16)(result | (buffer[i] & 0x000000ff));
            }
        }

        return result;
    }

    public static Int32 ToInt(byte[] buffer, Int32 startIndex, bool asc)
    {
        if (buffer == null)
        {
            Debug.LogError("Buffer Is Null !");
        }
        if (buffer.Length < 4 + startIndex)
        {
            Debug.LogError("Invalid Length , Current Length:" + buffer.Length + " , Need Length : " + (startIndex + 4));
        }

        Int32 result = 0x00000000;
        if(!asc)
        {
            for (int i = startIndex + 4 - 1; i >= startIndex; i--)
            {
                result = result << 8;
                result = result | (buffer[i] & 0x000000ff);
            }
        }
        else
        {
            for (int i = startIndex; i < startIndex + 4; i++)
            {
                result = result << 8;
                result = result | (buffer[i] & 0x000000ff);
            }
        }

        return result;
    }

    public static Int64 ToLong(byte[] buffer, Int32 startIndex, bool asc)
    {
        if (buffer == null)
        {
            Debug.LogError("Buffer Is Null !");
        }
        if (buffer.Length < 8 + startIndex)
        {
            Debug.LogError("Invalid Length , Current Length:" + buffer.Length + " , Need Length : " + (startIndex + 8));
        }

        Int64 result = 0x0000000000000000;
        if(!asc)
        {
            for (int i = startIndex + 8 - 1; i >= startIndex; i--)
            {
                // After eight 8-bit shifts, the first byte read sits in the top byte; reading 00
                // 00 00 00 00 00 00 01 with asc true gives 1.
                result = result << 8;
                result = result | (buffer[i] & 0x00000000000000ff);
            }
        }
        else
        {
            for (int i = startIndex; i < startIndex + 8; i++)
            {
                result = result << 8;
                result = result | (buffer[i] & 0x00000000000000ff);
            }
        }

        return result;
    }
}
