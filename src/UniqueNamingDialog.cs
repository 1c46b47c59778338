/*
 * A fixed dialog that asks for a name and enables OK only while the trimmed text is non-empty and
 * not already a key in the supplied dictionary. Accepted subscribers are attached straight to the
 * OK button's Click. Cancel closes with DialogResult.Cancel, while OK sets no DialogResult itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
  public class UniqueNamingDialog<TValue> : Form
  {
    private IDictionary<string, TValue> named;

    public UniqueNamingDialog(string title, string message, IDictionary<string, TValue> named)
    {
      this.InitializeComponent();
      this.Text = title == null ? string.Empty : title;
      this.promptLabel.Text = message == null ? string.Empty : message;
      // A null dictionary becomes an empty one, so any non-blank name is then accepted.
      this.named = named == null ? new Dictionary<string, TValue>() : named;
      this.namingField.TextChanged += this.UpdateAcceptance;
    }

    public event EventHandler Accepted
    {
      add { this.okButton.Click += value; }
      remove { this.okButton.Click -= value; }
    }

    public string PromptMessage
    {
      get { return this.promptLabel.Text; }
      set { this.promptLabel.Text = value == null ? string.Empty : value; }
    }

    public TextBoxStringField NamingField
    {
      get { return this.namingField; }
    }

    private void UpdateAcceptance(object sender, EventArgs args)
    {
      string txt = this.NamingField.Text.Trim();
      // Runs on each text change while OK starts disabled; the check uses the trimmed text, so " A
      // " is refused when "A" is a key, with matching by the dictionary's own comparer.
      this.okButton.Enabled = txt.Length > 0 && !this.named.ContainsKey(txt);
    }

    #region Designer
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private TextBoxStringField namingField;
    private System.Windows.Forms.Label promptLabel;

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.namingField = new TextBoxStringField();
      this.promptLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // okButton
      // 
      this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.okButton.Enabled = false;
      this.okButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.okButton.Location = new System.Drawing.Point(270, 73);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(88, 32);
      this.okButton.TabIndex = 0;
      this.okButton.Text = "OK";
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cancelButton.Location = new System.Drawing.Point(364, 73);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(88, 32);
      this.cancelButton.TabIndex = 1;
      this.cancelButton.Text = "Cancel";
      // 
      // namingField
      // 
      this.namingField.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.namingField.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.namingField.Location = new System.Drawing.Point(15, 34);
      this.namingField.Name = "namingField";
      this.namingField.ReadOnly = false;
      this.namingField.Size = new System.Drawing.Size(440, 24);
      this.namingField.TabIndex = 14;
      // 
      // promptLabel
      // 
      this.promptLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.promptLabel.Location = new System.Drawing.Point(12, 9);
      this.promptLabel.Name = "promptLabel";
      this.promptLabel.Size = new System.Drawing.Size(440, 22);
      this.promptLabel.TabIndex = 15;
      this.promptLabel.Text = "Prompt message:";
      // 
      // UniqueNamingDialog
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(464, 117);
      this.ControlBox = false;
      this.Controls.Add(this.promptLabel);
      this.Controls.Add(this.namingField);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.Font = new System.Drawing.Font("Tahoma", 9.75F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "UniqueNamingDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Title";
      this.ResumeLayout(false);

    }
    #endregion
    #endregion
  }
}
