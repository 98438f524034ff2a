// Stand-in for Office's shared object model (Microsoft.Office.Core in office.dll): DocumentProperties and
// DocumentProperty, the built-in and custom properties of a document, as 004 reads and clears them. The Word
// stand-in fills them from the file it opens and writes them back when it saves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    public enum MsoDocProperties
    {
        msoPropertyTypeNumber = 1, msoPropertyTypeBoolean = 2, msoPropertyTypeDate = 3, msoPropertyTypeString = 4,
        msoPropertyTypeFloat = 5
    }

    public class DocumentProperty
    {
        private object value;
        private readonly Func<object> computed;

        public DocumentProperty(string name, object value, MsoDocProperties type)
        {
            Name = name;
            this.value = value;
            Type = type;
        }

        /// <summary>A property Office works out itself (e.g. the number of words): it can be read, not set.</summary>
        public DocumentProperty(string name, Func<object> computed, MsoDocProperties type)
        {
            Name = name;
            this.computed = computed;
            Type = type;
        }

        public string Name { get; }
        public MsoDocProperties Type { get; }

        public object Value
        {
            get => computed != null ? computed() : value;
            set
            {
                if (computed != null) throw new COMException("The property '" + Name + "' cannot be set.");
                this.value = value;
            }
        }
    }

    public class DocumentProperties : IEnumerable
    {
        private readonly List<DocumentProperty> items = new List<DocumentProperty>();

        public int Count => items.Count;

        public DocumentProperty this[object Index]
        {
            get
            {
                if (Index is string name)
                {
                    foreach (var p in items)
                        if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)) return p;
                    throw new ArgumentException("Invalid procedure call or argument: no document property named '" + name + "'.");
                }
                return items[Convert.ToInt32(Index) - 1];
            }
        }

        /// <summary>The Word stand-in fills the collection from the document it opens.</summary>
        public void Add(DocumentProperty property)
        {
            items.Add(property);
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
