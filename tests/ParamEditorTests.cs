/*
 * Checks that the editor list keeps its editors stacked edge to edge as they are added, removed
 * and moved, with TabIndex and Index following position and with focus and scrolling going to the
 * moved editor. It also checks that foreign or null items are rejected. The first test runs with
 * the list shown in a real window and with it never shown, so the layout must not depend on a
 * handle. The proxy collection tests need no window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Example;
using Xunit;

namespace Agilent.B1500.GuiModels.Composition.Tests
{
  public class ParamEditorTests
  {
    /// <summary>
    /// Passes when each editor's Bottom equals the next one's Top, so there is no gap or overlap;
    /// with fewer than two editors the loop never runs.
    /// </summary>
    static void AssertStacked(ParamEditorCollection list)
    {
      for (int i = 1; i < list.Count; i++)
      {
        Assert.Equal(list.Controls[i - 1].Bottom, list.Controls[i].Top);
      }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void EditorsAreAddedRemovedAndMovedInStackedOrder(bool withHandle)
    {
      EditorList list = new EditorList();
      using (Form form = withHandle ? Host.Show(list) : new Form())
      {
        IParamEditorUI added = null;
        // Keeps the last event target, so the next assert shows that each Add raised EditorAdded
        // with the control it created.
        list.EditorAdded += (s, e) => added = e.Target;
        for (int i = 0; i < 3; i++)
        {
          // Add returns the new editor's index, which here is the prior count: 0, 1, 2.
          Assert.Equal(i, list.Add(new NamedProxy("P" + i)));
          Assert.Same(list.Controls[i], added);
        }
        Assert.Equal(0, list.Controls[0].Top);
        AssertStacked(list);

        Control second = list.Controls[1];
        // Removal disposes the editor and closes the gap, while an index past the end throws
        // instead of being ignored.
        list.RemoveAt(1);
        Assert.True(second.IsDisposed);
        Assert.Equal(2, list.Count);
        AssertStacked(list);
        Assert.Throws<ArgumentOutOfRangeException>(() => list.RemoveAt(5));

        list.Add(new NamedProxy("P3"));
        Control[] before = list.Controls.Cast<Control>().ToArray();
        // A target past the last index leaves the order as it was; moving 0 to 2 turns [a, b, c]
        // into [b, c, a] and renumbers TabIndex and Index to match.
        list.MoveTo(0, 9);
        Assert.Equal(before, list.Controls.Cast<Control>());
        list.MoveTo(0, 2);
        Assert.Equal(new[] { before[1], before[2], before[0] }, list.Controls.Cast<Control>());
        AssertStacked(list);
        Assert.Equal(new[] { 0, 1, 2 }, list.Controls.Cast<Control>().Select(c => c.TabIndex));
        Assert.Equal(2, ((IParamEditorUI)before[0]).Index);
      }
    }

    [Fact]
    public void MoveToFocusesTheMovedEditor()
    {
      EditorList list = new EditorList();
      using (Host.Show(list))
      {
        list.Add(new NamedProxy("A"));
        list.Add(new NamedProxy("B"));
        Control first = list.Controls[0];
        list.MoveTo(0, 1);
        Assert.True(first.ContainsFocus);

        // Scrolled 400 px down a list of 200 px editors, the moved one lands above the view,
        // which scrolls to its top.
        list.Add(new NamedProxy("C"));
        list.Add(new NamedProxy("D"));
        list.AutoScrollPosition = new System.Drawing.Point(0, 400);
        list.MoveTo(3, 1);
        // D lands at index 1, spanning 200 to 400 px, so the view moves back from 400 to 200; the
        // position reads as negative, and the editor's Top in view coordinates is 200 - 200 = 0.
        Assert.Equal(-200, list.AutoScrollPosition.Y);
        Assert.Equal(0, list.Controls[1].Top);
      }
    }

    [Fact]
    public void SelectedIndicesListSelectedEditorsInOrder()
    {
      EditorList list = new EditorList();
      for (int i = 0; i < 4; i++)
      {
        list.Add(new NamedProxy("P" + i));
      }
      Assert.Empty(list.SelectedIndices);
      ((IParamEditorUI)list.Controls[3]).Selected = true;
      ((IParamEditorUI)list.Controls[1]).Selected = true;
      // Indices come in list order, not in the order the editors were selected.
      Assert.Equal(new[] { 1, 3 }, list.SelectedIndices);
    }

    [Fact]
    public void ForeignEditorsAndControlsAreRejected()
    {
      EditorList list = new EditorList();
      list.Add(new NamedProxy("A"));
      TitledParamEditPane stranger = new TitledParamEditPane();

      // An editor in no list reports Index -1, and removing it throws rather than doing nothing.
      Assert.Equal(-1, ((IParamEditorUI)stranger).Index);
      Assert.Throws<ArgumentOutOfRangeException>(() => list.Remove(stranger));
      Assert.Throws<ArgumentNullException>(() => list.Remove(null));
      Assert.Throws<ArgumentException>(() => list.Controls.Add(new Button()));
      // A plain ParamEditorCollection returns -1 from Add instead of an index.
      Assert.Equal(-1, new ParamEditorCollection().Add(new NamedProxy("B")));
    }

    [Fact]
    public void ProxyCollectionKeepsOrderAndRejectsOtherItems()
    {
      NamedProxy a = new NamedProxy("A"), b = new NamedProxy("B"), c = new NamedProxy("C");
      ParamProxyCollection proxies = new ParamProxyCollection(a);
      proxies.Add(c);
      proxies.Insert(1, b);
      Assert.Equal(1, proxies.IndexOf(b));

      proxies.MoveTo(0, 2);
      Assert.Equal(new[] { b, c, a }, proxies.Cast<ParamProxy>());
      // Target 3 equals the count, so the order stays as it was.
      proxies.MoveTo(0, 3);
      Assert.Equal(new[] { b, c, a }, proxies.Cast<ParamProxy>());
      proxies.Remove(c);
      Assert.False(proxies.Contains(c));
      Assert.Equal(new[] { b, a }, new ParamProxyCollection(proxies).Cast<ParamProxy>());

      // Null and non-proxy items both throw, and the count stays at 2.
      Assert.ThrowsAny<ArgumentException>(() => proxies.Add(null));
      Assert.Throws<ArgumentException>(() => ((System.Collections.IList)proxies).Add("A"));
      Assert.Equal(2, proxies.Count);
    }
  }
}
