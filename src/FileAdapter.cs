using System.IO;

// File access for the save data, relative paths under the persistent folder. A missing file reads as null.
public static class FileAdapter
{
	public static bool Exists(string path)
	{
		return File.Exists(Full(path));
	}

	public static byte[] ReadAllBytes(string path)
	{
		return File.Exists(Full(path)) ? File.ReadAllBytes(Full(path)) : null;
	}

	public static void WriteAllBytes(string path, byte[] bytes)
	{
		var dir = Path.GetDirectoryName(Full(path));
		if (!string.IsNullOrEmpty(dir))
		{
			Directory.CreateDirectory(dir);
		}
		File.WriteAllBytes(Full(path), bytes);
	}

	public static void Delete(string path)
	{
		if (File.Exists(Full(path)))
		{
			File.Delete(Full(path));
		}
	}

	public static void DeleteDir(string path, bool recursive)
	{
		if (Directory.Exists(Full(path)))
		{
			Directory.Delete(Full(path), recursive);
		}
	}

	private static string Full(string path)
	{
		return Path.Combine(StarVikingsFileInfo.PERSISTENT_PATH, path);
	}
}
