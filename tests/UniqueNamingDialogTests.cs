/*
 * Tests the naming dialog: OK is enabled only for a name that is not blank and is not already a
 * key of the given dictionary, a click on OK raises Accepted, null arguments fall back to empty
 * values, and Cancel ends a modal show.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Agilent.B1500.GuiModels.Composition.Tests
{
  public class UniqueNamingDialogTests
  {
    [Fact]
    public void OkIsEnabledOnlyForANewNonBlankNameAndReachesAccepted()
    {
      Dictionary<string, int> named = new Dictionary<string, int>();
      named.Add("A", 1);
      using (UniqueNamingDialog<int> dialog = new UniqueNamingDialog<int>("Title", "Name it:", named))
      {
        dialog.Show();
        Button ok = (Button)dialog.AcceptButton;
        int accepted = 0;
        dialog.Accepted += (s, e) => accepted++;
        Assert.Equal("Name it:", dialog.PromptMessage);
        Assert.False(ok.Enabled);

        dialog.NamingField.Text = "B";
        Assert.True(ok.Enabled);
        // The text is trimmed before the lookup, so " A " matches the existing key "A" and OK
        // stays disabled.
        dialog.NamingField.Text = " A ";
        Assert.False(ok.Enabled);
        dialog.NamingField.Text = "   ";
        Assert.False(ok.Enabled);

        dialog.NamingField.Text = "B";
        ok.PerformClick();
        Assert.Equal(1, accepted);

        // A null prompt reads back as an empty string.
        dialog.PromptMessage = null;
        Assert.Equal("", dialog.PromptMessage);
      }
    }

    [Fact]
    public void NullDictionaryAcceptsAnyNonBlankName()
    {
      // A null title gives an empty caption, and a null dictionary means no name is taken.
      using (UniqueNamingDialog<int> dialog = new UniqueNamingDialog<int>(null, null, null))
      {
        Assert.Equal("", dialog.Text);
        dialog.NamingField.Text = "A";
        Assert.True(((Button)dialog.AcceptButton).Enabled);
      }
    }

    [Fact]
    public void CancelClosesTheShownDialog()
    {
      using (UniqueNamingDialog<int> dialog = new UniqueNamingDialog<int>("Title", "Name it:", null))
      {
        // Shown fires inside the modal loop, so clicking Cancel there ends ShowDialog with Cancel
        // and hides the dialog.
        dialog.Shown += (s, e) => ((Button)dialog.CancelButton).PerformClick();
        Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
        Assert.False(dialog.Visible);
      }
    }
  }
}
