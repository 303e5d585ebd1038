/*
 * Provides a singleton theme manager that exposes the shared theme layer through this namespace's
 * ThemeName enum, and the docking controls that move panes between a tab strip and floating
 * windows. ThemeManager converts enum values in both directions with the Extensions methods and
 * passes the internal change notification on to its own event. DockPane raises bubbling Dragging
 * and Closing routed events from its templated header and close button. DocumentContainer keeps
 * its docked panes as TabPage items in Documents, turns a tab dragged past the system threshold
 * into a FloatingWindow, and docks windows back as tabs. ExtendedTabPanel lays the tabs out in one
 * row, keeping the selected tab visible and hiding the least recently loaded tabs that do not fit.
 */
namespace Evnezo.CustomControls
{
    using System;
    using System.Windows;
    using System.Collections;
    using System.Windows.Controls;
    using System.Windows.Automation;
    using System.Windows.Media.Animation;
    using System.Windows.Input;
    using System.Collections.Generic;
    using RALNOZA.WPF.Controls.CustomControls.Common;
    
    /// Represents a theme manager.
    public class ThemeManager : ThemeManagerInternal
    {
        /// <summary>
        /// Created lazily by Instance under _lock, so only one manager exists per process even when
        /// several threads ask for it at once.
        /// </summary>
        private static ThemeManager _instance;
        private static readonly object _lock = new object();
        
        /// Raised when the current theme is changed.
        public event EventHandler<ThemeEventArgs> CurrentThemeChanged;
    
        private ThemeManager()
        {
        }
    
        private void Init()
        {
            // Subscribes to the base class notification only once, because Instance calls Init
            // just once, right after creating the single instance.
            _instance.CurrentThemeChangedInternal += _instance_CurrentThemeChanged;
        }
        
        /// Gets an instance of the ThemeManager class.
        public static ThemeManager Instance
        {
            get
            {
                // The whole check-and-create step runs inside the lock, so two threads that race
                // on the first access cannot build two managers.
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new ThemeManager();
                        _instance.Init();
                    }
                }
    
