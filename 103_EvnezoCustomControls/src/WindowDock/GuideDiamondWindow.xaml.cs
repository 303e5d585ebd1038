/*
 * A topmost overlay laid over a document container that shows docking guides while a floating
 * window is dragged. Once loaded, it wires each side border to dock the floating window on that
 * side and the centre border to add it as a document, and it hides sides the docking manager
 * disables. While the left button is held over the overlay, mouse moves drag the docking manager's
 * floating window; releasing the button ends the drag and collapses the overlay.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Evnezo.CustomControls.WindowDock
{
    /// <summary>
    /// Interaction logic for GuideDiamondWindow.xaml
    /// </summary>
    public partial class GuideDiamondWindow : Window
    {
        private DocumentContainer _documentContainer;
        private DocumentContainerAttachedBehavior _documentBehavior;
        private DockingManagerAttachedBehavior _topBehavior;
        private DockingManagerAttachedBehavior _leftBehavior;
        private DockingManagerAttachedBehavior _rightBehavior;
        private DockingManagerAttachedBehavior _bottomBehavior;
        private DockingManager _dockingManager;

        /// <summary>
        /// Found by walking up from the document container, not from this window, and cached after
        /// the first non-null result.
        /// </summary>
        public DockingManager DockingManager
        {
            get
            {
                if (_dockingManager is null)
                {
                    _dockingManager = _documentContainer.GetVisualParent<DockingManager>();
                }

                return _dockingManager;
            }
        }

        public GuideDiamondWindow(DocumentContainer documentContainer)
        {
            InitializeComponent();
            _documentContainer = documentContainer;
            this.Topmost = true;
            this.Loaded += GuideDiamondWindow_Loaded;
        }

        private void GuideDiamondWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AttachBehaviors();
        }

        private void AttachBehaviors()
        {
            // Without a docking manager no guide border gets a behavior, so none of them react.
            if (this.DockingManager == null)
            {
                return;
            }

            if (this.PART_LeftBorder is Border leftBorder)
            {
                if (_dockingManager.IsDisableDockingLeftSide)
                {
                    // Hidden rather than Collapsed keeps the border's layout space, so the
                    // remaining guides stay in place.
                    leftBorder.Visibility = Visibility.Hidden;
                }
                else
                {
                    _leftBehavior = new DockingManagerAttachedBehavior(leftBorder, _dockingManager);
                }
            }

            if (this.PART_TopBorder is Border topBorder)
            {
                if (_dockingManager.IsDisableDockingTopSide)
                {
                    topBorder.Visibility = Visibility.Hidden;
                }
                else
                {
                    _topBehavior = new DockingManagerAttachedBehavior(topBorder, _dockingManager);
                }
            }

            if (this.PART_RightBorder is Border rightBorder)
            {
                if (_dockingManager.IsDisableDockingRightSide)
                {
                    rightBorder.Visibility = Visibility.Hidden;
                }
                else
                {
                    _rightBehavior = new DockingManagerAttachedBehavior(rightBorder, _dockingManager);
                }
            }

            if (this.PART_BottomBorder is Border bottomBorder)
            {
                if (_dockingManager.IsDisableDockingBottomSide)
                {
                    bottomBorder.Visibility = Visibility.Hidden;
                }
                else
                {
                    _bottomBehavior = new DockingManagerAttachedBehavior(bottomBorder, _dockingManager);
                }
            }

            if (this.PART_CenterBorder is Border centerBorder)
            {
                // The centre target uses the docking manager's own DocumentContainer, which need
                // not be the container this window was created for.
                _documentBehavior = new DocumentContainerAttachedBehavior(centerBorder, _dockingManager?.DocumentContainer);
            }
        }

        public void ShowGuideDiamond()
        {
            // Covers the container exactly: its top-left corner converted to screen coordinates
            // becomes the window position, and its actual size becomes the window size.
            var bounds = _documentContainer.PointToScreen(new Point(0, 0));
            this.Top = bounds.Y;
            this.Left = bounds.X;
            this.Height = _documentContainer.ActualHeight;
            this.Width = _documentContainer.ActualWidth;
            this.Visibility = Visibility.Visible;

            // The position illustrator is shown only when a docking manager exists and is visible.
            if (this.DockingManager == null || !this.DockingManager.IsVisible)
            {
                this.PART_Docking_Position_Illustrator.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.PART_Docking_Position_Illustrator.Visibility = Visibility.Visible;
            }
        }

        public void HideGuideDiamond()
        {
            this.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Drag state: the screen point where the current drag started and the pointer's offset
        /// from the floating window's corner; a default point means no drag is in progress.
        /// </summary>
        double leftOffset;
        double topOffset;
        Point screenPointOndragStart;
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            base.OnMouseMove(e);
            if (this.DockingManager == null)
            {
                return;
            }

            var ptScreen = e.GetPosition(this);
            var ptControl = this.PointToScreen(ptScreen);
            // On the first move of a drag the offsets are recorded. For example, the pointer at
            // (500, 300) with the window at Left 450, Top 280 gives offsets 50 and 20; moving to
            // (600, 350) then places the window at (550, 330).
            if (this.screenPointOndragStart == default(Point))
            {
                this.screenPointOndragStart = ptControl;
                this.leftOffset = this.screenPointOndragStart.X - this._dockingManager.FloatingWindow.Left;
                this.topOffset = this.screenPointOndragStart.Y - this._dockingManager.FloatingWindow.Top;
            }

            this._dockingManager.FloatingWindow.Left = ptControl.X - this.leftOffset;
            this._dockingManager.FloatingWindow.Top = ptControl.Y - this.topOffset;
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            // Resetting to the default point makes the next drag record fresh offsets.
            this.screenPointOndragStart = default(Point);
            this.ReleaseMouseCapture();
            this.Visibility = Visibility.Collapsed;
        }
    }
}
