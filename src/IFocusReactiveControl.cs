namespace Agilent.B1500.GuiModels.Composition
{
	using System;

	/// <summary>
	/// A control that reacts to focus: Reacting comes before its reaction and Reacted after it, so
	/// its containers can hold their layout in between.
	/// </summary>
	public interface IFocusReactiveControl
	{
		event EventHandler Reacting;

		event EventHandler Reacted;
	}
}
