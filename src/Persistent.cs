/*
 * Keeps one shared, file-backed reference per path: At returns the same instance for a path, Get
 * reads and deserializes the file once, and ChangeReference writes or deletes the file and
 * notifies subscribers. The registry is static per closed type T, so Persistent<A> and
 * Persistent<B> keep separate instances for the same path.
 */
using System.Collections.Generic;

public class Persistent<T>: ICachedReference<T> where T: class {

    public IEventRegister<T> OnReferenceChange { get { return _onChange; } }
    public T CurrentReference { get { return Get(); } }

    static Dictionary<string, Persistent<T>> _dict = new Dictionary<string, Persistent<T>>();

    public static Persistent<T> At(string path) {
        Persistent<T> value;
        if (_dict.TryGetValue(path, out value) == false) {
            value = new Persistent<T>(path);
            _dict[path] = value;
        }

        return value;

    }

    string _path;
    T _t;
    bool _readed;
    EventSlot<T> _onChange = new EventSlot<T>();

    Persistent(string path) {
        _path = path;
    }

    public T Get() {

        // The flag, not _t, records the load, so a missing file or a null result is not read again
        // on each call.
        if (_readed == false) {
            _readed = true;
            _t = null;
            if (FileAdapter.Exists(_path)) {
                var bytes = FileAdapter.ReadAllBytes(_path);
                if (bytes != null) {
                    _t = BinaryAdapter.Deserialize<T>(bytes);
                }
            }
        }

        return _t;
    }

    public void ChangeReference(T value) {

        // Before the first Get, _t is still null, so the equality shortcut is skipped and the
        // value is always written.
        if (_t != null) {

            if (_t.Equals(value)) {
                return;
            }
        }

        _t = value;

        // Null is stored as the absence of the file, which Get maps back to null.
        if (_t == null)
        {
            FileAdapter.Delete(_path);
        }
        else {
            FileAdapter.WriteAllBytes(_path, BinaryAdapter.Serialize(value));
        }

        _onChange.Trigger(value);
    }
}
