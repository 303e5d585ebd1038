/*
 * Window base that takes its template from a default style keyed on its own type and exposes
 * dependency properties for that template to bind. After the template is applied, it finds the
 * caption buttons by part name and wires each one it finds. The maximize and restore handlers
 * share one field: maximize saves the current SizeToContent mode and switches to Manual, and
 * restore puts the saved mode back. On the menu button, a single press opens the system menu and
 * any multi-click closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;


namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QWindow : Window
    {
        #region Fields

        /// <summary>
        /// SizeToContent mode saved by the last maximize; it is Manual, the enum's zero value,
        /// until the first maximize, so a restore before any maximize sets Manual.
        /// </summary>
        private SizeToContent _sizeToContent;

        #endregion Fields

        #region DependencyProperties Declarations

        public static readonly DependencyProperty TitleBarBackgroundProperty =
            DependencyProperty.Register("TitleBarBackground", typeof(Brush), typeof(QWindow));

        public static readonly DependencyProperty MenuProperty =
            DependencyProperty.Register("QMenu", typeof(QMenu), typeof(QWindow));

        /// <summary>
        /// Registered without metadata, so the value is false unless it is set.
        /// </summary>
        public static readonly DependencyProperty IsCloseButtonVisibleProperty =
            DependencyProperty.Register("IsCloseButtonVisible", typeof(bool), typeof(QWindow));

        public static readonly DependencyProperty IsDropShadowEnabledProperty =
            DependencyProperty.Register("IsDropShadowEnabled", typeof(bool), typeof(QWindow));
        #endregion DependencyProperties Declarations

        public Brush TitleBarBackground
        {
            get
            {
                return (Brush)GetValue(TitleBarBackgroundProperty);
            }

            set
            {
                SetValue(TitleBarBackgroundProperty, value);
            }
        }

        public QMenu Menu
        {
            get
            {
                return (QMenu)GetValue(MenuProperty);
            }

            set
            {
                SetValue(MenuProperty, value);
            }
        }

        public bool IsCloseButtonVisible
        {
            get
            {
                return (bool)GetValue(IsCloseButtonVisibleProperty);
            }

            set
            {
                SetValue(IsCloseButtonVisibleProperty, value);
            }
        }

        public bool IsDropShadowEnabled
        {
            get
            {
                return (bool)GetValue(IsDropShadowEnabledProperty);
            }

            set
            {
                SetValue(IsDropShadowEnabledProperty, value);
            }
        }

        #region Constructors

        /// <summary>
        /// Makes WPF look up the default style under the QWindow type key; if no such style is
        /// found, there is no template, and none of the buttons below get wired.
        /// </summary>
        static QWindow()
        {
            // Override DefaultStyleProperty
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QWindow),
                new FrameworkPropertyMetadata(typeof(QWindow)));
        }

        #endregion Constructors

        #region Method Overrides

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // This runs every time a template is applied, so the buttons of each new template get
            // handlers.
            AttachEventHandlersToButtons();
        }

        #endregion Method Overrides


        #region Private Methods

        /// <summary>
        /// Each part is optional: a missing name or a part that is not a Button is skipped without
        /// error.
        /// </summary>
        private void AttachEventHandlersToButtons()
        {  
            Button menuButton = GetTemplateChild("MenuButton") as Button;
            if (menuButton != null)
            {
                // PreviewMouseDown is used because its arguments carry ClickCount, which Click
                // does not.
                menuButton.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(menuButton_MouseDown);
            }
            
            Button minimizeButton = GetTemplateChild("PART_MinimizeButton") as Button;
            if (minimizeButton != null)
            {
                minimizeButton.Click += new RoutedEventHandler(minimizeButton_Click);
            }

            Button maximizeButton = GetTemplateChild("PART_MaximizeButton") as Button;
            if (maximizeButton != null)
            {
                maximizeButton.Click += new RoutedEventHandler(maximizeButton_Click);
            }

            Button restoreButton = GetTemplateChild("PART_RestoreButton") as Button;
            if (restoreButton != null)
            {
                restoreButton.Click += new RoutedEventHandler(restoreButton_Click);
            }

            Button closeButton = GetTemplateChild("PART_CloseButton") as Button;
            if (closeButton != null)
            {
                closeButton.Click += new RoutedEventHandler(closeButton_Click);
            }
        }

        private void menuButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 1)
            {
                // Converts a point 10 units inside the window's top-left corner to screen pixels,
                // then back to device-independent units, which ShowSystemMenu expects; at 1.5
                // scaling, a screen point of (300,150) becomes (200,100).
                Point point = PointToScreen(new Point(10, 10));
 
                // Transform the point from device to device-independent coordinates.  
                // http://msdn.microsoft.com/en-us/library/system.windows.controls.contextmenu.aspx
                PresentationSource source = PresentationSource.FromVisual(this);
                Point devicePoint = source.CompositionTarget.TransformFromDevice.Transform(point);
                SystemCommands.ShowSystemMenu(this, devicePoint);                
            }
            else
            {
                // A ClickCount of two or more closes the window.
                Close();
            }
        }

        private void minimizeButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = System.Windows.WindowState.Minimized;
        }

        private void maximizeButton_Click(object sender, RoutedEventArgs e)
        {
            _sizeToContent = SizeToContent;
            // Manual is set before maximizing so that the size comes from the maximized state
            // rather than from the content.
            SizeToContent = SizeToContent.Manual;
            WindowState = System.Windows.WindowState.Maximized;
        }

        private void restoreButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = System.Windows.WindowState.Normal;
            // The saved mode is applied after the state returns to Normal; for example, a
            // WidthAndHeight window goes to Manual while maximized and back to WidthAndHeight
            // here.
            SizeToContent = _sizeToContent;
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion Private Methods
    }
}
