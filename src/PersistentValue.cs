/*
 * File-backed counterpart of Persistent for value types: At hands out one shared instance per
 * path, Get loads the stored value once, and Setter persists and announces changes. A null _t
 * marks the not-yet-loaded state, and default(T) is stored as a missing file.
 */
using System.Collections.Generic;

public class PersistentValue<T>: IValueState<T> where T: struct, System.IComparable {

    public IEventRegister<T> OnChange { get { return _onChange; } }
    public T Value { get { return Get(); } }

    static Dictionary<string, PersistentValue<T>> _dict = new Dictionary<string, PersistentValue<T>>();

    public static PersistentValue<T> At(string path) {
        PersistentValue<T> value;
        if (_dict.TryGetValue(path, out value) == false) {
            value = new PersistentValue<T>(path);
            _dict[path] = value;
        }

        return value;

    }

    string _path;
    T? _t = null;
    EventSlot<T> _onChange = new EventSlot<T>();

    PersistentValue(string path) {
        _path = path;
    }

    public T Get() {

        if (_t == null) {
            // Set before the file check so a missing file or null bytes leave default(T) cached
            // and are not read again.
            _t = (default(T));
            if (FileAdapter.Exists(_path)) {
                var bytes = FileAdapter.ReadAllBytes(_path);
                if (bytes != null) {
                    _t = BinaryAdapter.Deserialize<T>(bytes);
                }
            }
        }

        return _t.Value;
    }

    public void Setter(T value) {

        // Before the first Get nothing is cached, so the value is written even when it matches the
        // file.
        if (_t != null) {

            if (_t.Value.Equals(value)) {
                return;
            }
        }

        _t = (value);

        // For int, Setter(0) deletes the file and Setter(5) writes it; a later load maps the
        // missing file back to 0.
        if (default(T).Equals(value))
        {
            FileAdapter.Delete(_path);
        }
        else {
            FileAdapter.WriteAllBytes(_path, BinaryAdapter.Serialize(value));
        }

        _onChange.Trigger(value);
    }
}
