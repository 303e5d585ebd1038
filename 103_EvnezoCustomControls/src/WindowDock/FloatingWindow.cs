/*
 * Window that shows a dragged pane's content, with a templated title bar, zoom controls and window
 * buttons. Zoom is held in a combo box whose item texts are percentages; choosing an item writes
 * Scale and sets a ScaleTransform on the content presenter's layout. Each move shows the owning
 * manager's guide diamond, and when the manager raises DisableWindowLocationChanged the next move
 * skips raising LocationChanged. The template must be applied before the zoom handlers run, since
 * they use the combo box and transform found there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Evnezo.CustomControls.WindowDock
{
    public class FloatingWindow : Window
    {

        public static readonly DependencyProperty TitleBarBackgroundProperty = DependencyProperty.Register("TitleBarBackground", typeof(Brush), typeof(FloatingWindow));
        public static readonly DependencyProperty IsScalableProperty = DependencyProperty.Register("IsScalable", typeof(bool), typeof(FloatingWindow));
        /// <summary>
        /// Holds the zoom percentage as text, "100" by default, rewritten on each selection.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register("Scale", typeof(string), typeof(FloatingWindow), new UIPropertyMetadata("100"));

        private GuideDiamondWindow _guideDiamond;
        private ComboBox _zoomingComboBox;
        private ScaleTransform _transform;

        static FloatingWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FloatingWindow), new FrameworkPropertyMetadata(typeof(FloatingWindow)));
        }

        /// <summary>
        /// Starts at 500 by 300, keeps the pane for docking it again, and takes the guide diamond
        /// from the manager's DocumentContainer.
        /// </summary>
        public FloatingWindow(DockPane pane, DockingManager dockingManager)
        {
            this.Height = 300;
            this.Width = 500;
            IsScalable = true;

            DockPane = pane;
            _guideDiamond = dockingManager.DocumentContainer.GuideDiamond;
            dockingManager.DisableWindowLocationChanged += FloatingWindow_DisableWindowLocationChanged;
        }

        #region properties

        public Brush TitleBarBackground
        {
            get { return (Brush)GetValue(TitleBarBackgroundProperty); }
            set { SetValue(TitleBarBackgroundProperty, value); }
        }

        public bool IsScalable
        {
            get { return (bool)GetValue(IsScalableProperty); }
            set { SetValue(IsScalableProperty, value); }
        }

        public string Scale
        {
            get { return (string)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        public UserControl IconAsPath { get; set; }

        public DockPane DockPane { get; }
        public bool IsDisableLocationChangedEvent { get; set; }

        public UIElement TitleBar { get; private set; }

        #endregion

        /// <summary>
        /// The transform is created here and kept so the zoom handlers can change it; TitleBar is
        /// read by DockingManager once the window has loaded.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            (GetTemplateChild("PART_ContentPresenter") as ContentPresenter).LayoutTransform = _transform = new ScaleTransform();

            RegisterButtonEvents();

            TitleBar = GetTemplateChild("Titlebar") as UIElement;
        }

        /// <summary>
        /// The guide diamond is shown on every move; the disable flag affects only one change and
        /// then resets to false.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            _guideDiamond.ShowGuideDiamond();

            if (IsDisableLocationChangedEvent == false)
                base.OnLocationChanged(e);

            IsDisableLocationChangedEvent = false;
        }

        /// <summary>
        /// The zoom parts are used without null checks, while the window buttons are wired only
        /// when the template contains them.
        /// </summary>
        private void RegisterButtonEvents()
        {
            (GetTemplateChild("PART_ZoomingTextBlock") as TextBlock).MouseDown += ZoomingTextBlock_MouseDown;
            _zoomingComboBox = GetTemplateChild("PART_ZoomingComboBox") as ComboBox;
            _zoomingComboBox.DropDownClosed += ZoomingComboBox_DropDownClosed;
            _zoomingComboBox.SelectionChanged += ZoomingComboBox_SelectionChanged;

            Button zoomInButton = GetTemplateChild("PART_ZoomInButton") as Button;
            zoomInButton.Click += ZoomInButton_Click;
            zoomInButton.MouseDoubleClick += ZoomInButton_Click;

            Button zoomOutButton = GetTemplateChild("PART_ZoomOutButton") as Button;
            zoomOutButton.Click += ZoomOutButton_Click;
            zoomOutButton.MouseDoubleClick += ZoomOutButton_Click;

            Button minimizeButton = GetTemplateChild("PART_MinimizeButton") as Button;
            if (minimizeButton != null)
                minimizeButton.Click += MinimizeButton_Click;

            Button maximizeButton = GetTemplateChild("PART_MaximizeButton") as Button;
            if (maximizeButton != null)
                maximizeButton.Click += MaximizeButton_Click;

            Button restoreButton = GetTemplateChild("PART_RestoreButton") as Button;
            if (restoreButton != null)
                restoreButton.Click += RestoreButton_Click;

            Button closeButton = GetTemplateChild("PART_CloseButton") as Button;
            // The else belongs to the inner if: a pane that cannot close gets a disabled close
            // button.
            if (closeButton != null)

                if (DockPane.CanClose)
                    closeButton.Click += CloseButton_Click;
                else
                    closeButton.IsEnabled = false;

            // Selecting "100" raises SelectionChanged, which sets the transform to 1.0 at the
            // start.
            SelectDefaultScalingComboBoxItem("100");
        }

        /// <summary>
        /// Items must be ComboBoxItem and match on the text of their Content; with no match the
        /// selection stays as it was.
        /// </summary>
        private void SelectDefaultScalingComboBoxItem(string scalingValue)
        {
            foreach (var comboBoxItem in _zoomingComboBox.Items)
            {
                ComboBoxItem cbItem = comboBoxItem as ComboBoxItem;
                if (cbItem.Content.ToString() == scalingValue)
                {
                    _zoomingComboBox.SelectedItem = cbItem;
                    return;
                }
            }
        }

        /// <summary>
        /// Text that does not parse as an integer yields 0.
        /// </summary>
        private int ConvertStringToInteger(string inputString)
        {
            int number = 0;
            int.TryParse(inputString, out number);

            return number;
        }

        #region Title bar events handling

        /// <summary>
        /// Only a single click opens the hidden combo box; it collapses again when the drop-down
        /// closes or a selection is made.
        /// </summary>
        private void ZoomingTextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount != 1)
                return;

            _zoomingComboBox.Visibility = Visibility.Visible;
            _zoomingComboBox.IsDropDownOpen = true;
        }

        private void ZoomingComboBox_DropDownClosed(object sender, EventArgs e)
        {
            _zoomingComboBox.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Example: an item "150" sets Scale to "150" and both scale factors to 1.5.
        /// </summary>
        private void ZoomingComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem comboBoxItem = _zoomingComboBox.SelectedItem as ComboBoxItem;
            if (comboBoxItem != null)
            {
                int scaleValue = ConvertStringToInteger(comboBoxItem.Content.ToString());
                Scale = scaleValue.ToString();
                double scale = (double)scaleValue / 100.0;
                _transform.ScaleX = _transform.ScaleY = scale;
            }

            _zoomingComboBox.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Moves one item toward the end of the list and stays on the last item; with no selection
        /// (-1) it selects the first.
        /// </summary>
        private void ZoomInButton_Click(object sender, RoutedEventArgs e)
        {
            int currentIndex = _zoomingComboBox.SelectedIndex;
            _zoomingComboBox.SelectedIndex = _zoomingComboBox.Items.Count > (currentIndex + 1) ? currentIndex + 1 : currentIndex;
        }

        /// <summary>
        /// Moves one item toward the start and stays on the first item; with no selection it
        /// changes nothing.
        /// </summary>
        private void ZoomOutButton_Click(object sender, RoutedEventArgs e)
        {
            int currentIndex = _zoomingComboBox.SelectedIndex;
            _zoomingComboBox.SelectedIndex = ((currentIndex - 1) < 0) ? currentIndex : currentIndex - 1;
        }

        /// <summary>
        /// Raised by DockingManager just before it moves this window during a drag.
        /// </summary>
        private void FloatingWindow_DisableWindowLocationChanged(object sender, RoutedEventArgs e)
        {
            IsDisableLocationChangedEvent = true;
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void MaximizeButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Maximized;
        }

        private void RestoreButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Normal;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
