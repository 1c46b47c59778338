/*
 * Exercises FolderPane. It covers the Folders collection, whose members show in an inner panel at
 * pane.Controls[0], and the rejection of nulls and other control types. It also covers direction
 * and width passed down to each folder, and three auto-scroll modes. The scrolling tests show the
 * pane in a window, send real mouse input through Host, and pump messages until the inner panel's
 * Top, which measures the scroll, changes. The last test reads the private hint tool tip through
 * reflection.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Agilent.B1500.GuiModels.Composition.Tests
{
  public class FolderPaneTests
  {
    static Folder NewFolder(int contentHeight)
    {
      Folder folder = new Folder();
      folder.CollapsedContent = new FolderContent();
      folder.CollapsedContent.Size = new Size(150, contentHeight);
      folder.ExpandedContent = new FolderContent();
      return folder;
    }

    static Control Inner(FolderPane pane)
    {
      return pane.Controls[0];
    }

    static Control[] Shown(FolderPane pane)
    {
      return Inner(pane).Controls.Cast<Control>().ToArray();
    }

    [Fact]
    public void FoldersShowInTheInnerPanelInCollectionOrder()
    {
      FolderPane pane = new FolderPane();
      Folder a = new Folder(), b = new Folder(), c = new Folder(), d = new Folder();

      pane.Folders.Add(a);
      pane.Folders.AddRange(new[] { b, c });
      // Insert at 0 goes ahead of the others, so the order becomes d, a, b, c.
      pane.Folders.Insert(0, d);
      Assert.Equal(new Control[] { d, a, b, c }, Shown(pane));
      pane.Folders.Remove(a);
      pane.Folders.RemoveAt(0);
      Assert.Equal(new Control[] { b, c }, Shown(pane));
      pane.Folders.Clear();
      Assert.Empty(Shown(pane));

      // Each assignment to FoldersIO replaces the contents, so c is gone after the second one.
      pane.FoldersIO = new[] { c, a };
      pane.FoldersIO = new[] { a, b };
      Assert.Equal(new Control[] { a, b }, Shown(pane));
      Assert.Equal(new[] { a, b }, pane.Folders);

      Folder[] copy = new Folder[3];
      pane.Folders.CopyTo(copy, 1);
      // CopyTo starts at the given index and leaves the slot before it untouched.
      Assert.Equal(new[] { null, a, b }, copy);
      object[] items = new object[3];
      ((System.Collections.ICollection)pane.Folders).CopyTo(items, 1);
      Assert.Equal(new object[] { null, a, b }, items);
    }

    [Fact]
    public void CollectionRejectsNullsAndOtherTypes()
    {
      FolderPane pane = new FolderPane();
      Folder a = new Folder();

      Assert.Throws<ArgumentNullException>(() => pane.Folders.AddRange(new[] { a, null }));
      // A null anywhere in AddRange rejects the whole call, so a is not added either.
      Assert.Empty(pane.Folders);
      Assert.Throws<ArgumentNullException>(() => pane.Folders.Add(null));
      Assert.Throws<ArgumentException>(() => ((System.Collections.IList)pane.Folders).Add(new Button()));
      // Remove of an absent folder returns false instead of throwing.
      Assert.False(pane.Folders.Remove(a));
    }

    [Fact]
    public void FolderAddedToControlsMovesIntoTheCollection()
    {
      FolderPane pane = new FolderPane();
      Folder folder = new Folder();
      Button button = new Button();

      pane.Controls.Add(folder);
      Assert.Equal(new[] { folder }, pane.Folders);
      Assert.Equal(new Control[] { folder }, Shown(pane));
      // The folder was moved into the inner panel, so the pane still holds just that panel.
      Assert.Equal(1, pane.Controls.Count);

      // A control that is not a Folder is refused and not left in Controls.
      Assert.Throws<ArgumentException>(() => pane.Controls.Add(button));
      Assert.False(pane.Controls.Contains(button));
    }

    [Fact]
    public void ExpandDirectionAndWidthReachEveryFolder()
    {
      FolderPane pane = new FolderPane();
      pane.Size = new Size(300, 300);
      Folder a = new Folder(), b = new Folder();
      pane.Folders.AddRange(new[] { a, b });

      pane.ExpandDirection = FolderExpandDirection.LeftToRight;
      Assert.Equal(FlowDirection.LeftToRight, ((FlowLayoutPanel)Inner(pane)).FlowDirection);
      Assert.All(new[] { a, b }, f => Assert.Equal(FolderExpandDirection.LeftToRight, f.ExpandDirection));
      pane.ExpandDirection = FolderExpandDirection.TopDown;

      pane.ExpandWidth = true;
      // The pane width less the folder margins, then less the header margins and border.
      Assert.All(new[] { a, b }, f => Assert.Equal(300 - 6 - 8, f.HeaderSize.Width));
      Folder c = new Folder();
      pane.Folders.Add(c);
      // A folder added after ExpandWidth is set gets the same width, 300 - 6 - 8 = 286.
      Assert.Equal(300 - 6 - 8, c.HeaderSize.Width);
    }

    /// <summary>
    /// Each folder's collapsed content is 300 high in a 200-high pane, so the content overflows and
    /// can scroll.
    /// </summary>
    static FolderPane TallPane(FolderPaneAutoScrollMode mode)
    {
      FolderPane pane = new FolderPane();
      pane.Size = new Size(200, 200);
      pane.AutoScrollMode = mode;
      pane.Folders.AddRange(new[] { NewFolder(300), NewFolder(300) });
      return pane;
    }

    static Point OnScreen(FolderPane pane, int x, int y)
    {
      return pane.PointToScreen(new Point(x, y));
    }

    [Fact]
    public void ClickCenteringCentresThePressedPointClamped()
    {
      FolderPane pane = TallPane(FolderPaneAutoScrollMode.ClickCentering);
      using (Host.Show(pane))
      {
        // Each folder keeps its content below its header, and the inner panel fits them.
        Assert.Equal(pane.Folders[1].Bottom + 3, Inner(pane).Height);
        // In click-centering mode the standard AutoScroll stays off until ScrollableControl mode
        // is chosen.
        Assert.False(pane.AutoScroll);
        Point p = OnScreen(pane, 100, 150);
        Host.Xdotool("mousemove " + p.X + " " + p.Y + " click 1");
        Host.PumpUntil(() => Inner(pane).Top != 0);
        // A press at y 150 in a 200-high pane lies 50 below the centre at 100, so the panel moves
        // up by 50 to Top -50.
        Assert.Equal(-50, Inner(pane).Top);

        p = OnScreen(pane, 100, 10);
        Host.Xdotool("mousemove " + p.X + " " + p.Y + " click 1");
        Host.PumpUntil(() => Inner(pane).Top != -50);
        // At y 10, centring would need Top -50 - (10 - 100) = 40, which is clamped to 0 so no gap
        // opens above the first folder.
        Assert.Equal(0, Inner(pane).Top);

        pane.AutoScrollMode = FolderPaneAutoScrollMode.ScrollableControl;
        Assert.True(pane.AutoScroll);
      }
    }

    [Fact]
    public void GrabAndDragDragsTheContentClampedUntilReleaseOrCaptureLoss()
    {
      FolderPane pane = TallPane(FolderPaneAutoScrollMode.GrabAndDragScroll);
      using (Host.Show(pane))
      {
        Point p = OnScreen(pane, 100, 150);
        Host.Xdotool("mousemove " + p.X + " " + p.Y + " mousedown 1");
        Host.Xdotool("mousemove_relative 0 -5");
        Host.Xdotool("mousemove_relative 0 -10");
        Host.Xdotool("mousemove_relative 0 -40");
        Host.PumpUntil(() => Inner(pane).Top != 0);
        // The panel follows the upward drag, and the pane shows the drag cursor while the button
        // is held.
        Assert.Equal(-40, Inner(pane).Top);
        Assert.Same(GrabCursors.Drag, pane.Cursor);

        Host.Xdotool("mousemove_relative 0 100");
        Host.PumpUntil(() => Inner(pane).Top != -40);
        // Dragging down by 100 from -40 would reach 60, which is clamped to 0.
        Assert.Equal(0, Inner(pane).Top);

        Host.Xdotool("mouseup 1");
        Host.PumpUntil(() => pane.Cursor != GrabCursors.Drag);
        Assert.Equal(Cursors.Default, pane.Cursor);
        Host.Xdotool("mousemove_relative 0 -30");
        // After release, mouse moves no longer scroll.
        Assert.Equal(0, Inner(pane).Top);

        Host.Xdotool("mousedown 1");
        Host.Xdotool("mousemove_relative 0 -20");
        Host.Xdotool("mousemove_relative 0 -20");
        Assert.Equal(-20, Inner(pane).Top);
        // Losing capture ends the drag as a release does: the cursor resets and the later move
        // leaves Top at -20.
        pane.Folders[0].CollapsedContent.Capture = false;
        Assert.Equal(Cursors.Default, pane.Cursor);
        Host.Xdotool("mousemove_relative 0 -20");
        Host.Xdotool("mouseup 1");
        Assert.Equal(-20, Inner(pane).Top);
      }
    }

    [Fact]
    public void DragHintIsActiveOnlyWhileTheContentOverflows()
    {
      FolderPane pane = new FolderPane();
      pane.Size = new Size(300, 200);
      pane.AutoScrollMode = FolderPaneAutoScrollMode.GrabAndDragScroll;
      Folder folder = NewFolder(300);
      pane.Folders.Add(folder);
      BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
      // baseLayouter and its hint are private, so reflection reaches the tool tip directly.
      object layouter = typeof(FolderPane).GetField("baseLayouter", flags).GetValue(pane);
      ToolTip hint = (ToolTip)layouter.GetType().GetField("hint", flags).GetValue(layouter);

      Assert.True(hint.Active);
      // The hint is set on the collapsed content, and the header gets no hint text.
      Assert.Equal("Drag to scroll", hint.GetToolTip(folder.CollapsedContent));
      Assert.Equal("", hint.GetToolTip(folder.Controls[0]));
      folder.IsExpanded = true;
      // With the expanded content shown the pane no longer overflows, so the hint goes inactive;
      // collapsing again brings back both the overflow and the hint.
      Assert.False(hint.Active);
      folder.IsExpanded = false;
      Assert.True(hint.Active);
    }
  }
}
