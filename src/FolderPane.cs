/*
 * Hosts Folder controls inside an auto-sizing inner flow panel and scrolls that panel in one of
 * three modes. Folders reach the panel through the FolderCollection: Add, Remove and Clear raise
 * ItemChanged, and folders_ItemChanged mirrors each change onto the inner panel. Any control
 * dropped straight onto the pane is moved into the collection. The expand direction and width
 * settings are pushed to every folder and to the inner panel's flow direction. A private layouter,
 * replaced when AutoScrollMode changes, receives resize notices and the mouse events that child
 * controls route up through IMouseBehaviorRouter, and it positions the inner panel accordingly.
 */
namespace Agilent.B1500.GuiModels.Composition {
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.ComponentModel;
    using System.Drawing;

    [Designer(typeof(FolderPaneDesigner))]
    public class FolderPane : ContainerControl, IMouseBehaviorRouter {
        private FolderExpandDirection expandDirection;
        private bool expandWidth;
        private FolderCollection folders;
        /// <summary>
        /// Inner panel that actually parents the folders; it is protected so subclasses can suspend
        /// its layout. It grows and shrinks with its folders, so its size is the content size the
        /// layouters compare against the pane.
        /// </summary>
        protected FolderFlowLayoutPanel foldersBase;
        /// <summary>
        /// Current scroll strategy. It is set in the constructor and replaced only through
        /// AutoScrollMode.
        /// </summary>
        private BaseLayouter baseLayouter;
        private System.ComponentModel.IContainer components;

        public FolderPane() {
            DoubleBuffered = true;
            AutoScroll = false;
            expandDirection = FolderExpandDirection.TopDown;
            expandWidth = false;
            folders = new FolderCollection();
            folders.ItemChanged += new FolderCollectionChangedEventHandler(folders_ItemChanged);
            foldersBase = new FolderFlowLayoutPanel();
            // The inner panel starts with the same TopDown direction as the field above, so the
            // two agree.
            foldersBase.FlowDirection = FolderExpandDirectionConverter.GetFlowDirection(expandDirection);
            this.Controls.Add(foldersBase);
            // WrapContents off keeps all folders in one row or column. AutoSize with GrowAndShrink
            // makes the panel track its content, starting from 1x1.
            foldersBase.Size = new Size(1, 1);
            foldersBase.WrapContents = false;
            foldersBase.AutoSize = true;
            foldersBase.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The default mode is ScrollableControl. Its constructor turns the real AutoScroll on
            // and moves the inner panel to the origin.
            baseLayouter = new ScrollableControlLayouter(this);
            foldersBase.Resize += new EventHandler(foldersBase_Resize);
            // Subscribed only after the inner panel was added to Controls. Subscribing earlier
            // would make FolderPane_ControlAdded remove the inner panel and throw, because it is
            // not a Folder.
            ControlAdded += new ControlEventHandler(FolderPane_ControlAdded);
        }

        public FolderExpandDirection ExpandDirection {
            get {
                return expandDirection;
            }
            set {
                SetExpandDirection(value);
            }
        }

        public bool ExpandWidth {
            get {
                return expandWidth;
            }
            set {
                SetExpandWidth(value);
            }
        }

