/*
 * Converts values to and from protobuf byte arrays. GetProtocolBuffer serializes into a memory
 * stream and copies its bytes out. Both Gamelogic deserializers drop the last byte of the incoming
 * array before parsing the rest as T.
 */
using System.Collections.Generic;
using System.IO;

public static class Serialize
{
    public static byte[] GetProtocolBuffer<T>(T data)
    {
        byte[] buffer = null;
        using (MemoryStream stream = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize<T>(stream, data);
            // Rewinds the stream so Read copies the bytes from the start.
            stream.Position = 0L;
            int length = (int) stream.Length;
            buffer = new byte[length];
            stream.Read(buffer, 0, length);
        }
        return buffer;
    }

    public static T Gamelogic_Deserialize<T>(byte[] msg)
    {
        var result = default(T);
        // A null message skips parsing and returns default(T).
        if (msg != null)
        {
			List<byte> list =new List<byte>();
			list.AddRange(msg);
			// Drops one trailing byte, so a 5-byte message is parsed from its first 4 bytes; an
			// empty non-null array throws here because RemoveAt(-1) is out of range.
			list.RemoveAt(msg.Length-1);
			msg = list.ToArray();
            using (MemoryStream stream = new MemoryStream(msg))
            {
                result = ProtoBuf.Serializer.Deserialize<T>(stream);
            }
	   
        }
        return result;
    }

     public static T Gamelogic_DeserializeImmed<T>(byte[] msg)
    {
		var result = default(T);
        if (msg != null)
        {
            List<byte> list = new List<byte>();
            list.AddRange(msg);
            // Same trailing-byte removal as Gamelogic_Deserialize.
            list.RemoveAt(msg.Length - 1);
            msg = list.ToArray();
            using (MemoryStream stream = new MemoryStream(msg))
            {
                result = ProtoBuf.Serializer.Deserialize<T>(stream);
            }

        }
        return result;
    }
}
