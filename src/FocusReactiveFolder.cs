namespace Agilent.B1500.GuiModels.Composition
{
	using System;
	using System.Windows.Forms;

	public class FocusReactiveFolder : Folder
	{
		/// <summary>
		/// Layout is suspended while a focus-reactive child reacts and resumed afterwards; each
		/// Reacting should be matched by a Reacted. The base call comes last: its repack removes and
		/// re-adds a content added directly, so that content ends up subscribed once.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs args)
		{
			var control = args.Control as IFocusReactiveControl;
			if (control != null)
			{
				control.Reacting += this.control_Reacting;
				control.Reacted += this.control_Reacted;
			}

			base.OnControlAdded(args);
		}

		/// <summary>
		/// Unsubscribing on removal keeps a removed child from suspending this folder again. The
		/// repack clears and re-adds children, which unsubscribes and then resubscribes them.
		/// </summary>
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

		private void control_Reacting(object sender, EventArgs args)
		{
			this.SuspendLayout();
		}

		private void control_Reacted(object sender, EventArgs args)
		{
			this.ResumeLayout();
		}
	}
}
