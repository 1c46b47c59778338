/*
 * Forwards layout-freezing signals upward. When a focus-reactive child starts reacting, this
 * content suspends its own layout and raises its own Reacting. When the child finishes, it raises
 * Reacted and then resumes layout, so nested contents pass the signal on to a FocusReactiveFolder.
 */
namespace Agilent.B1500.GuiModels.Composition
{
	using System;
	using System.Windows.Forms;

	public class FocusReactiveFolderContent : FolderContent, IFocusReactiveControl
	{
		private event EventHandler onReacting;
		private event EventHandler onReacted;

		public FocusReactiveFolderContent()
		{
			// Both events start with a no-op handler, so the raise calls below need no null check
			// even with no subscribers.
			this.onReacting = Fallback;
			this.onReacted = Fallback;
		}

		public event EventHandler Reacting
		{
			add
			{
				this.onReacting += value;
			}
			remove
			{
				this.onReacting -= value;
			}
		}

		public event EventHandler Reacted
		{
			add
			{
				this.onReacted += value;
			}
			remove
			{
				this.onReacted -= value;
			}
		}

		protected override void OnControlAdded(ControlEventArgs args)
		{
			base.OnControlAdded(args);

			var control = args.Control as IFocusReactiveControl;
			if (control != null)
			{
				control.Reacting += this.control_Reacting;
				control.Reacted += this.control_Reacted;
			}
		}

		protected override void OnControlRemoved(ControlEventArgs args)
		{
			base.OnControlRemoved(args);

			var control = args.Control as IFocusReactiveControl;
			if (control != null)
			{
				control.Reacting -= this.control_Reacting;
				control.Reacted -= this.control_Reacted;
			}
		}

		private void control_Reacting(object sender, EventArgs e)
		{
			this.SuspendLayout();
			this.onReacting(this, EventArgs.Empty);
		}

		private void control_Reacted(object sender, EventArgs e)
		{
			// Raised before ResumeLayout, mirroring the Reacting order, so listeners resume while
			// this content is still suspended.
			this.onReacted(this, EventArgs.Empty);
			this.ResumeLayout();
		}

		private static void Fallback(object sender, EventArgs args)
		{
			// NOOP
		}
	}
}
