using System;
using System.Collections;

namespace ObroVik.WD
{
    /// <summary>
    /// Owns the task panes it holds: removing a pane through this collection also hides and
    /// disposes it.
    /// </summary>
    internal sealed class OBDELIXWordCachedTaskPanesCollection : CollectionBase
    {
        #region Auxiliary

        #region Write Hiding
        /// <summary>
        /// Makes Dispose run its cleanup only once.
        /// </summary>
        private bool disposed = false;
        #endregion
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ObroVik.WD.OBDELIXWordCachedTaskPanesCollection"/> class.
        /// </summary>
        public OBDELIXWordCachedTaskPanesCollection()
        {
        }

        #region IDisposable interface
        public void Dispose()
        {
            if (!disposed)
            {
                // First clean up controls
                Clear();
                // Then treat things normally
                disposed = true;
                GC.SuppressFinalize(this);
            }
        }
        #endregion

        /// <summary>
        /// Removes a task pane from the collection.
        /// </summary>
        /// <param name="control">The task pane to remove.</param>
        public void Remove(OBDELIXWordTaskPane control)
        {
            int index = IndexOf(control);
            if (index != -1)
                RemoveAt(index);
        }

        /// <summary>
        /// Adds a task pane to the collection.
        /// </summary>
        /// <param name="control">The task pane to add.</param>
        /// <returns>The task pane that has been added.</returns>
        public OBDELIXWordTaskPane Add(OBDELIXWordTaskPane control)
        {
            // A pane already present is returned unchanged, so it is never stored twice or bound
            // to the collection again.
            if (List.Contains(control))
                return control;
            if (List.Add(control) >= 0)
                return control;

            // Reached only if the underlying list reports a negative index.
            return null;
        }

        /// <summary>
        /// Removes all task panes from the collection.
        /// </summary>
        public new void Clear()
        {
            // Always removes the first item until none is left, because the remaining items shift
            // down after each removal.
            while (List.Count > 0)
                RemoveAt(0);
        }

        /// <summary>
        /// Removes the task pane from the collection at the specified index.
        /// </summary>
        /// <param name="index">Index of the task pane to remove.</param>
        public new void RemoveAt(int index)
        {
            // The pane is hidden, then disposed, and only then dropped from the list, so
            // this[index] still refers to the same pane throughout. An invalid index throws before
            // any pane is touched.
            if (this[index].Visible)
            {
                this[index].HideByManager();
            }
            this[index].Dispose();
            List.RemoveAt(index);
        }

        /// <summary>
        /// Determines whether the collection contains the specified task pane.
        /// </summary>
        /// <param name="control">The task pane to find.</param>
        /// <returns><c>true</c> if a task pane is found in the collection; otherwise, <c>false</c>.</returns>
        public bool Contains(System.Object control)
        {
            return List.Contains(control);
        }

        /// <summary>
        /// Gets the task pane from the collection at the specified index.
        /// </summary>
        /// <param name="index">The index of the task pane in the collection to get.</param>
        public OBDELIXWordTaskPane this[int index]
        {
            get { return (OBDELIXWordTaskPane)List[index]; }
        }

        internal int IndexOf(OBDELIXWordTaskPane control)
        {
            return List.IndexOf(control);
        }

        /// <summary>
        /// Each pane inserted gives itself a reference back to this collection. Values of other
        /// types are stored without that reference.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            if (value is OBDELIXWordTaskPane)
            {
                (value as OBDELIXWordTaskPane).SetCollection(this);
            }
        }

        #region Data
        /// <summary>
        /// This is the live inner list, not a copy. Removing an item through it skips the hiding
        /// and disposing done by RemoveAt.
        /// </summary>
        internal IList Instances
        {
            get
            {
                return List;
            }
        }
        #endregion
    }
}
