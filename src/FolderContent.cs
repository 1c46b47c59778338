/*
 * Base type for the controls a Folder accepts as children; it runs designer initialization, which
 * sets font-based scaling, and disposes its component container.
 */
namespace Agilent.B1500.GuiModels.Composition
{
	using System.Windows.Forms;

	public partial class FolderContent : MouseBehaviorRoutedUserControl
	{
		public FolderContent()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		/// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
