/*
 * Keeps an ordered list of Folder objects behind both the generic and non-generic list interfaces.
 * Add, AddRange, Insert, a successful Remove, RemoveAt and Clear each report the affected folders
 * through ItemChanged. Non-generic members cast with as, throw ArgumentException for anything that
 * is not a Folder, and then delegate to the typed members. The typed members reject null.
 * FolderPane subscribes to ItemChanged to keep its inner panel in step with the list.
 */
namespace Agilent.B1500.GuiModels.Composition {
    using System.Windows.Forms;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class FolderCollection : IList<Folder>, IList {
        private List<Folder> folders;
        /// <summary>
        /// Public face of the private event, which always holds at least Fallback.
        /// </summary>
        public event FolderCollectionChangedEventHandler ItemChanged {
            add {
                onItemChanged += value;
            }
            remove {
                onItemChanged -= value;
            }
        }

        private event FolderCollectionChangedEventHandler onItemChanged;

        public FolderCollection() {
            folders = new List<Folder>();
            // Starting the delegate with a do-nothing handler means raising it never needs a null
            // check, even before anyone subscribes.
            onItemChanged = Fallback;
        }

        #region Collection.
        public int Count {
            get {
                return folders.Count;
            }
        }

        public bool IsSynchronized {
            get {
                return false;
            }
        }

        public object SyncRoot {
            get {
                return null;
            }
        }

        public bool IsFixedSize {
            get {
                return false;
            }
        }

        public bool IsReadOnly {
            get {
                return false;
            }
        }

        public Folder this[int index] {
            get {
                return folders[index];
            }
            // Replacing an element through this setter raises no ItemChanged.
            set {
                folders[index] = value;
            }
        }

        /// <summary>
        /// Setting a null or non-Folder value through the non-generic indexer throws
        /// ArgumentException.
        /// </summary>
        object IList.this[int index] {
            get {
                return this[index];
            }
            set {
                Folder folder = value as Folder;
                if (folder == null) {
                    throw new System.ArgumentException();
                }
                this[index] = folder;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return folders.GetEnumerator();
        }

        public IEnumerator<Folder> GetEnumerator() {
            return folders.GetEnumerator();
        }


        public void Add(Folder folder) {
            if (folder == null) {
                throw new System.ArgumentNullException();
            }
            folders.Add(folder);
            // The event is raised after the list changes, so handlers already see the folder in
            // the collection.
            onItemChanged(this, new FolderCollectionChangedEventArgs(FolderCollectionChangedReason.Added, new Folder[] { folder }));
        }

        int IList.Add(object item) {
            Folder folder = item as Folder;
            if (folder == null) {
                throw new System.ArgumentException();
            }
            Add(folder);
            // This is the index the folder was appended at. For example, with 2 folders already
            // present the new one lands at 3 - 1 = 2.
            return folders.Count - 1;
        }

        public void AddRange(Folder[] folders) {
            if (folders == null) {
                throw new System.ArgumentNullException();
            }
            // Every element is checked before any is added, so a null at position 3 of 5 throws
            // and leaves the collection unchanged.
            for (int i = 0; i < folders.Length; ++i) {
                if (folders[i] == null) {
                    throw new System.ArgumentNullException();
                }
            }
            this.folders.AddRange(folders);
            // One Added event covers the whole batch and passes the caller's array as Targets. An
            // empty array still raises it, with no targets.
            onItemChanged(this, new FolderCollectionChangedEventArgs(FolderCollectionChangedReason.Added, folders));
        }

        public void Insert(int index, Folder folder) {
            if (folder == null) {
                throw new System.ArgumentNullException();
            }
            folders.Insert(index, folder);
            // Reported exactly like Add; the event carries no index.
            onItemChanged(this, new FolderCollectionChangedEventArgs(FolderCollectionChangedReason.Added, new Folder[] { folder }));
        }

        void IList.Insert(int index, object item) {
            Folder folder = item as Folder;
            if (folder == null) {
                throw new System.ArgumentException();
            }
            Insert(index, folder);
        }

        public bool Remove(Folder folder) {
            if (folder == null) {
                throw new ArgumentNullException();
            }
            bool result = folders.Remove(folder);
            // Only a folder that was actually removed is reported. A folder not in the list
            // returns false with no event.
            if (result) {
                onItemChanged(this, new FolderCollectionChangedEventArgs(FolderCollectionChangedReason.Removed, new Folder[] { folder }));
            }
            return result;
        }

        void IList.Remove(object item) {
            Folder folder = item as Folder;
            if (folder == null) {
                throw new System.ArgumentException();
            }
            // The bool result is dropped because the non-generic Remove returns void.
            Remove(folder);
        }

        public void RemoveAt(int index) {
            // The folder is read first so the event can name it. An out-of-range index throws
            // here, before anything changes.
            Folder removed = folders[index];
            folders.RemoveAt(index);
            onItemChanged(this, new FolderCollectionChangedEventArgs(FolderCollectionChangedReason.Removed, new Folder[] { removed }));
        }

        public void Clear() {
            // The contents are copied before clearing so the Clear event carries the removed
            // folders. An empty collection still raises it, with an empty array.
            Folder[] removed = folders.ToArray();
            folders.Clear();
            onItemChanged(this, new FolderCollectionChangedEventArgs(FolderCollectionChangedReason.Clear, removed));
        }

        public bool Contains(Folder folder) {
            // Null throws instead of returning false.
            if (folder == null) {
                throw new ArgumentNullException();
            }
            return folders.Contains(folder);
        }

        bool IList.Contains(object item) {
            Folder folder = item as Folder;
            if (folder == null) {
                throw new System.ArgumentException();
            }
            return Contains(folder);
        }

        public int IndexOf(Folder folder) {
            if (folder == null) {
                throw new ArgumentNullException();
            }
            return folders.IndexOf(folder);
        }

        int IList.IndexOf(object item) {
            Folder folder = item as Folder;
            if (folder == null) {
                throw new System.ArgumentException();
            }
            return IndexOf(folder);
        }

        /// <summary>
        /// Copies from index onward without checks of its own. A too-short destination throws from
        /// the array after the earlier slots are written.
        /// </summary>
        public void CopyTo(Folder[] destinations, int index) {
            for (int i = 0; i < folders.Count; ++i) {
                destinations[index + i] = folders[i];
            }
        }

        void ICollection.CopyTo(Array destinations, int index) {
            for (int i = 0; i < folders.Count; ++i) {
                destinations.SetValue(folders[i], index + i);
            }
        }

        public Folder[] ToArray() {
            return folders.ToArray();
        }

        /// <summary>
        /// Initial handler installed by the constructor.
        /// </summary>
        private static void Fallback(object sender, FolderCollectionChangedEventArgs args) {
            // do nothing.
        }
        #endregion
    }
}
