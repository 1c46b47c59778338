/*
 * Shared enum and delegate declarations with no logic of their own; the delegate's handlers
 * receive the sender and a FolderCollectionChangedEventArgs.
 */
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
  public enum FolderCollectionChangedReason
  {
    Added,
    Removed,
    Clear
  }
  public enum FolderExpandDirection
  {
    LeftToRight,
    TopDown,
    RightToLeft,
    BottomUp
  }
  public enum FolderPaneAutoScrollMode
  {
    ScrollableControl,
    ClickCentering,
    GrabAndDragScroll
  }

  public delegate void FolderCollectionChangedEventHandler(
      object sender,
      FolderCollectionChangedEventArgs args);
}
