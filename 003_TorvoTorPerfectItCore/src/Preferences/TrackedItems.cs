using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace TorvoTor.PerfectIt.Core.Preferences
{
    /// <summary>
    /// Things the add-in remembers having done (tips shown, runs counted): name = value, saved as each is set.
    /// </summary>
    public class TrackedItems
    {
        private readonly IPreferencesRepository repository;
        private readonly Dictionary<string, string> items = new Dictionary<string, string>();

        public TrackedItems(IPreferencesRepository repository)
        {
            this.repository = repository;
            if (repository.Exists)
            {
                using (TextReader reader = repository.GetNewReader())
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int equals = line.IndexOf('=');
                        if (equals > 0) items[line.Substring(0, equals)] = line.Substring(equals + 1);
                    }
                }
            }
        }

        public T Get<T>(string name)
        {
            string value;
            if (!items.TryGetValue(name, out value) || string.IsNullOrEmpty(value)) return default(T);
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public void Set(string name, object value)
        {
            items[name] = Convert.ToString(value, CultureInfo.InvariantCulture);
            using (TextWriter writer = repository.GetNewWriter())
            {
                foreach (KeyValuePair<string, string> item in items)
                    writer.WriteLine(item.Key + "=" + item.Value);
            }
        }
    }
}