                return _instance;
            }
        }
        
        /// <summary>
        /// Translates the base class event into the public event, converting both the previous and
        /// current theme to this namespace's ThemeName; when nothing is subscribed the notification
        /// is dropped.
        /// </summary>
        private void _instance_CurrentThemeChanged(object sender, ThemeInternalEventArgs e)
        {
            if (CurrentThemeChanged != null)
                this.CurrentThemeChanged(this,
                    new ThemeEventArgs(e.PreviousTheme.Convert(), e.CurrentTheme.Convert()));
        }
    
        /// <summary>
        /// Gets the current theme name.
        /// </summary>
        /// <value>The name of the current theme.</value>
        public ThemeName CurrentTheme
        {
            // The internal theme value is translated on each read, so this property has no state
            // of its own.
            get { return CurrentThemeInternal.Convert(); }
        }
    
        /// <summary>
        /// Sets the current theme.
        /// </summary>
        /// <param name="theme">The theme.</param>
        public void ApplyTheme(ThemeName theme)
        {
            // Converts the public enum value to the shared one and hands the real work to the base
            // class.
            ApplyThemeInternal(theme.Convert());
        }
    }
    
    /// <summary>
    /// Event data in public enum terms; the values are converted back to the shared enum so the
    /// base class can store them.
    /// </summary>
    public class ThemeEventArgs : ThemeInternalEventArgs
    {
        public ThemeEventArgs(ThemeName previousTheme, ThemeName currentTheme)
            : base(previousTheme.Convert(), currentTheme.Convert())
        {
        }
    }
    
    public static class Extensions
    {
        /// <summary>
        /// Maps between the two enums by member name, using ToString followed by Enum.TryParse, so
        /// both enums must share member names for a value to carry over.
        /// </summary>
        public static RALNOZA.WPF.Controls.CustomControls.Common.ThemeName Convert(this Evnezo.CustomControls.ThemeName value)
        {
            RALNOZA.WPF.Controls.CustomControls.Common.ThemeName theme = RALNOZA.WPF.Controls.CustomControls.Common.ThemeName.Dark;
            // TryParse writes to theme whether or not parsing succeeds, and its bool result is not
            // checked here.
            Enum.TryParse(value.ToString(), out theme);
            return theme;
        }
    
        public static Evnezo.CustomControls.ThemeName Convert(this RALNOZA.WPF.Controls.CustomControls.Common.ThemeName value)
        {
            Evnezo.CustomControls.ThemeName theme = Evnezo.CustomControls.ThemeName.Dark;
            Enum.TryParse(value.ToString(), out theme);
            return theme;
        }
    }
}
namespace Evnezo.CustomControls.WindowDock
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Collections;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Automation;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.Windows.Media.Animation;
    using System.Collections.ObjectModel;
    using System.Windows.Markup;
    
    /// <summary>
    /// Templated pane whose header starts drags and whose close button asks to close; it only
    /// raises routed events and leaves moving or removing the pane to its ancestors.
    /// </summary>
    public class DockPane : HeaderedContentControl
    {
        private Point _dragStartPoint;
        private FrameworkElement _dockPaneHeader;
        private DockPane _draggedPane;
        /// <summary>
        /// Both events bubble, so any ancestor in the visual tree can handle a drag or close
        /// request coming from a pane it contains.
        /// </summary>
        public static readonly RoutedEvent DraggingEvent = EventManager.RegisterRoutedEvent("Dragging", RoutingStrategy.Bubble, typeof (MouseButtonEventHandler), typeof (DockPane));
        public static readonly RoutedEvent ClosingEvent = EventManager.RegisterRoutedEvent("Closing", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (DockPane));
    
        static DockPane()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (DockPane),
                (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (DockPane)));
        }
    
        /// <summary>
        /// Panes start closable; DocumentContainer reads CanClose to choose what its context menu
        /// commands may remove.
        /// </summary>
        public DockPane()
        {
            CanClose = true;
        }
    
        public event MouseButtonEventHandler Dragging
        {
            add { AddHandler(DraggingEvent, value); }
            remove { RemoveHandler(DraggingEvent, value); }
        }
    
        public event RoutedEventHandler Closing
        {
            add { AddHandler(ClosingEvent, value); }
            remove { RemoveHandler(ClosingEvent, value); }
        }
    
        public bool CanClose { get; set; }
        
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            RegisterDockPaneHeaderEvents();
            RegisterCloseButtonEvent();
        }
    
        private void RegisterDockPaneHeaderEvents()
        {
            // Unhooks the previous header before reading the new template part, so applying a
            // template again does not leave handlers on the old element or attach them twice.
            if (_dockPaneHeader != null)
            {
                _dockPaneHeader.MouseLeftButtonDown -= DockPaneHeader_LeftMouseButtonDown;
                _dockPaneHeader.MouseMove -= DockPaneHeader_MouseMove;
            }
            
            _dockPaneHeader = GetTemplateChild("PART_Dock_Pane_Header_Border") as FrameworkElement;
            
            if (_dockPaneHeader != null)
            {
                _dockPaneHeader.MouseLeftButtonDown += DockPaneHeader_LeftMouseButtonDown;
                _dockPaneHeader.MouseMove += DockPaneHeader_MouseMove;
            }
        }
    
        private void RegisterCloseButtonEvent()
        {
            var closeButton = GetTemplateChild("PART_CloseButton") as Button;
            if (closeButton != null)
            {
                closeButton.Click += CloseButton_Click;
            }
        }
    
        private void DockPaneHeader_LeftMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the press point relative to the pane, which MouseMove compares against to
            // measure how far the pointer has moved.
            _dragStartPoint = e.GetPosition(this);
            _draggedPane = this;
        }
    
        private void DockPaneHeader_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves only count while the left button is held after a press on this pane's header.
            if (_draggedPane != this || e.LeftButton != MouseButtonState.Pressed)
                return;
    
            Vector diff = e.GetPosition(this) - _dragStartPoint;
    
            // Example: with both system drag distances at 4, a move of (3, 2) is ignored, while
            // (5, 0) passes because exceeding either axis is enough.
            if (Math.Abs(diff.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(diff.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;
    
            // A new MouseButtonEventArgs carries the Dragging event, and it is raised on every
            // qualifying move while the button stays down.
            var args = new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left);
            args.RoutedEvent = DraggingEvent;
            RaiseEvent(args);
        }
    
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(ClosingEvent));
        }
    }
    
    /// <summary>
    /// Describes one change to the floating window list: only AddedWindow is set when a window is
    /// added and only RemovedWindow when one is removed.
    /// </summary>
    public class FloatingWindowUpdatedEventArgs : EventArgs
    {
        public FloatingWindowUpdatedEventArgs(FloatingWindow addedWindow, FloatingWindow removedWindow)
        {
            AddedWindow = addedWindow;
            RemovedWindow = removedWindow;
        }
    
        public FloatingWindow AddedWindow { get; }
    
        public FloatingWindow RemovedWindow { get; }
    }
    
    public class DocumentContainer : ContentControl
    {
        private bool _isDragStarted;
        private Point _dragStartPoint;
        private readonly ICommand _removeDocumentCommand;
        private readonly ICommand _selectTab;
        private Window _owner;
        /// <summary>
        /// The default value in the metadata is one collection shared by every instance, which is
        /// why the constructor gives each container its own collection.
        /// </summary>
        public static readonly DependencyProperty DocumentsProperty =
            DependencyProperty.Register(
                "Documents",
                typeof(ObservableCollection<object>),
                typeof(DocumentContainer),
                new PropertyMetadata(new ObservableCollection<object>()));
        private ExtendedTabControl _tabDocument;
    
        static DocumentContainer()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (DocumentContainer), (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (DocumentContainer)));
        }
    
        public DocumentContainer()
        {
            // Gives this instance a collection of its own instead of the shared default from the
            // property metadata.
            Documents = new ObservableCollection<object>();
            _removeDocumentCommand = new RelayCommand(arg => RemoveDocument(arg as TabPage));
            _selectTab = new RelayCommand(arg => TabDocuments?.SelectTab(arg as TabPage));
            Loaded += DocumentContainer_Loaded;
            FloatingWindows = new List<FloatingWindow>();
        }
        
        public event EventHandler<FloatingWindowUpdatedEventArgs> FloatingWindowUpdated;
    
        public ObservableCollection<object> Documents
        {
            get { return (ObservableCollection<object>)GetValue(DocumentsProperty); }
            private set { SetValue(DocumentsProperty, value); }
        }
    
        public ExtendedTabControl TabDocuments
        {
            get
            {
                // Resolved lazily from the template and cached once found, so it stays null until
                // the template has been applied.
                if (_tabDocument == null)
                    _tabDocument = GetTemplateChild("PART_TabDocuments") as ExtendedTabControl;
                return _tabDocument;
            }
        }
    
        public GuideDiamondWindow GuideDiamond { get; private set; }
        
        public IList<FloatingWindow> FloatingWindows { get; set; }
    
        public IEnumerable<FloatingWindow> GetFloatingWindows()
        {
            return FloatingWindows;
        }
    
        /// <summary>
        /// Both list changes raise FloatingWindowUpdated afterwards, so subscribers see the list
        /// already updated.
        /// </summary>
        internal void AddFloatingWindow(FloatingWindow window)
        {
            FloatingWindows.Add(window);
            FloatingWindowUpdated?.Invoke(this, new FloatingWindowUpdatedEventArgs(window, null));
        }
    
        internal void RemoveFloatingWindow(FloatingWindow window)
        {
            FloatingWindows.Remove(window);
            FloatingWindowUpdated?.Invoke(this, new FloatingWindowUpdatedEventArgs(null, window));
        }
    
        public void SelectDockPaneItem(object content)
        {
            // Finds the TabPage whose Content matches by ==; items that are not TabPage or that
            // have no match leave the selection as it is.
            var itemAsTab = Documents.FirstOrDefault(a => (a as TabPage)?.Content == content);
            if(itemAsTab != null)
                TabDocuments.SelectedItem = itemAsTab;
        }
    
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (TabDocuments != null)
            {
                // Removing before adding means a second template application does not register the
                // preview handlers twice; a new delegate over the same instance and method counts
                // as equal for removal.
                TabDocuments.RemoveHandler(PreviewMouseDownEvent, new RoutedEventHandler(TabItem_MouseDown));
                TabDocuments.RemoveHandler(PreviewMouseUpEvent, new RoutedEventHandler(TabItem_MouseUp));
                TabDocuments.RemoveHandler(PreviewMouseMoveEvent, new RoutedEventHandler(TabItem_MouseMove));
                TabDocuments.AddHandler(PreviewMouseDownEvent, new RoutedEventHandler(TabItem_MouseDown));
                TabDocuments.AddHandler(PreviewMouseUpEvent, new RoutedEventHandler(TabItem_MouseUp));
                TabDocuments.AddHandler(PreviewMouseMoveEvent, new RoutedEventHandler(TabItem_MouseMove));
                TabDocuments.ContextMenuOpening += TabDocuments_ContextMenuOpening;
            }
        }
    
        private ContextMenu GetContextMenu()
        {
            var mnu = new ContextMenu();
            // Each tab page gets its own freshly built menu; FindResource throws if the
            // MenuContextMenu style is missing.
            var style = Application.Current.FindResource("MenuContextMenu") as Style;
            mnu.Style = style;
            var close = GetMenuItem("close", "Close");
            close.Click += OnCloseTabClicked;
            var closeOthers = GetMenuItem("closeOthers", "Close All Other Tabs");
            closeOthers.Click += OnCloseOtherTabsClicked;
            var closeAll = GetMenuItem("closeAll", "Close All Tabs");
            closeAll.Click += OnCloseAllTabsClicked;
            mnu.ItemsSource = new List<MenuItem>() { close, closeOthers, closeAll };
            return mnu;
        }
    
        private static MenuItem GetMenuItem(string name, string header)
        {
            Style style = null;
            // A missing QMenuItem style is tolerated by catching the lookup failure, so the item
            // keeps a null Style and uses the default look.
            try
            {
                style = Application.Current.FindResource("QMenuItem") as Style;
            }
            catch (ResourceReferenceKeyNotFoundException) { }
            return new MenuItem
            {
                Name = name,
                Header = header,
                Style = style
            };
        }
    
        private void OnCloseTabClicked(object sender, RoutedEventArgs e)
        {
            var selectedPage = (TabPage)TabDocuments.SelectedItem;
            // The match is made on Header and only among closable panes, so a selected tab that
            // cannot close yields null and Remove then removes nothing.
            var selectedDocument = Documents.FirstOrDefault(a => ((TabPage)a).DockPane.CanClose && ((TabPage)a).Header == selectedPage.Header);
            Documents.Remove(selectedDocument);
        }
    
        private void OnCloseAllTabsClicked(object sender, RoutedEventArgs e)
        {
            // The matches are copied with ToList first because removing from the collection while
            // the query still enumerates it would throw.
            foreach (var document in Documents.Where(a => ((TabPage)a).DockPane.CanClose)
                                        .ToList())
            {
                Documents.Remove(document);
            }
        }
    
        private void OnCloseOtherTabsClicked(object sender, RoutedEventArgs e)
        {
            var selectedPage = (TabPage)TabDocuments.SelectedItem;
            foreach (var document in Documents.Where(a => ((TabPage)a).DockPane.CanClose && ((TabPage)a).Header != selectedPage.Header)
                                        .ToList())
            {
                Documents.Remove(document);
            }
        }
    
        public void AddDocument(FloatingWindow floatingWindow)
        {
            if (floatingWindow == null)
                return;
            // The window leaves the tracked list before it is closed, and then its pane is docked
            // again through the DockPane overload.
            RemoveFloatingWindow(floatingWindow);
            floatingWindow.Close();
            AddDocument(floatingWindow.DockPane);
        }
    
        public TabPage AddDocument(DockPane pane)
        {
            // If a floating window already shows a pane with the same header label, that window is
            // brought forward instead of adding a second copy, and null is returned.
            var existingWindows = FloatingWindows.FirstOrDefault(a => a.Title == (pane.Header as TabHeader)?.HeaderLabel);
            if (existingWindows == null)
            {
                var tabPage = new TabPage(pane, _removeDocumentCommand, _selectTab, GetContextMenu());
                // New tabs are inserted at index 0, so the newest document comes first in
                // Documents.
                Documents.Insert(0, tabPage);
                if (TabDocuments != null)
                {
                    this.SelectDockedTabITem(tabPage);
                    TabDocuments.ScrollToSelected();
                    _owner.Activate();
                }
                return tabPage;
            }
            else
            {
                // Activation is queued at ApplicationIdle priority, so it runs only after the
                // dispatcher has finished its pending work.
                this.Dispatcher.BeginInvoke(new Action(() => existingWindows.Activate()), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                return null;
            }
        }
    
        private void SelectDockedTabITem(TabPage tabPage)
        {
            TabDocuments.SelectedItem = tabPage;
            // A synthetic Loaded event is queued at Render priority for the tab content, so it is
            // raised after the selection change has been processed.
            this.Dispatcher.BeginInvoke(new Action(() => (tabPage.Content as UIElement).RaiseEvent(new RoutedEventArgs() { RoutedEvent = FrameworkElement.LoadedEvent })), System.Windows.Threading.DispatcherPriority.Render);
            // A synthetic left-button press is raised on the tab's container so that handlers
            // listening for clicks run as if the tab had been clicked.
            var mouseArgs = new MouseButtonEventArgs(System.Windows.Input.Mouse.PrimaryDevice, 0, MouseButton.Left);
            mouseArgs.RoutedEvent = UIElement.MouseLeftButtonDownEvent;
            var tabItem = TabDocuments.ItemContainerGenerator.ContainerFromItem(tabPage) as TabItem;
            tabItem.RaiseEvent(mouseArgs);
        }
    
        public void RemoveDocument(DockPane pane)
        {
            // Iterates a snapshot and removes every TabPage that wraps the given pane, so
            // duplicates of the same pane are all removed.
            foreach (var document in Documents.ToList())
            {
                var tabPage = document as TabPage;
                if (tabPage != null && tabPage.DockPane == pane)
                    Documents.Remove(tabPage);
            }
        }
    
        public void RemoveDocument(TabPage tabPage)
        {
            if (tabPage == null)
                return;
            Documents.Remove(tabPage);
            TabDocuments.InvalidateVisual();
        }
    
        private void InitializeGuideDiamondWindow()
        {
            // The guide diamond window is created once and reused on later Loaded events, and it
            // starts hidden.
            GuideDiamond = GuideDiamond ?? new GuideDiamondWindow(this);
            GuideDiamond.HideGuideDiamond();
        }
        
        private void DocumentContainer_Loaded(object sender, RoutedEventArgs e)
        {
            _owner = Window.GetWindow(this);
            InitializeGuideDiamondWindow();
        }
    
        private void TabItem_MouseDown(object sender, RoutedEventArgs args)
        {
            // Ignores presses whose nearest TabControl, as found by GetVisualParent, is not the
            // ExtendedTabControl, such as presses inside a tab control nested in document content.
            if (!IsTabItemImmidiateChild(args.OriginalSource as UIElement))
                return;
            _dragStartPoint = Mouse.GetPosition(this);
            _isDragStarted = true;
        }
    
        private bool IsTabItemImmidiateChild(UIElement originalSource)
        {
            // The check throws if the original source is not a UIElement, because the as cast then
            // passes null.
            return originalSource.GetVisualParent<TabControl>() is ExtendedTabControl;
        }
    
        private void TabItem_MouseUp(object sender, RoutedEventArgs args)
        {
            if (!IsTabItemImmidiateChild(args.OriginalSource as UIElement))
                return;
            _isDragStarted = false;
        }
    
        private void TabItem_MouseMove(object sender, RoutedEventArgs args)
        {
            if (!IsTabItemImmidiateChild(args.OriginalSource as UIElement))
                return;
            // A tear-off needs a press that this container recorded plus a held left button, and
            // then the same per-axis threshold test as DockPane.
            if (Mouse.LeftButton != MouseButtonState.Pressed || !_isDragStarted)
                return;
            Vector diff = Mouse.GetPosition(this) - _dragStartPoint;
            if (Math.Abs(diff.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(diff.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;
            var tabItem = (args.OriginalSource as FrameworkElement).GetVisualParent<TabItem>();
            if (tabItem == null)
                return;
            // Clears the tab's Header and Content so the pane's visuals are let go before they are
            // placed in the floating window, because a WPF element can have only one parent.
            tabItem.Header = null;
            tabItem.Content = null;
            var tabPage = tabItem.DataContext as TabPage;
            if (tabPage == null)
                return;
            tabPage.ResumeDockPane();
            Documents.Remove(tabPage);
            _isDragStarted = false;
            var dockPane = tabPage.DockPane;
            var dockingManager = this.GetVisualParent<DockingManager>();
            var header = HeaderHelper.GetPaneHeaderAsTabHeader(dockPane.Header);
            // The window takes 90% of the container's height and its full width; for example, a
            // 800 by 600 container gives an 800 wide, 540 tall window.
            var floatingWindow = new FloatingWindow(dockPane, dockingManager)
            {
                Content = dockPane.Content,
                Icon = header.Icon,
                IconAsPath = header.IconAsPath,
                Title = header.HeaderLabel ?? string.Empty,
                Height = ActualHeight*0.9,
                Width = ActualWidth,
            };
            floatingWindow.Closed += FloatingWindow_Closed;
            floatingWindow.DockPane.Header = header;
            var point = Mouse.GetPosition(dockingManager);
            var screenPoint = PointToScreen(point);
            // Offsets the window 60 to the left of and 10 above the pointer, so the pointer lands
            // near its top-left corner as the drag continues.
            floatingWindow.Left = screenPoint.X - 60d;
            floatingWindow.Top = screenPoint.Y - 10d;
            dockingManager.RegisterFloatingWindowEvent(floatingWindow);
            floatingWindow.IsDisableLocationChangedEvent = false;
            AddFloatingWindow(floatingWindow);
            floatingWindow.Show();
            // Capturing the mouse on the guide diamond for its subtree sends the rest of the
            // drag's mouse input there.
            Mouse.Capture(GuideDiamond, CaptureMode.SubTree);
        }
    
        private void FloatingWindow_Closed(object sender, EventArgs e)
        {
            var window = sender as FloatingWindow;
            RemoveFloatingWindow(window);
        }
    
        private void TabDocuments_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Suppressing the event hides the menu when no document is closable, since every menu
            // command would then do nothing.
            if (!IsMenuVisible())
                e.Handled = true;
        }
    
        private bool IsMenuVisible()
        {
            return Documents.Any(a => ((TabPage)a).DockPane.CanClose);
        }
    }
    
    /// <summary>
    /// Single-row tab panel that keeps the selected tab visible and collapses other tabs that do
    /// not fit, giving room to the most recently loaded ones first.
    /// </summary>
    public class ExtendedTabPanel : TabPanel
    {
        private double _rowHeight;
    
        static ExtendedTabPanel()
        {
            // Once lets the Tab key enter and leave the panel as one stop, while Cycle makes arrow
            // keys wrap from the last tab to the first.
            KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof (ExtendedTabPanel), (PropertyMetadata) new FrameworkPropertyMetadata((object) KeyboardNavigationMode.Once));
            KeyboardNavigation.DirectionalNavigationProperty.OverrideMetadata(typeof (ExtendedTabPanel), (PropertyMetadata) new FrameworkPropertyMetadata((object) KeyboardNavigationMode.Cycle));
        }
    
        protected override Size MeasureOverride(Size availableSize)
        {
            double totalWidth = 0;
            TabItem selectedTabItem = null;
            // Measures every child and adds its margin-less width, remembering the first selected
            // TabItem so it can be given priority when space is short.
            foreach (UIElement uiElement in this.Children)
            {
                TabItem tabItem = uiElement as TabItem;
                if (selectedTabItem == null && tabItem != null && tabItem.IsSelected == true)
                {
                    selectedTabItem = tabItem;
                }
    
                uiElement.Measure(availableSize);
                Size desiredSizeLessMargin = this.GetDesiredSizeLessMargin(uiElement);
                // _rowHeight keeps the tallest margin-less child height seen across measure
                // passes, and ArrangeOverride uses it as the height of every tab.
                this._rowHeight = Math.Max(this._rowHeight, desiredSizeLessMargin.Height);
                totalWidth += desiredSizeLessMargin.Width;
            }
    
            // Only Visibility is changed here; the returned size still uses the widths that were
            // measured before any tabs were collapsed.
            ClipToAvailableSize(availableSize, totalWidth, selectedTabItem);
            return new Size(totalWidth, this._rowHeight);
        }
    
        private IEnumerable<TabItem> GetChildrenAsArray()
        {
            var children = new List<TabItem>();
            foreach (UIElement uiElement in this.Children)
                children.Add(uiElement as TabItem);
            try
            {
                // Sorts newest first by comparing y to x on LastLoadedTime; a pair where either
                // item lacks a TabPage DataContext counts as equal, and any exception from sorting
                // is swallowed, leaving the list in whatever order it then has.
                children.Sort((TabItem x, TabItem y)=> {
                    var ytabitem = y.DataContext as TabPage;
                    if(x.DataContext is TabPage && ytabitem != null)
                        return DateTime.Compare((y.DataContext as TabPage).LastLoadedTime, ((TabPage)x.DataContext).LastLoadedTime);
                    else
                        return 0;
                });
    
            }
            catch{}
            return children;
        }
        private void ClipToAvailableSize(Size availableSize, double width, TabItem selectedTabItem)
        {
            double totalWidth = 0;
            // Example: with 300 available, a selected tab of 100 and others of 120, 90 and 50 in
            // recency order, 120 fits (220), 90 would reach 310 so it collapses, and 50 fits
            // (270).
            if (selectedTabItem != null)
            {
                selectedTabItem.Visibility = System.Windows.Visibility.Visible;
                totalWidth = selectedTabItem.DesiredSize.Width;
            }
    
            if (totalWidth <= availableSize.Width)
            {
                foreach (TabItem tabItem in this.GetChildrenAsArray())
                {
                    if (tabItem != selectedTabItem)
                    {
                        // Each tab is made visible before it is measured, because a collapsed
                        // element measures to zero width and would always appear to fit.
                        tabItem.Visibility = System.Windows.Visibility.Visible;
                        tabItem.Measure(availableSize);
                        // Later and smaller tabs can still fit after a larger one was collapsed,
                        // because the test runs for every tab rather than stopping at the first
                        // that does not fit.
                        if (totalWidth + tabItem.DesiredSize.Width <= availableSize.Width)
                        {
                            tabItem.Visibility = System.Windows.Visibility.Visible;
                            totalWidth += tabItem.DesiredSize.Width;
                        }
                        else
                        {
                            tabItem.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                }
            }
        }
    
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            Point point = new Point();
    
            foreach (UIElement uiElement in base.Children)
            {
                Size desiredSize = uiElement.DesiredSize;
                Size desiredSizeLessMargin = this.GetDesiredSizeLessMargin(uiElement);
                Thickness thickness = (Thickness) uiElement.GetValue(FrameworkElement.MarginProperty);
                double x = desiredSizeLessMargin.Width;
                // A width that differs from the margin-less width means the child has a horizontal
                // margin; in that case it is also held within the space left in the row.
                if (uiElement.DesiredSize.Width != desiredSizeLessMargin.Width)
                {
                    x = arrangeSize.Width - point.X;
                }
    
                uiElement.Arrange(new Rect(point, new Size(Math.Min(x, desiredSizeLessMargin.Width),this._rowHeight)));
                double num = Math.Max(0d,-(thickness.Left + thickness.Right));
                // The position moves on by the full desired width, margins included, so collapsed
                // tabs, which measure to zero, take up no room.
                point.X += desiredSize.Width;
            }
            return arrangeSize;
        }
    
        private Size GetDesiredSizeLessMargin(UIElement element)
        {
            // Subtracts the margins from the desired size, never going below zero; for example,
            // 120 by 30 with left and right margins of 5 gives 110 by 30.
            Thickness thickness = (Thickness) element.GetValue(FrameworkElement.MarginProperty);
            return new Size(
                Math.Max(0.0, element.DesiredSize.Width - (thickness.Left +
                                                            thickness.Right)),
                Math.Max(0.0, element.DesiredSize.Height - (thickness.Top +
                                                             thickness.Bottom)));
        }
    }
}
