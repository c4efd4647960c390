// Stand-in for the Parse SDK and its server, which are not to be had here: the server's rows are
// kept in this process's memory, and each call answers on another thread, as a request would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Parse {

public class ParseObject {
    // The server's rows of every class.
    public static readonly List<ParseObject> server = new List<ParseObject>();

    readonly string className;
    internal Dictionary<string, object> data = new Dictionary<string, object>();
    // This object's row on the server, once saved or fetched.
    ParseObject row;

    public ParseObject(string className) {
        this.className = className;
    }

    public object this[string key] {
        get { return data[key]; }
        set { data[key] = value; }
    }

    public T Get<T>(string key) {
        return (T)Convert.ChangeType(data[key], typeof(T));
    }

    public Task SaveAsync() {
        return Task.Run(() => {
            lock(server) {
                if(row == null) {
                    server.Add(row = new ParseObject(className));
                }
                row.data = new Dictionary<string, object>(data);
            }
        });
    }

    public static ParseQuery<ParseObject> GetQuery(string className) {
        return new ParseQuery<ParseObject>(r => r.className == className, null);
    }

    internal ParseObject fetched() {
        return new ParseObject(className) { data = new Dictionary<string, object>(data), row = this };
    }
}

public class ParseQuery<T> where T : ParseObject {
    readonly Func<ParseObject, bool> filter;
    readonly string orderKey;

    internal ParseQuery(Func<ParseObject, bool> filter, string orderKey) {
        this.filter = filter;
        this.orderKey = orderKey;
    }

    ParseQuery<T> where(string key, Func<object, bool> test) {
        return new ParseQuery<T>(r => filter(r) && r.data.ContainsKey(key) && test(r.data[key]), orderKey);
    }

    static int compare(object a, object b) {
        return Comparer<object>.Default.Compare(a, b);
    }

    public ParseQuery<T> WhereEqualTo(string key, object value) {
        return where(key, v => Equals(v, value));
    }

    public ParseQuery<T> WhereLessThan(string key, object value) {
        return where(key, v => compare(v, value) < 0);
    }

    public ParseQuery<T> WhereGreaterThan(string key, object value) {
        return where(key, v => compare(v, value) > 0);
    }

    public ParseQuery<T> WhereExists(string key) {
        return where(key, v => true);
    }

    public ParseQuery<T> OrderBy(string key) {
        return new ParseQuery<T>(filter, key);
    }

    List<ParseObject> find() {
        lock(ParseObject.server) {
            IEnumerable<ParseObject> rows = ParseObject.server.Where(filter);
            if(orderKey != null) {
                rows = rows.OrderBy(r => r.data.GetValueOrDefault(orderKey), Comparer<object>.Default);
            }
            // This stub returns every matching row. Parse, by contrast, returns at most 100 rows
            // per query unless a limit is set.
            return rows.ToList();
        }
    }

    public Task<int> CountAsync() {
        return Task.Run(() => find().Count);
    }

    public Task<T> FirstOrDefaultAsync() {
        return Task.Run(() => (T)find().FirstOrDefault()?.fetched());
    }
}

}
