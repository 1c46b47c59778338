/*
 * Builds a collapsible panel: a header button first in a single non-wrapping flow line, then a
 * collapsed content and an expanded content, with each header click flipping which content is
 * visible and swapping the header arrow. Contents arrive through CollapsedContent and
 * ExpandedContent, or by adding a FolderContent to Controls, which fills the slot matching the
 * current state. Every change then rebuilds Controls in the order header, collapsed, expanded.
 * While Stable is true both contents are hidden, the folder reads as collapsed and header clicks
 * are ignored. Expansion changes made through the header or IsExpanded are wrapped by
 * ExpansionChanging and ExpansionChanged.
 */
namespace Agilent.B1500.GuiModels.Composition
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	[Designer(typeof(FolderDesigner))]
	public partial class Folder : MouseBehaviorRoutedFlowLayoutPanel
	{
		private FolderExpandDirection direction;
		/// <summary>
		/// When true, AdjustExpanded and header clicks do nothing, so visibility stays frozen until
		/// Stable is set back to false.
		/// </summary>
		private bool stable;
		private bool isExpanded;
		private Button header;
		private Control collapseContent;
		private Control expandContent;

		/// <summary>
		/// Both start with a no-op handler so they can be raised without a null check.
		/// </summary>
		private event EventHandler onExpansionChanging;
		private event EventHandler onExpansionChanged;

		public Folder()
		{
			//
			// 支援 Windows Form 設計工具所必須的
			//
			InitializeComponent();

			this.direction = FolderExpandDirection.TopDown;
			this.stable = false;
			this.isExpanded = false;

			this.header = new Button();
			this.header.Font = this.Font;
			this.header.ImageList = this.imageList;
			this.header.ImageKey = GetImageKey(this.isExpanded, this.direction);
			this.header.ImageAlign = ContentAlignment.MiddleRight;
			this.header.Click += header_Click;
			// Added before Folder_ControlAdded is attached, so the header button is not rejected
			// as a non-FolderContent.
			this.Controls.Add(this.header);

			this.collapseContent = null;
			this.expandContent = null;

			this.onExpansionChanging = Fallback;
			this.onExpansionChanged = Fallback;

			base.FlowDirection = FolderExpandDirectionConverter.GetFlowDirection(direction);
			// The header and contents stay in one line along the flow, whatever size is proposed.
			base.WrapContents = false;
			// Set through base because the AutoSize and AutoSizeMode members of this class drop
			// every assignment.
			base.AutoSize = true;
			base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ControlAdded += Folder_ControlAdded;
		}

		public Control CollapsedContent
		{
			get
			{
				return this.collapseContent;
			}
			set
			{
				// Removes the old content from the slot, reapplies visibility for the current
				// state, then rebuilds Controls so the new content sits after the header; null
				// empties the slot.
				this.RenewCollapseContent(value);
				this.AdjustExpanded();
				this.RepackControlsForRegularOrder();
			}
		}

		public Control ExpandedContent
		{
			get
			{
				return this.expandContent;
			}
			set
			{
				this.RenewExpandContent(value);
				this.AdjustExpanded();
				this.RepackControlsForRegularOrder();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Stable
		{
			get
			{
				return this.stable;
			}
			set
			{
				this.SetStable(value);
			}
		}

		[Browsable(false)]
		public FolderExpandDirection ExpandDirection
		{
			get
			{
				return this.direction;
			}
			set
			{
				this.SetExpandDirection(value);
			}
		}

		public bool IsExpanded
		{
			get
			{
				return this.isExpanded;
			}
			set
			{
				// Events fire only on an actual change. While Stable is true the value is still
				// stored, but AdjustExpanded leaves visibility and arrow alone until Stable turns
				// false.
				if (this.isExpanded != value)
				{
					this.onExpansionChanging(this, EventArgs.Empty);
					try
					{
						this.isExpanded = value;
						this.AdjustExpanded();
					}
					finally
					{
						// In finally so ExpansionChanged follows ExpansionChanging even when
						// adjusting throws.
						this.onExpansionChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Hides the base Font so the header follows the panel's font; a set through a
		/// Control-typed reference reaches only the base and leaves the header unchanged.
		/// </summary>
		public new Font Font
		{
			set
			{
				base.Font = value;
				this.header.Font = this.Font;
			}
			get
			{
				return base.Font;
			}
		}

		public string Title
		{
			get
			{
				return this.header.Text;
			}
			set
			{
				this.header.Text = value;
			}
		}

		public ContentAlignment HeaderTitleAlignment
		{
			get
			{
				return this.header.TextAlign;
			}
			set
			{
				this.header.TextAlign = value;
			}
		}

		public Size HeaderSize
		{
			get
			{
				return this.header.Size;
			}
			set
			{
				this.header.Size = value;
			}
		}

		public Color HeaderBackColor
		{
			get
			{
				return this.header.BackColor;
			}
			set
			{
				this.header.BackColor = value;
			}
		}

		public Color HeaderForeColor
		{
			get
			{
				return this.header.ForeColor;
			}
			set
			{
				this.header.ForeColor = value;
			}
		}

		public FlatStyle HeaderFlatStyle
		{
			get
			{
				return this.header.FlatStyle;
			}
			set
			{
				this.header.FlatStyle = value;
			}
		}

		public Padding HeaderMargin
		{
			get
			{
				return this.header.Margin;
			}
			set
			{
				this.header.Margin = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new bool AutoSize
		{
			// Assignments are discarded; the constructor sets the base value directly.
			set
			{
				// 全面關閉 AutoSize。
			}
			get
			{
				return base.AutoSize;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new AutoSizeMode AutoSizeMode
		{
			set
			{
				// 全面關閉 AutoSizeMode。
			}
			get
			{
				return base.AutoSizeMode;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new Size Size
		{
			set
			{
				// Sizes the header instead of the panel; the panel itself follows its content
				// through AutoSize.
				this.SetSize(value);
			}
			get
			{
				return base.Size;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new DockStyle Dock
		{
			set
			{
				// 全面關閉 Dock。
			}
			get
			{
				return base.Dock;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new Point Location
		{
			set
			{
				// 全面關閉 Location。
			}
			get
			{
				return base.Location;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new FlowDirection FlowDirection
		{
			set
			{
				// 全面關閉 FlowDirection。
			}
			get
			{
				return base.FlowDirection;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Control.ControlCollection Controls
		{
			get
			{
				return base.Controls;
			}
		}

		public event EventHandler ExpansionChanging
		{
			add
			{
				this.onExpansionChanging += value;
			}
			remove
			{
				this.onExpansionChanging -= value;
			}
		}

		public event EventHandler ExpansionChanged
		{
			add
			{
				this.onExpansionChanged += value;
			}
			remove
			{
				this.onExpansionChanged -= value;
			}
		}

		private void SetStable(bool value)
		{
			this.stable = value;
			if (this.stable)
			{
				// Hiding both contents and clearing isExpanded here raises no expansion events.
				this.Nullify();
			}
			else
			{
				// Leaving stable shows the collapsed content, since Nullify cleared isExpanded,
				// unless IsExpanded was set to true meanwhile.
				this.AdjustExpanded();
				this.RepackControlsForRegularOrder();
			}
		}

		private void SetExpandDirection(FolderExpandDirection direction)
		{
			// The assignment inside the call stores the new direction before conversion, so
			// AdjustExpanded then picks the arrow for the new direction.
			base.FlowDirection = FolderExpandDirectionConverter.GetFlowDirection(this.direction = direction);
			this.AdjustExpanded();
			this.RepackControlsForRegularOrder();
		}

		private void SetSize(Size value)
		{
			// Only the cross-axis size of the header follows the request: height for horizontal
			// flows, width for vertical ones. For TopDown, a width of 200 with header margins of 3
			// on each side and a 1-pixel border gives 200 - 6 - 2 = 192, and the requested height
			// is ignored.
			switch (this.direction)
			{
				case FolderExpandDirection.LeftToRight:
					this.header.Size = new Size(this.header.Size.Width, value.Height - this.GetVerticalHeaderMargin());
					break;

				case FolderExpandDirection.RightToLeft:
					this.header.Size = new Size(this.header.Size.Width, value.Height - this.GetVerticalHeaderMargin());
					break;

				case FolderExpandDirection.TopDown:
					this.header.Size = new Size(value.Width - this.GetHorizontalHeaderMargin(), this.header.Size.Height);
					break;

				case FolderExpandDirection.BottomUp:
					this.header.Size = new Size(value.Width - this.GetHorizontalHeaderMargin(), this.header.Size.Height);
					break;

				// Any other direction leaves the header unchanged.
				default:
					break;
			}
		}

		private int GetHorizontalHeaderMargin()
		{
			// Margin plus a border on each side; SetSize subtracts this from the requested width.
			return this.header.Margin.Horizontal + SystemInformation.BorderSize.Width * 2;
		}

		/// <summary>
		/// The vertical counterpart, subtracted from the requested height for LeftToRight and
		/// RightToLeft.
		/// </summary>
		private int GetVerticalHeaderMargin()
		{
			return this.header.Margin.Vertical + SystemInformation.BorderSize.Height * 2;
		}

		private void Nullify()
		{
			this.SuspendLayout();
			try
			{
				if (this.collapseContent != null)
				{
					this.collapseContent.Visible = false;
				}
				if (this.expandContent != null)
				{
					this.expandContent.Visible = false;
				}
				this.isExpanded = false;
				this.AdjustTitle();
			}
			finally
			{
				this.ResumeLayout(false);
				this.PerformLayout();
			}
		}

		private void AdjustExpanded()
		{
			if (this.stable)
			{
				return;
			}
			// Suspending layout gathers both visibility changes into the single pass performed in
			// finally.
			this.SuspendLayout();
			try
			{
				if (this.isExpanded)
				{
					// Expanded shows only the expanded content and collapsed only the collapsed
					// one; an empty slot is skipped.
					if (this.collapseContent != null)
					{
						this.collapseContent.Visible = false;
					}
					if (this.expandContent != null)
					{
						this.expandContent.Visible = true;
					}
				}
				else
				{
					if (this.collapseContent != null)
					{
						this.collapseContent.Visible = true;
					}
					if (this.expandContent != null)
					{
						this.expandContent.Visible = false;
					}
				}
				this.AdjustTitle();
			}
			finally
			{
				this.ResumeLayout(false);
				this.PerformLayout();
			}
		}

		private void AdjustTitle()
		{
			this.header.ImageKey = GetImageKey(this.isExpanded, this.direction);
		}

		private void RenewCollapseContent(Control control)
		{
			if (this.collapseContent != null)
			{
				// The old content leaves Controls here; the caller's repack adds the new one.
				this.Controls.Remove(this.collapseContent);
			}
			this.collapseContent = control;
		}

		private void RenewExpandContent(Control control)
		{
			if (this.expandContent != null)
			{
				this.Controls.Remove(this.expandContent);
			}
			this.expandContent = control;
		}

		private void RepackControlsForRegularOrder()
		{
			// Detached so the header and contents re-added below skip Folder_ControlAdded, which
			// would reject the header button and re-enter this repack.
			this.ControlAdded -= this.Folder_ControlAdded;
			try
			{
				// Clearing and re-adding fixes the flow order as header, collapsed, expanded,
				// whatever order the controls were added in.
				this.Controls.Clear();
				this.Controls.Add(this.header);
				if (this.collapseContent != null)
				{
					this.Controls.Add(this.collapseContent);
				}
				if (this.expandContent != null)
				{
					this.Controls.Add(this.expandContent);
				}
			}
			finally
			{
				this.ControlAdded += this.Folder_ControlAdded;
			}
		}

		private void header_Click(object sender, EventArgs args)
		{
			// Clicks do nothing while stable, and no expansion events are raised.
			if(this.stable)
			{
				return;
			}

			this.onExpansionChanging(this, EventArgs.Empty);
			try
			{
				this.isExpanded = !this.isExpanded;
				this.AdjustExpanded();
			}
			finally
			{
				this.onExpansionChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Handles controls added to Controls directly rather than through the content properties;
		/// only a FolderContent is accepted.
		/// </summary>
		private void Folder_ControlAdded(object sender, ControlEventArgs args)
		{
			if (args.Control as FolderContent == null)
			{
				throw new ArgumentException();
			}

			// The added control takes the slot of the state now shown and replaces what was there:
			// added while collapsed, it becomes CollapsedContent.
			if (this.isExpanded)
			{
				this.RenewExpandContent(args.Control);
			}
			else
			{
				this.RenewCollapseContent(args.Control);
			}
			this.AdjustExpanded();
			this.RepackControlsForRegularOrder();
		}

		/// <summary>
		/// Collapsed shows the arrow of the expand direction and expanded shows its reverse:
		/// TopDown gives Down then Up, LeftToRight gives Right then Left. The keys match the names
		/// set in the designer's image list.
		/// </summary>
		private static string GetImageKey(bool isExpanded, FolderExpandDirection direction)
		{
			switch (direction)
			{
				case FolderExpandDirection.LeftToRight:
					return isExpanded ? "Left" : "Right";

				case FolderExpandDirection.TopDown:
					return isExpanded ? "Up" : "Down";

				case FolderExpandDirection.RightToLeft:
					return isExpanded ? "Right" : "Left";

				case FolderExpandDirection.BottomUp:
					return isExpanded ? "Down" : "Up";

				default:
					// An undefined direction value throws instead of choosing a key.
					throw new InvalidOperationException();
			}
		}

		private static void Fallback(object sender, EventArgs args)
		{
			// NOOP
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		/// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
		protected override void Dispose(bool disposing)
		{
			// The components container owns the image list created in InitializeComponent, so
			// disposing it releases the header images.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
