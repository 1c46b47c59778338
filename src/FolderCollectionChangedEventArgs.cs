/*
 * Event data for FolderCollection changes: the reason and the folders involved, both fixed at
 * construction. The constructor rejects a null array or any null element. The given array itself
 * is kept and returned by Targets.
 */
namespace Agilent.B1500.GuiModels.Composition {
using System;

    public class FolderCollectionChangedEventArgs : EventArgs {
        private FolderCollectionChangedReason reason;
        private Folder[] targets;

        public FolderCollectionChangedEventArgs(FolderCollectionChangedReason reason, Folder[] targets) {
            if (targets == null) {
                throw new ArgumentNullException();
            }

            for (int i = 0; i < targets.Length; ++i) {
                if (targets[i] == null) {
                    throw new ArgumentNullException();
                }
            }

            this.reason = reason;
            this.targets = targets;
        }

        public FolderCollectionChangedReason ChangedReason {
            get {
                return reason;
            }
        }

        public Folder[] Targets {
            get {
                return targets;
            }
        }
    }
}
