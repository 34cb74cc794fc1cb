/*
 * Implements IPersistencyAdapter by storing each object as a BinaryAdapter-serialized file under a
 * base path. Every path is joined to the base by plain string concatenation, so any separator must
 * already be on one side.
 */
using UnityEngine;

public class BinaryFilePersistencyAdapter : IPersistencyAdapter {

    string _defaultPath;

    public BinaryFilePersistencyAdapter(string basicPath) {
        _defaultPath = basicPath;
    }

    #region [IPersistencyAdapter]
    public void Save<T>(string path, T obj) {
        FileAdapter.WriteAllBytes(_defaultPath + path, BinaryAdapter.Serialize(obj));
    }

    public T Load<T>(string path) {
        return BinaryAdapter.Deserialize<T>(FileAdapter.ReadAllBytes(_defaultPath + path));
    }

    public T LoadOrNew<T>(string path) where T : new() {
        T result = Load<T>(path);

        // Covers a null result from Load; an empty file yields default(T) there, which this
        // replaces with a new T.
        return result != null ? result : new T();
    }

    public bool Exists(string path) {
        return FileAdapter.Exists(_defaultPath + path);
    }

    public void Delete(string filePath) {
        FileAdapter.Delete(_defaultPath + filePath);
    }

    public void DeleteDir(string path, bool recursive) {
        FileAdapter.DeleteDir(_defaultPath + path, recursive);
    }

    public void DeleteAll() {
        // Passes the base path itself to DeleteDir with recursion on.
        FileAdapter.DeleteDir(_defaultPath, true);
    }
    #endregion
}
