namespace Agilent.B1500.GuiModels.Composition
{
	using System.Windows.Forms;
	using System.Drawing;

	partial class Folder
	{
		/// <summary> 
		/// 設計器所需的變數。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ImageList imageList;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Folder));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.White;
			this.imageList.Images.SetKeyName(0, "Up");
			this.imageList.Images.SetKeyName(1, "Down");
			this.imageList.Images.SetKeyName(2, "Left");
			this.imageList.Images.SetKeyName(3, "Right");
			this.ResumeLayout(false);
		}
	}
}
