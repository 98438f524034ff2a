/*
 * Keeps values of any type under string keys. Set adds an entry or overwrites an existing one,
 * Get<T> casts the stored value back, and Items exposes the same dictionary for direct access.
 */
using System.Diagnostics;

namespace TorvoTor.PerfectIt.Core
{
    using System.Collections.Generic;
    
    public class Tracker
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Dictionary<string, object> _Items = new Dictionary<string, object>();

        public Tracker()
        {
        }
        
        /// <summary>
        /// A missing key gives default(T), for example 0 for int or null for string. A stored value
        /// of another type throws InvalidCastException, and a stored null read as a value type
        /// throws NullReferenceException.
        /// </summary>
        public T Get<T>(string key)
        {
            return !Items.ContainsKey(key) ? default(T) : (T)Items[key];
        }

        /// <summary>
        /// Checking the key first stops Add from throwing on a duplicate key.
        /// </summary>
        public void Set(string key, object value)
        {
            if (Items.ContainsKey(key))
            {
                Items[key] = value;
            }
            else
            {
                Items.Add(key, value);
            }
        }

        public Dictionary<string, object> Items
        {
            get
            {
                return _Items;
            }
        }
    }
}
