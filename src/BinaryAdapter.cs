using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class BinaryAdapter {

	public static T Deserialize<T>(byte[] bytes) {

        if (bytes == null || bytes.Length == 0)
        {
            return default(T);
        }

		BinaryFormatter bf = new BinaryFormatter();

		T result = default(T);

		using (MemoryStream mem = new MemoryStream(bytes))
		{
			// The cast throws if the bytes hold an object of another type.
			result = (T)bf.Deserialize(mem);
			mem.Flush();
		}

		return result;
	} //-------------------------------------------

	public static T DeserializeOrNew<T>(byte[] bytes) where T : new() {

        if (bytes == null || bytes.Length == 0) {
            return new T();
        }

		BinaryFormatter bf = new BinaryFormatter();

		T result = default(T);

		using (MemoryStream mem = new MemoryStream(bytes))
		{
			result = (T)bf.Deserialize(mem);
			mem.Flush();
		}

		return result;
	} //-------------------------------------------

	public static byte[] Serialize<T>(T obj) {

		BinaryFormatter bf = new BinaryFormatter();

		byte [] outBytes;

		using (MemoryStream mem = new MemoryStream())
		{
			bf.Serialize(mem, obj);
			// ToArray copies only the written bytes, not the stream's whole buffer.
			outBytes = mem.ToArray();
		}		

		return outBytes;

	} //-------------------------------------------

}
