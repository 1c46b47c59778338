/*
 * Tests a single Folder, whose header is the Button at Controls[0]. The header toggles between
 * collapsed and expanded content and shows an arrow chosen from state and direction. Further tests
 * cover invalid directions, when the expansion events fire, the Stable flag, how Size sizes the
 * header, and how contents added to Controls fill the slot of the current state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Agilent.B1500.GuiModels.Composition.Tests
{
  public class FolderTests
  {
    static Folder FolderOf(FolderContent collapsed, FolderContent expanded)
    {
      Folder folder = new Folder();
      folder.CollapsedContent = collapsed;
      folder.ExpandedContent = expanded;
      return folder;
    }

    static Button Header(Folder folder)
    {
      return (Button)folder.Controls[0];
    }

    [Fact]
    public void HeaderClickTogglesContentAndArrowFollowsStateAndDirection()
    {
      FolderContent collapsed = new FolderContent();
      FolderContent expanded = new FolderContent();
      Folder folder = FolderOf(collapsed, expanded);
      using (Host.Show(folder))
      {
        // The header's image list holds exactly the four arrows, keyed in this order.
        Assert.Equal(new[] { "Up", "Down", "Left", "Right" }, Header(folder).ImageList.Images.Keys.Cast<string>());
        Assert.Equal(4, Header(folder).ImageList.Images.Count);
        // Collapsed top-down shows Down: a collapsed folder points the way it will open, and an
        // expanded one points the opposite way.
        Assert.Equal("Down", Header(folder).ImageKey);
        Assert.True(collapsed.Visible);
        Assert.False(expanded.Visible);

        Header(folder).PerformClick();
        Assert.True(folder.IsExpanded);
        Assert.Equal("Up", Header(folder).ImageKey);
        Assert.False(collapsed.Visible);
        Assert.True(expanded.Visible);

        folder.ExpandDirection = FolderExpandDirection.RightToLeft;
        // Expanded right-to-left points Right, back the way it came. Left-to-right points Left
        // when expanded and Right when collapsed, and bottom-up collapsed points Up.
        Assert.Equal("Right", Header(folder).ImageKey);
        Assert.Equal(FlowDirection.RightToLeft, folder.FlowDirection);
        folder.ExpandDirection = FolderExpandDirection.LeftToRight;
        Assert.Equal("Left", Header(folder).ImageKey);
        folder.IsExpanded = false;
        Assert.Equal("Right", Header(folder).ImageKey);
        folder.ExpandDirection = FolderExpandDirection.BottomUp;
        Assert.Equal("Up", Header(folder).ImageKey);
      }
    }

    [Fact]
    public void UndefinedDirectionThrows()
    {
      // 9 is no defined direction; both the converter and the setter throw rather than pick a
      // flow.
      Assert.Throws<InvalidOperationException>(() => FolderExpandDirectionConverter.GetFlowDirection((FolderExpandDirection)9));
      Assert.Throws<InvalidOperationException>(() => new Folder().ExpandDirection = (FolderExpandDirection)9);
    }

    [Fact]
    public void ExpansionEventsFireOnlyOnAChangeAndNotWhileStable()
    {
      Folder folder = new Folder();
      int changing = 0, changed = 0;
      folder.ExpansionChanging += (s, e) => changing++;
      folder.ExpansionChanged += (s, e) => changed++;

      folder.IsExpanded = true;
      // Setting the value it already has raises neither event.
      folder.IsExpanded = true;
      Assert.Equal(1, changing);
      Assert.Equal(1, changed);
      Header(folder).PerformClick();
      Assert.False(folder.IsExpanded);
      Assert.Equal(2, changed);

      folder.IsExpanded = true;
      folder.Stable = true;
      Assert.False(folder.IsExpanded);
      Header(folder).PerformClick();
      Assert.False(folder.IsExpanded);
      // The count stays at 3: neither setting Stable, after which the folder reads back as
      // collapsed, nor a click while stable raises ExpansionChanged.
      Assert.Equal(3, changed);
    }

    [Fact]
    public void StableHidesBothContentsUntilCleared()
    {
      FolderContent collapsed = new FolderContent();
      FolderContent expanded = new FolderContent();
      Folder folder = FolderOf(collapsed, expanded);
      using (Host.Show(folder))
      {
        folder.IsExpanded = true;
        folder.Stable = true;
        Assert.False(collapsed.Visible);
        Assert.False(expanded.Visible);
        // A stable folder shows the collapsed arrow even though IsExpanded was set true before.
        Assert.Equal("Down", Header(folder).ImageKey);

        folder.Stable = false;
        // Clearing Stable returns to the collapsed content, not to the expansion set earlier.
        Assert.True(collapsed.Visible);
        Assert.False(expanded.Visible);
      }
    }

    [Fact]
    public void SizeSizesTheHeaderAcrossTheFlow()
    {
      Folder folder = new Folder();
      int height = Header(folder).Height;
      // Margins of 3 on each side and a one-pixel border on each side come off.
      folder.Size = new Size(200, 999);
      // So a width of 200 yields 192, while the height stays the header's own.
      Assert.Equal(new Size(192, height), folder.HeaderSize);

      folder.ExpandDirection = FolderExpandDirection.LeftToRight;
      folder.Size = new Size(999, 100);
      // In a left-to-right flow the height runs across the flow, so 100 - 8 = 92 is set and the
      // width keeps 192 from before.
      Assert.Equal(new Size(192, 92), folder.HeaderSize);
    }

    [Fact]
    public void AddedContentTakesTheSlotOfTheCurrentState()
    {
      Folder folder = new Folder();
      FolderContent first = new FolderContent();
      FolderContent second = new FolderContent();
      FolderContent third = new FolderContent();

      folder.Controls.Add(first);
      Assert.Same(first, folder.CollapsedContent);
      folder.IsExpanded = true;
      folder.Controls.Add(second);
      Assert.Same(second, folder.ExpandedContent);
      folder.Controls.Add(third);
      // A second content for the same state replaces the first, which then leaves Controls, as the
      // next assertion shows.
      Assert.Same(third, folder.ExpandedContent);
      Assert.Equal(new Control[] { Header(folder), first, third }, folder.Controls.Cast<Control>());

      // Only folder contents may be added; another control type throws.
      Assert.Throws<ArgumentException>(() => folder.Controls.Add(new Button()));
    }
  }
}
