/*
 * Modal dialog that shows a message with buttons labelled by caller-supplied strings and returns
 * the label of the button clicked. Show builds the window, makes the main window its owner and
 * calls the hiding ShowDialog, which blocks in base.ShowDialog and then returns
 * _selectedButtonOption. The constructor sets the title and text, switches the title bar brush for
 * warnings, and adds one button per option. Buttons whose label equals defaultOkay or
 * defaultCancel become the default or cancel button. A button click stores its label and closes
 * the window; once the content renders, the first default button gets focus.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public partial class QDialogWindow : QWindow
    {
        /// <summary>
        /// Stays null until a button is clicked, so closing the window any other way makes
        /// ShowDialog return null.
        /// </summary>
        string _selectedButtonOption;

        /// <summary>
        /// Private, so only Show creates instances. A null title or message becomes an empty
        /// string.
        /// </summary>
        QDialogWindow(string messageText, string titleCaption = null, string[] buttonOptions = null, QDialogType dialogType = QDialogType.Normal, string defaultOkay = null, string defaultCancel = null)
        {
            InitializeComponent();

            Title = titleCaption ?? "";
            TextBoxMessage.Text = messageText ?? "";
            SetTitleBarBackground(dialogType);
            AddButtons(buttonOptions, defaultOkay, defaultCancel);

            ContentRendered += QDialogWindow_ContentRendered;
        }

        public static string Show(string messageText, string titleCaption = null, QDialogType dialogType = QDialogType.Normal, string[] buttonOptions = null, string defaultOkay = null, string defaultCancel = null)
        {
            var quickConfirmationWindow = new QDialogWindow(messageText, titleCaption, buttonOptions, dialogType, defaultOkay, defaultCancel);
            quickConfirmationWindow.Owner = Application.Current.MainWindow;
            // The variable is typed QDialogWindow, so this calls the hiding ShowDialog that
            // returns the label, not Window.ShowDialog.
            return quickConfirmationWindow.ShowDialog();
        }

        /// <summary>
        /// Hides rather than overrides: a reference typed as Window still calls the base method and
        /// gets no label back.
        /// </summary>
        public new string ShowDialog()
        {
            base.ShowDialog();
            return _selectedButtonOption;
        }

        void SetTitleBarBackground(QDialogType dialogType)
        {
            if (dialogType == QDialogType.Warning)
            {
                // Only Warning changes the brush; other types keep the title bar from the style.
                // FindResource throws if the key cannot be found.
                TitleBarBackground = FindResource("Brush.QDialogWindow.TitleBar.Warning.Background") as Brush;
            }
        }

        void AddButtons(string[] buttonOptions, string defaultOkay, string defaultCancel)
        {
            StackPanelButtons.Children.Clear();

            // With no options, a single "Okay" button is created and made the default, so pressing
            // Enter returns "Okay".
            if (buttonOptions == null || buttonOptions.Length == 0)
            {
                buttonOptions = new string[] { "Okay" };
                defaultOkay = "Okay";
            }

            foreach (string buttonOption in buttonOptions)
            {
                var quickResponseButton = new QButton();
                quickResponseButton.Content = buttonOption;
                quickResponseButton.Margin = new Thickness(5, 0, 0, 0);
                quickResponseButton.Click += buttonOption_Click;
                quickResponseButton.IsHitTestVisible = true;
                
                // Matches by string equality, so with options {"Yes","No"}, defaultOkay "Yes" and
                // defaultCancel "No", Enter returns "Yes" and Escape returns "No".
                if (buttonOption == defaultOkay)
                {
                    quickResponseButton.IsDefault = true;
                }
                if (buttonOption == defaultCancel)
                {
                    quickResponseButton.IsCancel = true;
                }
                StackPanelButtons.Children.Add(quickResponseButton);
            }
        }

        void buttonOption_Click(object sender, RoutedEventArgs e)
        {
            _selectedButtonOption = (sender as QButton).Content as string;
            Close();
        }

        void QDialogWindow_ContentRendered(object sender, EventArgs e)
        {
            if (StackPanelButtons.Children.Count >= 1)
            {
                // Every child was added as a QButton in AddButtons. Returning after the first
                // default button means only that one takes focus.
                foreach (QButton button in StackPanelButtons.Children)
                {
                    if (button.IsDefault)
                    {
                        button.Focus();
                        return;
                    }
                }
            }
        }
    }
}
