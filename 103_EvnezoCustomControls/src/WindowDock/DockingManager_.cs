/*
 * Hosts dockable panes along the four edges of the control and moves them between docked and
 * floating states. Each docked pane sits in an edge DockPanel followed by a GridSplitter that
 * resizes it. When a docked pane raises Dragging, its content is cloned into a new
 * semi-transparent FloatingWindow under the cursor, the window is registered with the
 * DocumentContainer, and the pane leaves its edge. Mouse moves on this control or on the window's
 * title bar reposition the current FloatingWindow, using the drag flag, the recorded start point
 * and the grab offsets that all handlers share. Releasing the mouse ends the drag and hides the
 * guide diamond, and DockCurrentFlotingWindow closes the window and docks its pane again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Collections.Generic;
using System;
using System.Globalization;

namespace Evnezo.CustomControls.WindowDock
{
    /// <summary>
    /// Interaction logic for DockingManager.xaml
    /// </summary>
    public partial class DockingManager : UserControl
    {
        public DockingManager()
        {
            InitializeComponent();
            // DocumentContainerRef is a named element that exists only after InitializeComponent
            // has built the XAML tree, so this assignment must follow it.
            DocumentContainer = DocumentContainerRef;
        }

        /// <summary>
        /// Raised on every manager-driven drag move, just before the window is repositioned; each
        /// FloatingWindow subscribes in its constructor and sets IsDisableLocationChangedEvent, so
        /// the next location change skips raising LocationChanged.
        /// </summary>
        public event RoutedEventHandler DisableWindowLocationChanged;

        #region properties

        public bool IsDisableDockingLeftSide { get; set; }
        public bool IsDisableDockingTopSide { get; set; }
        public bool IsDisableDockingRightSide { get; set; }
        public bool IsDisableDockingBottomSide { get; set; }

        public DocumentContainer DocumentContainer { get; }
        /// <summary>
        /// The window currently being dragged or acted on; set by a title bar press, a location
        /// change or the start of a pane drag, and cleared when the mouse is released over this
        /// control.
        /// </summary>
        public FloatingWindow FloatingWindow { get; private set; }

        #endregion

        #region private members

        /// <summary>
        /// Read and written through GetTabItemStyle and SetTabItemStyle on any DependencyObject.
        /// </summary>
        public static readonly DependencyProperty TabItemStyleProperty = DependencyProperty.Register("TabItemStyle", typeof(Style), typeof(DockingManager));

        /// <summary>
        /// Drag state shared by the mouse handlers of this control and of every floating window; a
        /// start point equal to default(Point) means the grab offsets have not yet been taken for
        /// the current drag.
        /// </summary>
        private bool _isDockPaneDragging;
        private double topOffset;
        private double leftOffset;
        private Point screenPointOndragStart;
        #endregion

        #region public methods

        public static Style GetTabItemStyle(DependencyObject obj)
        {
            return (Style)obj.GetValue(TabItemStyleProperty);
        }

        public static void SetTabItemStyle(DependencyObject obj, Style value)
        {
            obj.SetValue(TabItemStyleProperty, value);
        }
        #endregion

        #region internal/public methods

        /// <summary>
        /// FloatingWindow must be set; the window is closed and removed from the container before
        /// its DockPane is placed on the chosen edge.
        /// </summary>
        internal void DockCurrentFlotingWindow(Dock dock)
        {
            FloatingWindow.Close();
            DocumentContainer.RemoveFloatingWindow(FloatingWindow);
            AddDockingWindow(FloatingWindow.DockPane, dock);
        }

        /// <summary>
        /// Removing the handlers before adding them keeps a pane that is docked again from having
        /// Dragging and Closing handled twice.
        /// </summary>
        public void AddDockingWindow(DockPane pane, Dock dock)
        {
            AddDockingWindowToEdges(pane, dock);
            DeregisterDockPaneEvents(pane);
            RegisterDockPaneEvents(pane);
        }

        /// <summary>
        /// Setting the flag here lets the first mouse move record the grab offsets and start moving
        /// the window.
        /// </summary>
        public void RegisterFloatingWindowEvent(FloatingWindow floatingWindow)
        {
            floatingWindow.LocationChanged += FloatingWindow_LocationChanged;
            floatingWindow.Loaded += FloatingWindow_Loaded;

            _isDockPaneDragging = true;
        }

        /// <summary>
        /// TitleBar is looked up in OnApplyTemplate, so its handlers can only be attached once the
        /// window is loaded; the move handler goes on the whole window so that fast moves off the
        /// title bar still drag it.
        /// </summary>
        private void FloatingWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ((FloatingWindow)sender).TitleBar.PreviewMouseLeftButtonDown += DockingManager_PreviewMouseLeftButtonDown;
            ((FloatingWindow)sender).TitleBar.PreviewMouseLeftButtonUp += TitleBar_PreviewMouseLeftButtonUp;
            ((FloatingWindow)sender).MouseMove += TitleBar_MouseMove;
        }

        /// <summary>
        /// Example: on the first move the cursor is at screen (500,300) and the window at Left 440,
        /// Top 290, giving offsets 60 and 10; a later move to (520,310) puts the window at 460,300,
        /// so the cursor keeps its grab point.
        /// </summary>
        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDockPaneDragging && e.LeftButton == MouseButtonState.Pressed)
            {
                Point ptMousePos = e.GetPosition(this);
                Point ptScreenPos = this.PointToScreen(ptMousePos);

                if (screenPointOndragStart == default(Point))
                {
                    screenPointOndragStart = ptScreenPos;
                    leftOffset = screenPointOndragStart.X - FloatingWindow.Left;
                    topOffset = screenPointOndragStart.Y - FloatingWindow.Top;
                }
                FloatingWindow.Left = ptScreenPos.X - leftOffset;
                FloatingWindow.Top = ptScreenPos.Y - topOffset;
            }
        }

        /// <summary>
        /// Resetting the start point makes the next drag measure fresh offsets instead of reusing
        /// this drag's.
        /// </summary>
        private void TitleBar_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_isDockPaneDragging == false)
                return;

            _isDockPaneDragging = false;

            screenPointOndragStart = default(Point);

            DocumentContainer.GuideDiamond.HideGuideDiamond();
        }

        /// <summary>
        /// The window is resolved from the pressed title bar, so these shared handlers act on
        /// whichever floating window was clicked; a double-click toggles maximized and normal, and
        /// a single press starts a drag.
        /// </summary>
        private void DockingManager_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FloatingWindow = Window.GetWindow(sender as UIElement) as FloatingWindow;
            if (e.ClickCount == 2)
            {
                if (FloatingWindow.WindowState == WindowState.Maximized)
                    FloatingWindow.WindowState = WindowState.Normal;
                else
                    FloatingWindow.WindowState = WindowState.Maximized;
            }
            else
                _isDockPaneDragging = true;
        }

        private void DeregisterDockPaneEvents(DockPane pane)
        {
            pane.Dragging -= DockPane_Dragging;
            pane.Closing -= DockPane_Closing;
        }

        private void RegisterDockPaneEvents(DockPane pane)
        {
            pane.Dragging += DockPane_Dragging;
            pane.Closing += DockPane_Closing;
        }

        /// <summary>
        /// Each pane is added directly before its own splitter, so the splitter sits at index + 1
        /// and both are removed together; a pane that is not in a DockPanel is left alone.
        /// </summary>
        private void RemoveDockingWindow(DockPane pane)
        {
            DockPanel parentDockPanel = LogicalTreeHelper.GetParent(pane) as DockPanel;
            if (parentDockPanel == null)
                return;

            int index = parentDockPanel.Children.IndexOf(pane);
            GridSplitter gripSplitter = parentDockPanel.Children[index + 1] as GridSplitter;

            parentDockPanel.Children.Remove(pane);
            parentDockPanel.Children.Remove(gripSplitter);
        }

        /// <summary>
        /// Each of the four Dock values maps to its edge panel.
        /// </summary>
        private void AddDockingWindowToEdges(DockPane pane, Dock dock)
        {
            switch (dock)
            {
                case Dock.Left:
                    AddDockingWindowToLeft(pane);
                    break;
                case Dock.Top:
                    AddDockingWindowToTop(pane);
                    break;
                case Dock.Right:
                    AddDockingWindowToRight(pane);
                    break;
                case Dock.Bottom:
                    AddDockingWindowToBottom(pane);
                    break;
            }
        }

        /// <summary>
        /// Height is reset to NaN so the pane stretches along the left edge, and a pane already on
        /// this edge is not added twice.
        /// </summary>
        private void AddDockingWindowToLeft(DockPane pane)
        {
            if (LeftDockPanel.Children.Contains(pane))
                return;

            DockPanel.SetDock(pane, Dock.Left);
            pane.Height = double.NaN;
            LeftDockPanel.Children.Add(pane);
            pane.Header = GetDockPaneHeader(pane);
            var splitter = new GridSplitter
            {
                Width = 3.8,
                Background = Brushes.Transparent,
                Cursor = Cursors.SizeWE
            };
            DockPanel.SetDock(splitter, Dock.Left);
            LeftDockPanel.Children.Add(splitter);
            // An automatic (NaN) width is first fixed at the pane's desired width so the change
            // can be added; example: width 200 and change -50 give 150, while a change of -250 is
            // ignored because the width would not stay above zero.
            splitter.DragDelta += (m, n) =>
            {
                if (double.IsNaN(pane.Width))
                {
                    pane.Width = pane.DesiredSize.Width;
                }
                if (pane.Width + n.HorizontalChange <= 0) return;
                pane.Width += n.HorizontalChange;
            };
        }

        /// <summary>
        /// Width is reset to NaN so the pane stretches across the top; the splitter below it adds
        /// VerticalChange to the pane's height.
        /// </summary>
        private void AddDockingWindowToTop(DockPane pane)
        {
            if (TopDockPanel.Children.Contains(pane))
                return;

            DockPanel.SetDock(pane, Dock.Top);
            pane.Width = double.NaN;
            TopDockPanel.Children.Add(pane);
            pane.Header = GetDockPaneHeader(pane);
            var splitter = new GridSplitter
            {
                Height = 3.8,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Background = Brushes.Transparent,
                Cursor = Cursors.SizeNS
            };
            DockPanel.SetDock(splitter, Dock.Top);
            TopDockPanel.Children.Add(splitter);
            splitter.DragDelta += (m, n) =>
            {
                if (double.IsNaN(pane.Height))
                {
                    pane.Height = pane.DesiredSize.Height;
                }
                if (pane.Height + n.VerticalChange <= 0) return;
                pane.Height += n.VerticalChange;
            };
        }

        /// <summary>
        /// The splitter lies on the inner, left side of a right-docked pane, so the change is
        /// subtracted: width 200 with change -30 becomes 230, widening the pane toward the centre.
        /// </summary>
        private void AddDockingWindowToRight(DockPane pane)
        {
            if (RightDockPanel.Children.Contains(pane))
                return;

            DockPanel.SetDock(pane, Dock.Right);
            pane.Height = double.NaN;
            RightDockPanel.Children.Add(pane);
            pane.Header = GetDockPaneHeader(pane);
            var splitter = new GridSplitter
            {
                Width = 3.8,
                Background = Brushes.Transparent,
                Cursor = Cursors.SizeWE
            };
            DockPanel.SetDock(splitter, Dock.Right);
            RightDockPanel.Children.Add(splitter);
            splitter.DragDelta += (m, n) =>
            {
                if (double.IsNaN(pane.Width))
                {
                    pane.Width = pane.DesiredSize.Width;
                }
                if (pane.Width - n.HorizontalChange <= 0) return;
                pane.Width -= n.HorizontalChange;
            };
        }

        /// <summary>
        /// As on the right edge, the splitter lies above a bottom-docked pane, so dragging up
        /// (negative change) makes the pane taller.
        /// </summary>
        private void AddDockingWindowToBottom(DockPane pane)
        {
            if (BottomDockPanel.Children.Contains(pane))
                return;

            DockPanel.SetDock(pane, Dock.Bottom);
            pane.Width = double.NaN;
            BottomDockPanel.Children.Add(pane);
            pane.Header = GetDockPaneHeader(pane);
            var splitter = new GridSplitter
            {
                Height = 3.8,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Background = Brushes.Transparent,
                Cursor = Cursors.SizeNS
            };
            DockPanel.SetDock(splitter, Dock.Bottom);
            BottomDockPanel.Children.Add(splitter);
            splitter.DragDelta += (m, n) =>
            {
                if (double.IsNaN(pane.Height))
                {
                    pane.Height = pane.DesiredSize.Height;
                }
                if (pane.Height - n.VerticalChange <= 0) return;
                pane.Height -= n.VerticalChange;
            };
        }

        /// <summary>
        /// Builds the docked header by passing the pane's icon, label, path icon and tooltip
        /// through HeaderConverter, with no target type or parameter.
        /// </summary>
        private object GetDockPaneHeader(DockPane pane)
        {
            TabHeader tabHeader = HeaderHelper.GetPaneHeaderAsTabHeader(pane.Header);
            HeaderConverter headerConverter = new HeaderConverter();
            return headerConverter.Convert(new object[] { tabHeader.Icon, tabHeader.HeaderLabel, tabHeader.IconAsPath, pane.ToolTip }, null, null, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The base handler runs only during a drag; the event is raised before Left and Top change
        /// so the floating window can skip raising LocationChanged for this move.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_isDockPaneDragging && e.LeftButton == MouseButtonState.Pressed)
            {
                base.OnMouseMove(e);

                Point ptMousePos = e.GetPosition(this);
                Point ptScreenPos = this.PointToScreen(ptMousePos);

                if (screenPointOndragStart == default(Point))
                {
                    screenPointOndragStart = ptScreenPos;
                    leftOffset = screenPointOndragStart.X - FloatingWindow.Left;
                    topOffset = screenPointOndragStart.Y - FloatingWindow.Top;
                }

                DisableWindowLocationChanged?.Invoke(this, e);
                FloatingWindow.Left = ptScreenPos.X - leftOffset;
                FloatingWindow.Top = ptScreenPos.Y - topOffset;

            }
        }

        /// <summary>
        /// A release with no drag in progress is ignored; otherwise capture is released, the window
        /// returns to full opacity and the shared drag state is cleared.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (_isDockPaneDragging == false)
                return;

            base.OnMouseUp(e);
            this.ReleaseMouseCapture();

            FloatingWindow.Opacity = 1.0;
            FloatingWindow = null;
            _isDockPaneDragging = false;
            screenPointOndragStart = default(Point);

            DocumentContainer.GuideDiamond.HideGuideDiamond();
        }

        /// <summary>
        /// The pane itself is kept as the window's DockPane, so it can be docked again later, while
        /// a clone of its content becomes the window's content.
        /// </summary>
        private void DockPane_Dragging(object sender, MouseButtonEventArgs e)
        {
            DockPane draggedDockPane = sender as DockPane;
            if (draggedDockPane == null) return;

            var objectAsUIElement = draggedDockPane.Content as UIElement;

            UIElement clonedContent = objectAsUIElement.CloneElement();

            TabHeader tabHeader = HeaderHelper.GetPaneHeaderAsTabHeader(draggedDockPane.Header);

            var floatingWindow = new FloatingWindow(draggedDockPane, this)
            {
                Content = clonedContent,
                Icon = tabHeader.Icon,
                IconAsPath = tabHeader.IconAsPath,
                Title = tabHeader.HeaderLabel ?? string.Empty,
                IsDisableLocationChangedEvent = false
            };

            floatingWindow.Closed += FloatingWindow_Closed;
            // The docked header holds the converted object, so it is replaced with the TabHeader
            // it was read from before the pane floats.
            floatingWindow.DockPane.Header = tabHeader;
            floatingWindow.LocationChanged += FloatingWindow_LocationChanged;
            floatingWindow.Loaded += FloatingWindow_Loaded;
            floatingWindow.Opacity = 0.75;
            floatingWindow.Show();

            FloatingWindow = floatingWindow;
            Point ptMousePos = Mouse.GetPosition(this);
            Point ptScreenPos = this.PointToScreen(ptMousePos);

            // The cursor starts 60 right of and 10 below the window's top-left; the reset start
            // point makes the first move record the real offsets.
            floatingWindow.Left = ptScreenPos.X - 60;
            floatingWindow.Top = ptScreenPos.Y - 10;

            DocumentContainer.AddFloatingWindow(floatingWindow);

            _isDockPaneDragging = true;
            screenPointOndragStart = default(Point);

            // The pane leaves its edge only after its floating window is shown and registered.
            RemoveDockingWindow(draggedDockPane);

        }

        private void DockPane_Closing(object sender, RoutedEventArgs args)
        {
            // The pane is taken from the event's original source, not from the sender.
            DockPane pane = args.OriginalSource as DockPane;

            DeregisterDockPaneEvents(pane);
            RemoveDockingWindow(pane);
            screenPointOndragStart = default(Point);
        }

        /// <summary>
        /// Tracks the window that moved; outside a drag the guide diamond is hidden, and during a
        /// drag the mouse is captured to the diamond's subtree so its MouseUp receives the release.
        /// </summary>
        private void FloatingWindow_LocationChanged(object sender, EventArgs e)
        {
            FloatingWindow = sender as FloatingWindow;
            DocumentContainer.GuideDiamond.MouseUp += GuideDiamond_MouseUp;

            if (_isDockPaneDragging == false)
            {
                DocumentContainer.GuideDiamond.HideGuideDiamond();
                return;
            }

            Mouse.Capture(DocumentContainer.GuideDiamond, CaptureMode.SubTree);
        }

        /// <summary>
        /// A release over the guide diamond ends the drag, frees the capture and clears the start
        /// point.
        /// </summary>
        private void GuideDiamond_MouseUp(object sender, MouseButtonEventArgs e)
        {
            _isDockPaneDragging = false;
            Mouse.Capture(null);
            screenPointOndragStart = default(Point);
        }

        /// <summary>
        /// Keeps the container's list of floating windows in step when a window is closed, by its
        /// button or by DockCurrentFlotingWindow.
        /// </summary>
        private void FloatingWindow_Closed(object sender, EventArgs e)
        {
            var floatingWindow = sender as FloatingWindow;

            DocumentContainer.RemoveFloatingWindow(floatingWindow);
        }

        #endregion
    }
}
