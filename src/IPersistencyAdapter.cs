/// <summary>
/// Saves and loads typed objects by path and deletes files, directories or everything. LoadOrNew
/// needs a type with a parameterless constructor, so it can create a fresh instance.
/// </summary>
public interface IPersistencyAdapter
{
	void Save<T>(string path, T obj);
	T Load<T>(string path);
	T LoadOrNew<T>(string path) where T : new();
	bool Exists (string path);

	void Delete(string filePath);
	void DeleteDir(string path, bool recursive);
	void DeleteAll ();
}
