using System;
using System.Collections;

namespace ObroVik.WD
{
    /// <summary>
    /// Represents a read-only collection of the <see cref="ObroVik.WD.OBDELIXWordTaskPane"/> objects used in the add-in for entire Word.
    /// </summary>
    public sealed class OBDELIXWordTaskPaneInstancesCollection : IEnumerable, ICollection
    {
        #region Auxiliary

        /// <summary>
        /// Read-only view over a list that is shared, not copied, so it always shows the list's
        /// current contents.
        /// </summary>
        private IList sourceList = null;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ObroVik.WD.OBDELIXWordTaskPaneInstancesCollection"/> class.
        /// </summary>
        /// <param name="sourceList">The list of task panes.</param>
        public OBDELIXWordTaskPaneInstancesCollection(IList sourceList)
        {
            this.sourceList = sourceList;
        }

        /// <summary>
        /// Retrieves a <see cref="ObroVik.WD.OBDELIXWordTaskPane"/> object using its number.
        /// </summary>
        /// <param name="index">The index of the task pane.</param>
        /// <returns>The <see cref="ObroVik.WD.OBDELIXWordTaskPane"/> object corresponding to the specified index.</returns>
        public OBDELIXWordTaskPane this[int index]
        {
            // Throws InvalidCastException if the wrapped list holds an object that is not a task
            // pane.
            get { return (OBDELIXWordTaskPane)sourceList[index]; }
        }

        /// <summary>
        /// Retrieves the index of a task pane within this collection.
        /// </summary>
        /// <param name="taskPane">The task pane to locate.</param>
        /// <returns>The index of the item.</returns>
        public int IndexOf(OBDELIXWordTaskPane taskPane)
        {
            return sourceList.IndexOf(taskPane);
        }

        /// <summary>
        /// Determines whether this collection contains a specific task pane. 
        /// </summary>
        /// <param name="taskPane">The task pane to locate.</param>
        /// <returns><c>true</c> if the collection contains the specified task pane; otherwise, <c>false</c>.</returns>
        public bool Contains(OBDELIXWordTaskPane taskPane)
        {
            return sourceList.Contains(taskPane);
        }

        /// <summary>
        /// Copies the elements of the collection to a one-dimensional <see cref="System.Array"/>.
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="index">The index in the destination array at which copying starts.</param>
        public void CopyTo(Array array, int index)
        {
            sourceList.CopyTo(array, index);
        }

        #region Auxiliary
        #region IEnumerable Members

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns><see cref="System.Collections.IEnumerator"/> object.</returns>
        public IEnumerator GetEnumerator()
        {
            // Enumerates the wrapped list directly, so changing that list during the loop can
            // invalidate the enumerator.
            return sourceList.GetEnumerator();
        }

        /// <summary>
        /// Drops the wrapped list. After this call every member throws NullReferenceException.
        /// </summary>
        internal void Dispose()
        {
            sourceList = null;
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Represents the number of items in the collection.
        /// </summary>
        public int Count
        {
            get { return sourceList.Count; }
        }

        #region ICollection Members

        public bool IsSynchronized
        {
            get { return sourceList.IsSynchronized; }
        }

        /// <summary>
        /// Returns the wrapped list's lock object, so locking on it guards the same data that other
        /// users of the list lock.
        /// </summary>
        public object SyncRoot
        {
            get { return sourceList.SyncRoot; }
        }
        #endregion

        #endregion
    }
}