        /// <summary>
        /// The mode is read back from the layouter in use, so the getter always matches the active
        /// strategy.
        /// </summary>
        public FolderPaneAutoScrollMode AutoScrollMode {
            get {
                return baseLayouter.Mode;
            }
            set {
                // Each mode change disposes the old layouter and builds a new one whose constructor
                // sets AutoScroll and puts the inner panel back at the origin.
                baseLayouter.Dispose();
                baseLayouter = BaseLayouterProvider.Create(value, this);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool AutoScroll {
            get {
                return base.AutoScroll;
            }
            set {
                //Do nothing.
            }
        }

        public new System.Drawing.Color BackColor {
            get {
                return base.BackColor;
            }
            set {
                // The inner panel gets the same colour, so the area behind the folders matches the
                // pane.
                base.BackColor = value;
                foldersBase.BackColor = value;
            }
        }

        /// <summary>
        /// Live collection. Changes made through it reach the inner panel via ItemChanged.
        /// </summary>
        public FolderCollection Folders {
            get {
                return folders;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Folder[] FoldersIO {
            get {
                return folders.ToArray();
            }
            set {
                folders.Clear();
                folders.AddRange(value);
                RenewControls();
            }
        }

        /// <summary>
        /// Hides Control.SuspendLayout so one call suspends both the inner panel and the pane. Code
        /// typed as FolderPane or a subclass gets this version; a call through a plain Control
        /// reference gets only the base one.
        /// </summary>
        public new void SuspendLayout() {
            foldersBase.SuspendLayout();
            base.SuspendLayout();
        }



        /// <summary>
        /// The inner panel is resumed and laid out first, so its auto size is settled before the
        /// pane performs its own layout. Passing false and then calling PerformLayout forces a
        /// layout pass on each panel.
        /// </summary>
        public new void ResumeLayout() {
            foldersBase.ResumeLayout(false);
            foldersBase.PerformLayout();
            base.ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Child controls route their mouse events here, and each is passed to the current
        /// layouter. The active scroll mode therefore decides what a press, drag or release does.
        /// </summary>
        void IMouseBehaviorRouter.RouteMouseUpToUpper(object sender, MouseEventArgs args) {
            OnMouseUpFromLower(sender, args);
        }

        void IMouseBehaviorRouter.RouteMouseDownToUpper(object sender, MouseEventArgs args) {
            OnMouseDownFromLower(sender, args);
        }

        void IMouseBehaviorRouter.RouteMouseMoveToUpper(object sender, MouseEventArgs args) {
            OnMouseMoveFromLower(sender, args);
        }

        void IMouseBehaviorRouter.RouteMouseCpatureChangeToUpper(object sender, EventArgs args) {
            OnMouseCaptureChangeFromLower(sender, args);
        }

        /// <summary>
        /// The only way to change the real AutoScroll flag, since the public property ignores
        /// writes. Each layouter's constructor calls it.
        /// </summary>
        protected void SetAutoScroll(bool autoScroll) {
            base.AutoScroll = autoScroll;
        }

        private void OnMouseUpFromLower(object sender, MouseEventArgs args) {
            baseLayouter.MouseUp(sender, args);
        }

        private void OnMouseDownFromLower(object sender, MouseEventArgs args) {
            baseLayouter.MouseDown(sender, args);
        }

        private void OnMouseMoveFromLower(object sender, MouseEventArgs args) {
            baseLayouter.MouseMove(sender, args);
        }

        private void OnMouseCaptureChangeFromLower(object sender, EventArgs args) {
            baseLayouter.MouseCaptureChange(sender, args);
        }

        private void SetExpandDirection(FolderExpandDirection expandDirection) {
            // Setting the same value returns without touching any folder. Otherwise the inner
            // panel's flow direction and every folder's direction are updated together.
            if (this.expandDirection == expandDirection) {
                return;
            }
            this.expandDirection = expandDirection;
            foldersBase.FlowDirection = FolderExpandDirectionConverter.GetFlowDirection(this.expandDirection);
            AdjustExpand();
        }

        private void SetExpandWidth(bool expandWidth) {
            // Only a real change reapplies docking and widths to all folders.
            if (this.expandWidth == expandWidth) {
                return;
            }
            this.expandWidth = expandWidth;
            AdjustExpand();
        }

        private void AdjustExpand() {
            AdjustExpand(folders.ToArray());
        }

        /// <summary>
        /// Applies the pane's settings only to the given folders. AddControls passes just the newly
        /// added ones; the property setters pass all of them.
        /// </summary>
        private void AdjustExpand(Folder[] folders) {
            for (int i = 0; i < folders.Length; ++i) {
                Folder folder = folders[i];
                folder.ExpandDirection = expandDirection;
                // With ExpandWidth on, each folder is docked Fill; otherwise it is undocked.
                // Widths are then set explicitly below.
                folder.Dock = expandWidth ? DockStyle.Fill : DockStyle.None;
            }
            AdjustExpandWidth(folders);
        }

        /// <summary>
        /// Sizes each folder to the pane's width minus its horizontal margin, and minus the scroll
        /// bar's width while the vertical bar shows. Example: Width 300, margins 3 and 3, and a
        /// 17-pixel bar give 300 - (6 + 17) = 277. Does nothing while ExpandWidth is off.
        /// </summary>
        private void AdjustExpandWidth(Folder[] folders) {
            if (expandWidth) {
                for (int i = 0; i < folders.Length; ++i) {
                    Folder folder = folders[i];
                    int expandedWidth = Width - (folder.Margin.Horizontal + (VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0));
                    // Size is set only when the width differs, so a matching folder is left
                    // untouched.
                    if (expandedWidth != folder.Width) {
                        folder.Size = new Size(expandedWidth, folder.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts only the new folders, then rebuilds the whole inner panel from the collection.
        /// The panel's order thus matches the collection's, including folders placed by Insert.
        /// </summary>
        private void AddControls(FolderCollectionChangedEventArgs args) {
            AdjustExpand(args.Targets);
            RenewControls();
        }

        /// <summary>
        /// Clearing first drops every handler; then all folders are re-added and subscribed once
        /// each, so no folder ends up with duplicate expansion handlers.
        /// </summary>
        private void RenewControls() {
            ClearControls();
            foldersBase.Controls.AddRange(folders.ToArray());
            foreach (Folder folder in foldersBase.Controls) {
                folder.ExpansionChanging += new EventHandler(folder_ExpansionChanging);
                folder.ExpansionChanged += new EventHandler(folder_ExpansionChanged);
            }
        }

        private void RemoveControls(FolderCollectionChangedEventArgs args) {
            // Only targets still on the inner panel are touched. Their expansion handlers are
            // detached before they leave, so the pane stops reacting to them.
            foreach (Folder target in args.Targets) {
                if (foldersBase.Controls.Contains(target)) {
                    target.ExpansionChanging -= folder_ExpansionChanging;
                    target.ExpansionChanged -= folder_ExpansionChanged;
                    foldersBase.Controls.Remove(target);
                }
            }
        }

        private void ClearControls() {
            // Detaches the handlers from every folder before emptying the inner panel.
            foreach (Folder folder in foldersBase.Controls) {
                folder.ExpansionChanging -= folder_ExpansionChanging;
                folder.ExpansionChanged -= folder_ExpansionChanged;
            }
            foldersBase.Controls.Clear();
        }

        private void folders_ItemChanged(object sender, FolderCollectionChangedEventArgs args) {
            // Mirrors each collection change onto the inner panel. Any reason other than the three
            // handled ones throws InvalidOperationException.
            switch (args.ChangedReason) {
                case FolderCollectionChangedReason.Added:
                    AddControls(args);
                    break;
                case FolderCollectionChangedReason.Removed:
                    RemoveControls(args);
                    break;
                case FolderCollectionChangedReason.Clear:
                    ClearControls();
                    break;
                default:
                    throw new System.InvalidOperationException();
            }

        }

        /// <summary>
        /// The inner panel auto-sizes to its folders, so its Resize means the content size changed.
        /// Folder widths are recomputed and the layouter repositions or rescrolls.
        /// </summary>
        private void foldersBase_Resize(object sender, EventArgs args) {
            AdjustExpandWidth(folders.ToArray());
            baseLayouter.Resize();
        }

        /// <summary>
        /// Anything added straight to the pane, for example by the designer, is taken back out and
        /// put into the collection. The collection's Added event then moves it onto the inner
        /// panel.
        /// </summary>
        private void FolderPane_ControlAdded(object sender, ControlEventArgs args) {
            Control control = args.Control;
            if (Controls.Contains(control)) {
                Controls.Remove(control);
            }

            Folder folder = args.Control as Folder;
            // A non-Folder has already been removed from the pane by the time this throws.
            if (folder == null) {
                throw new System.ArgumentException();
            }
            folders.Add(folder);
        }

        /// <summary>
        /// Suspends both panels while a folder expands or collapses, so its size change does not
        /// lay them out part way.
        /// </summary>
        private void folder_ExpansionChanging(object sender, EventArgs args) {
            foldersBase.SuspendLayout();
            base.SuspendLayout();
        }

        /// <summary>
        /// Resumes in reverse order, inner panel first so its new auto size is known. The layouter
        /// then adjusts the position or scroll for the new content size.
        /// </summary>
        private void folder_ExpansionChanged(object sender, EventArgs args) {
            foldersBase.ResumeLayout(false);
            foldersBase.PerformLayout();
            base.ResumeLayout(false);
            this.PerformLayout();
            baseLayouter.Resize();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) {
                // Disposing the layouter frees the grab-and-drag mode's tooltip.
                baseLayouter.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        }

        #region BaseLayouter.
        /// <summary>
        /// Base strategy with do-nothing defaults. Each mode overrides only the notifications it
        /// needs, so FolderPane can call every method unconditionally.
        /// </summary>
        private abstract class BaseLayouter {
            public virtual void Resize() {
                //Template method.
            }

            public virtual void MouseUp(object sender, MouseEventArgs args) {
                //Template method.
            }

            public virtual void MouseDown(object sender, MouseEventArgs args) {
                //Template method.
            }

            public virtual void MouseMove(object sender, MouseEventArgs args) {
                //Template method.
            }

            public virtual void MouseCaptureChange(object sender, EventArgs args) {
                //Template method.
            }

            public virtual void Dispose() {
                //Template method.
            }

            public abstract FolderPaneAutoScrollMode Mode {
                get;
            }
        }

        private class BaseLayouterProvider {
            /// <summary>
            /// Maps a mode to a new layouter for the given pane. An undefined mode throws
            /// InvalidOperationException.
            /// </summary>
            public static BaseLayouter Create(FolderPaneAutoScrollMode mode, FolderPane target) {
                switch (mode) {
                    case FolderPaneAutoScrollMode.ScrollableControl:
                        return new ScrollableControlLayouter(target);
                    case FolderPaneAutoScrollMode.ClickCentering:
                        return new ClickCenteringLayouter(target);
                    case FolderPaneAutoScrollMode.GrabAndDragScroll:
                        return new GrabAndDragLayouter(target);
                    default:
                        throw new System.InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Leaves scrolling to the pane's own AutoScroll.
        /// </summary>
        private class ScrollableControlLayouter : BaseLayouter {
            private FolderPane target;
            private Padding invisible;

            public ScrollableControlLayouter(FolderPane target) {
                if (target == null) {
                    throw new System.ArgumentNullException();
                }
                this.target = target;
                this.target.SetAutoScroll(true);
                this.target.foldersBase.Location = new Point(0, 0);
                this.invisible = new Padding();
            }

            /// <summary>
            /// For RightToLeft and BottomUp flows, while the matching scroll bar shows, moves its
            /// value back by the right or bottom part of invisible. Other directions are left to
            /// the pane.
            /// </summary>
            public override void Resize() {
                switch (target.expandDirection) {
                    case FolderExpandDirection.RightToLeft:
                        if (target.HorizontalScroll.Visible) {
                            target.HorizontalScroll.Value = target.HorizontalScroll.Value - invisible.Right;
                        }
                        break;
                    case FolderExpandDirection.BottomUp:
                        if (target.VerticalScroll.Visible) {
                            target.VerticalScroll.Value = target.VerticalScroll.Value - invisible.Bottom;
                        }
                        break;
                    default:
                        break;
                }
            }

            public override FolderPaneAutoScrollMode Mode {
                get {
                    return FolderPaneAutoScrollMode.ScrollableControl;
                }
            }
        }

        /// <summary>
        /// Scrolls by dragging: AutoScroll is off, and the inner panel is moved to negative offsets
        /// inside the pane. A press starts judging, a move of more than 10 pixels on either axis
        /// starts dragging, and release or capture loss ends it.
        /// </summary>
        private class GrabAndDragLayouter : BaseLayouter {
            private FolderPane target;
            private DragState state;
            private Point dragStartPosition;
            private System.Windows.Forms.ToolTip hint;

            public GrabAndDragLayouter(FolderPane target) {
                if (target == null) {
                    throw new System.ArgumentNullException();
                }
                this.target = target;
                this.target.SetAutoScroll(false);
                this.target.foldersBase.Location = new Point(0, 0);
                state = DragState.Quieting;
                dragStartPosition = new Point();
                hint = new System.Windows.Forms.ToolTip();
                hint.Active = false;
            }

            /// <summary>
            /// Puts an axis back at 0 once the pane is at least as large as the inner panel along
            /// it, since no offset is needed there. It also refreshes the drag hint.
            /// </summary>
            public override void Resize() {
                int x, y;
                x = target.foldersBase.Location.X;
                y = target.foldersBase.Location.Y;

                if (target.Height >= target.foldersBase.Height) {
                    y = 0;
                }

                if (target.Width >= target.foldersBase.Width) {
                    x = 0;
                }

                ToggleScrollingHint();

                // These are FolderPane's own SuspendLayout and ResumeLayout, so both panels are
                // covered.
                target.SuspendLayout();
                target.foldersBase.Location = new Point(x, y);
                target.ResumeLayout();
            }

            public override void MouseUp(object sender, MouseEventArgs args) {
                state = DragState.Quieting;
                target.Cursor = Cursors.Default;
            }

            public override void MouseDown(object sender, MouseEventArgs args) {
                state = DragState.Judging;
                dragStartPosition = args.Location;
            }

            public override void MouseMove(object sender, MouseEventArgs args) {
                switch (state) {
                    case DragState.Quieting:
                        target.Cursor = Cursors.Default;
                        break;
                    case DragState.Judging:
                        if (Math.Abs(dragStartPosition.X - args.X) > 10 ||
                            Math.Abs(dragStartPosition.Y - args.Y) > 10) {
                            // Resetting the start point when dragging begins keeps the first step
                            // from jumping by the 10-pixel threshold.
                            state = DragState.Operating;
                            dragStartPosition = args.Location;
                        }
                        break;
                    case DragState.Operating:
                        target.Cursor = GrabCursors.Drag;
                        int x, y;
                        x = target.foldersBase.Location.X;
                        y = target.foldersBase.Location.Y;

                        // The new offset is the old one minus the mouse step, clamped to [pane
                        // height - panel height, 0]. Example: pane 200, panel 500, offset -100,
                        // mouse moves from Y 50 to 80. The diff is -30, giving -70, which lies
                        // inside [-300, 0]. An axis whose content fits keeps its offset.
                        if (target.Height < target.foldersBase.Height) {
                            int diff = dragStartPosition.Y - args.Y;
                            y = Math.Min(0, Math.Max(target.Height - target.foldersBase.Height, target.foldersBase.Location.Y - diff));
                        }

                        if (target.Width < target.foldersBase.Width) {
                            int diff = dragStartPosition.X - args.X;
                            x = Math.Min(0, Math.Max(target.Width - target.foldersBase.Width, target.foldersBase.Location.X - diff));
                        }

                        target.foldersBase.Location = new Point(x, y);
                        // The start point follows the mouse, so each event applies only the step
                        // since the previous one.
                        dragStartPosition = args.Location;
                        break;
                    default:
                        //do nothing.
                        break;
                }
            }

            public override void MouseCaptureChange(object sender, EventArgs args) {
                state = DragState.Quieting;
                target.Cursor = Cursors.Default;
            }

            public override void Dispose() {
                hint.Dispose();
            }

            /// <summary>
            /// The hint is active while the inner panel exceeds the pane's client area in either
            /// direction; it is then set on the panel and its descendants.
            /// </summary>
            private void ToggleScrollingHint() {
                hint.Active = target.foldersBase.Height > target.ClientSize.Height ||
                    target.foldersBase.Width > target.ClientSize.Width;
                if (hint.Active) {
                    SetToolTip(hint, target.foldersBase, "Drag to scroll");
                }
                else {
                    hint.RemoveAll();
                }
            }

            /// <summary>
            /// Walks the control tree depth first. A Button and everything inside it are skipped,
            /// because the return comes before the recursion.
            /// </summary>
            private static void SetToolTip(System.Windows.Forms.ToolTip toolTip, Control pivot, string hint) {
                if (pivot is Button) {
                    return;
                }
                toolTip.SetToolTip(pivot, hint);

                foreach (Control control in pivot.Controls) {
                    SetToolTip(toolTip, control, hint);
                }
            }

            /// <summary>
            /// Quieting means no press is in progress, Judging means pressed but not yet moved past
            /// 10 pixels, and Operating means dragging.
            /// </summary>
            private enum DragState {
                Quieting,
                Judging,
                Operating,
            }

            public override FolderPaneAutoScrollMode Mode {
                get {
                    return FolderPaneAutoScrollMode.GrabAndDragScroll;
                }
            }
        }

        /// <summary>
        /// Scrolls by clicking: each press moves the inner panel so the clicked point shifts toward
        /// the pane's center.
        /// </summary>
        private class ClickCenteringLayouter : BaseLayouter {
            private FolderPane target;

            public ClickCenteringLayouter(FolderPane target) {
                if (target == null) {
                    throw new System.ArgumentNullException();
                }
                this.target = target;
                this.target.SetAutoScroll(false);
                this.target.foldersBase.Location = new Point(0, 0);
            }

            /// <summary>
            /// Same snapping to 0 as grab-and-drag, without the hint.
            /// </summary>
            public override void Resize() {
                int x, y;
                x = target.foldersBase.Location.X;
                y = target.foldersBase.Location.Y;

                if (target.Height >= target.foldersBase.Height) {
                    y = 0;
                }

                if (target.Width >= target.foldersBase.Width) {
                    x = 0;
                }

                target.SuspendLayout();
                target.foldersBase.Location = new Point(x, y);
                target.ResumeLayout();
            }

            public override void MouseDown(object sender, MouseEventArgs args) {
                int x, y;
                x = target.foldersBase.Location.X;
                y = target.foldersBase.Location.Y;

                if (target.Height < target.foldersBase.Height) {
                    // The shift is half the pane's height minus the click's Y, added to the
                    // current offset and clamped to [pane height - panel height, 0]. Example: pane
                    // 200, panel 500, offset -50, click at Y 160. The shift is 100 - 160 = -60,
                    // giving -110, which lies within [-300, 0].
                    int clickPosition = target.Height / 2 - args.Y;
                    y = Math.Min(0, Math.Max(target.Height - target.foldersBase.Height, target.foldersBase.Location.Y + clickPosition));
                }

                if (target.Width < target.foldersBase.Width) {
                    int clickPosition = target.Width / 2 - args.X;
                    x = Math.Min(0, Math.Max(target.Width - target.foldersBase.Width, target.foldersBase.Location.X + clickPosition));
                }

                target.SuspendLayout();
                target.foldersBase.Location = new Point(x, y);
                target.ResumeLayout();
            }

            public override void MouseMove(object sender, MouseEventArgs args) {
                // Sets the hand cursor on every move through Cursor.Current rather than through
                // the pane's Cursor property.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;
            }

            public override FolderPaneAutoScrollMode Mode {
                get {
                    return FolderPaneAutoScrollMode.ClickCentering;
                }
            }
        }
        #endregion
    }
}
