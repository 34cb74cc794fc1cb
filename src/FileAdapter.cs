using System.IO;

// File access for the save data. A missing file reads as null.
public static class FileAdapter
{
	public static bool Exists(string path)
	{
		return File.Exists(path);
	}

	public static byte[] ReadAllBytes(string path)
	{
		return File.Exists(path) ? File.ReadAllBytes(path) : null;
	}

	public static void WriteAllBytes(string path, byte[] bytes)
	{
		var dir = Path.GetDirectoryName(path);
		if (!string.IsNullOrEmpty(dir))
		{
			Directory.CreateDirectory(dir);
		}
		File.WriteAllBytes(path, bytes);
	}

	public static void Delete(string path)
	{
		if (File.Exists(path))
		{
			File.Delete(path);
		}
	}

	public static void DeleteDir(string path, bool recursive)
	{
		if (Directory.Exists(path))
		{
			Directory.Delete(path, recursive);
		}
	}
}
