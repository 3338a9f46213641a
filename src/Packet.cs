using UnityEngine;
using System;
using System.Text;
public class Packet
{
	protected const int ReservedSize = 4;
	protected const int InitSize = 30;
	protected byte[] buffer;
	protected int pos = 0;
	protected int size = 0;

	private byte m_ProtocolCode;

	public byte policyId
	{
		get { return m_ProtocolCode; }
		set { m_ProtocolCode = value; }
	}
	public Packet()
	{
	}
	/// <summary>
	/// Cons the packet.
	/// </summary>
	/// <param name="bytes">Bytes.</param>
	public Packet(byte[] bytes)
	{
		pos = 0;
		buffer = new byte[bytes.Length];
		Array.Copy(bytes, buffer, bytes.Length);
		size = bytes.Length;
	}

	/// <summary>
	/// Gets or sets the position.
	/// </summary>
	/// <value>The position.</value>
	public int Position
	{
		get { return pos; }
		set { pos = value; }
	}
	public int Size
	{
		get { return size; }
	}

	public int Capability
	{
		get { return buffer.Length; }
	}

	public int Remaining
	{
		get { return size - pos; }
	}

	public byte[] Buffer
	{
		get { return buffer; }
	}
	#region packet handle
	/// <summary>
	/// Copy this instance.
	/// </summary>
	public Packet Copy()
	{
		Packet newPack = new Packet();
		newPack.pos = pos;
		newPack.buffer = new byte[buffer.Length];
		Array.Copy(buffer, newPack.buffer, buffer.Length);
		newPack.size = size;
		return newPack;
	}
   
	public void BeginPacket(int protocolCode)
	{
		m_ProtocolCode = (byte)protocolCode;
		
		EnsureCapacity(0);
		buffer[3] = m_ProtocolCode;
	}

	public void SetPacketId(int packetId) {
		buffer[2] = (byte)packetId;
	}
	/// <summary>
	/// Ends the packet.
	/// </summary>
	public void EndPacket()
	{
		short len = (short)(pos - 2);
		byte[] sizeBytes = LBitConverter.GetBytes(len, true);
		buffer[0] = sizeBytes[0];
        buffer[1] = sizeBytes[1];
	}

	/// <summary>
	/// Gets the data.
	/// </summary>
	/// <returns>The data.</returns>
	public byte[] GetData()
	{
		byte[] data = new byte[size];
		Array.Copy(buffer, data, size);
		return data;
	}
	#endregion

	#region byte operation
	/// <summary>
	/// Reads the byte.
	/// </summary>
	/// <returns>The byte.</returns>
	public byte readByte()
	{
		if (buffer.Length - pos < 1)
		{
			Debug.LogError("Invalid Length");
			return 0;
		}
		byte value = buffer[pos];
		pos += 1;
		return value;
	}
	/// <summary>
	/// Writes the byte.
	/// </summary>
	/// <param name="b">The byte.</param>
	public void writeByte(byte b)
	{
		EnsureCapacity(1);
		byte[] tmp = LBitConverter.GetBytes(b);
		Array.Copy(tmp, 0, buffer, pos, tmp.Length);
		pos += tmp.Length;
		if (size < pos)
			size = pos;
	}

	#endregion
	/// <summary>
	/// Writes the value.
	/// </summary>
	/// <param name="value">Value.</param>
	public void writeShort(short value) {
		EnsureCapacity(2);
        byte[] tmp = LBitConverter.GetBytes(value, true);
		Array.Copy(tmp, 0, buffer, pos, 2);
		pos += 2;
		if (size < pos)
			size = pos;
	}
	/// <summary>
	/// Reads the short.
	/// </summary>
	/// <returns>The short.</returns>
	public short readShort() {
		short value = LBitConverter.ToShort(buffer, pos, true);
		pos += 2;
		return value;
	}
	/// <summary>
	/// Writes the int.
	/// </summary>
	/// <param name="value">Value.</param>
	public void writeInt(int value)
	{
        EnsureCapacity(4);
        byte[] tmp = LBitConverter.GetBytes(value, true);
        Array.Copy(tmp, 0, buffer, pos, 4);
        pos += 4;
        if (size < pos)
            size = pos;
    }
		
	/// <summary>
	/// Reads the int.
	/// </summary>
	/// <returns>The int.</returns>
	public int readInt()
	{
		int value = LBitConverter.ToInt(buffer, pos, true);
        pos += 4;
        return value;
    }

	/// <summary>
	/// Writes the long.
	/// </summary>
	/// <param name="value">Value.</param>
	public void writeLong(long value) {
		EnsureCapacity(8);
        byte[] tmp = LBitConverter.GetBytes(value, true);
		Array.Copy(tmp, 0, buffer, pos, 8);
		pos += 8;
		if (size < pos)
			size = pos;
	}
	/// <summary>
	/// Reads the long.
	/// </summary>
	/// <returns>The long.</returns>
	public long readLong() {
		long value = LBitConverter.ToLong(buffer, pos, true);
		pos += 8;
		return value;
	}

	public void writeFloat(float value)
	{
		EnsureCapacity(4);
		byte[] tmp = LBitConverter.GetBytes(value, true);
		Array.Copy(tmp, 0, buffer, pos, 4);
		pos += 4;
		if (size < pos)
			size = pos;
	}

	public float readFloat()
	{
		float value = LBitConverter.ToFloat(buffer, pos, true);
		pos += 4;
		return value;
	}
	/// <summary>
	/// Writes the string.
	/// </summary>
	/// <param name="value">Value.</param>
	public void writeString(string value) {
		byte[] tmp = System.Text.Encoding.UTF8.GetBytes(value);
		int len = tmp.Length;

		EnsureCapacity(2 + len);
		writeShort((short)len);
		if (len <= 0) {
			return;
		}
		
		Array.Copy(tmp, 0, buffer, pos, len);
		pos += len;
		if (size < pos)
			size = pos;
	}
	/// <summary>
	/// Reads the string.
	/// </summary>
	/// <returns>The string.</returns>
	public string readString()
	{
		short len = readShort();
		if (len == 0) {
			return string.Empty;
		}
		
		string value = System.Text.Encoding.UTF8.GetString(buffer, pos, len - 1);
		pos += len;
		return value;
	}
	/// <summary>
	/// Ensures the capacity.
	/// </summary>
	/// <param name="increament">Increament.</param>
	private void EnsureCapacity(int increament)
	{
		if (buffer == null)
		{
			buffer = new byte[34];
			pos = ReservedSize;
			size = ReservedSize;
		}
		int bufferLen = buffer.Length;
		if (bufferLen - pos >= increament)
		{
			return;
		}
		int growSteps =  (increament - (bufferLen - pos))/InitSize;
		growSteps++;
		byte[] newBuffer = new byte[bufferLen + InitSize * growSteps];
		Array.Copy(buffer, 0, newBuffer, 0, bufferLen);
		buffer = newBuffer;

	}


}
