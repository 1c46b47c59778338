/*
 * Checks that containers hold their layout while a focus-reactive control inside them reacts.
 * CountLayouts counts Layout events, so a held layout shows as no new count during the reaction
 * and exactly one after it. A leaf fires Reacting and Reacted by hand, and a folder subclass wraps
 * an action between the two.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Agilent.B1500.GuiModels.Composition.Tests
{
  public class FocusReactiveTests
  {
    /// <summary>
    /// A caller's leaf that reacts to focus.
    /// </summary>
    class Leaf : Control, IFocusReactiveControl
    {
      public event EventHandler Reacting;
      public event EventHandler Reacted;

      public void BeginReaction()
      {
        if (Reacting != null) Reacting(this, EventArgs.Empty);
      }

      public void EndReaction()
      {
        if (Reacted != null) Reacted(this, EventArgs.Empty);
      }
    }

    class ReactiveFolder : Folder, IFocusReactiveControl
    {
      public event EventHandler Reacting;
      public event EventHandler Reacted;

      public void React(Action during)
      {
        // Raised without a null check, so the test also fails if adding the folder to the pane
        // left these events without a subscriber.
        Reacting(this, EventArgs.Empty);
        during();
        Reacted(this, EventArgs.Empty);
      }
    }

    static Func<int> CountLayouts(Control control)
    {
      int count = 0;
      control.Layout += (s, e) => count++;
      return () => count;
    }

    [Fact]
    public void ContentAndFolderHoldLayoutWhileALeafReactsAndTheContentRelays()
    {
      Leaf leaf = new Leaf();
      FocusReactiveFolderContent content = new FocusReactiveFolderContent();
      FocusReactiveFolder folder = new FocusReactiveFolder();
      content.Controls.Add(leaf);
      folder.Controls.Add(content);
      Func<int> contentLayouts = CountLayouts(content);
      Func<int> folderLayouts = CountLayouts(folder);
      int relayed = 0;
      content.Reacting += (s, e) => relayed++;
      // Adding 10 on Reacted makes the sum show which events arrived: 1 means only Reacting was
      // relayed, 11 means both were.
      content.Reacted += (s, e) => relayed += 10;

      leaf.BeginReaction();
      content.PerformLayout();
      folder.PerformLayout();
      Assert.Equal(0, contentLayouts());
      Assert.Equal(0, folderLayouts());
      Assert.Equal(1, relayed);
      leaf.EndReaction();
      // The held layouts run once when the reaction ends, not once per PerformLayout call made
      // during it.
      Assert.Equal(1, contentLayouts());
      Assert.Equal(1, folderLayouts());
      Assert.Equal(11, relayed);

      // Once the leaf is removed, its reactions no longer hold the content's layout or reach the
      // content's listeners.
      content.Controls.Remove(leaf);
      int before = contentLayouts();
      leaf.BeginReaction();
      content.PerformLayout();
      Assert.Equal(before + 1, contentLayouts());
      Assert.Equal(11, relayed);
    }

    [Fact]
    public void PaneHoldsLayoutWhileAReactiveFolderReacts()
    {
      FocusReactiveFolderPane pane = new FocusReactiveFolderPane();
      ReactiveFolder folder = new ReactiveFolder();
      pane.Controls.Add(folder);
      // Adding a folder to the pane's Controls also lists it in Folders.
      Assert.Equal(new Folder[] { folder }, pane.Folders);
      Func<int> paneLayouts = CountLayouts(pane);
      // Controls[0] is the pane's inner panel, whose layout is held too.
      Func<int> innerLayouts = CountLayouts(pane.Controls[0]);

      folder.React(() =>
      {
        pane.PerformLayout();
        pane.Controls[0].PerformLayout();
        Assert.Equal(0, paneLayouts());
        Assert.Equal(0, innerLayouts());
      });
      Assert.Equal(1, paneLayouts());
      Assert.Equal(1, innerLayouts());
    }
  }
}
