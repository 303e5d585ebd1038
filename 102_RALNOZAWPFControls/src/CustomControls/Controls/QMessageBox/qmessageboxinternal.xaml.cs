/*
 * Message-box window that builds its buttons from a data context value and records which button
 * was clicked. When the data context of buttonStack changes, the new value is read as a
 * QMessageBoxButton and looked up in _buttonMapping, and one small button is added per mapped
 * result, with that result value as its content. A click parses the button's content back into a
 * QMessageBoxResult, stores it in Result along with the state of the msgBox checkbox, and closes
 * the window. Callers read Result and IsSaveResponseChecked once the window has closed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls.Controls.QMessageBox
{
    public partial class QMessageBoxInternal : QWindow
    {
        /// <summary>
        /// Maps each button set to the results it shows, in display order. A button set with no
        /// entry here makes the lookup in ButtonStack_DataContextChanged throw
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<QMessageBoxButton, List<QMessageBoxResult>> _buttonMapping = new Dictionary<QMessageBoxButton, List<QMessageBoxResult>>();

        public QMessageBoxInternal()
        {
            InitializeComponent();
            buttonStack.DataContextChanged += ButtonStack_DataContextChanged;

            _buttonMapping.Add(QMessageBoxButton.YesNoCancel, new List<QMessageBoxResult>() { QMessageBoxResult.Yes, QMessageBoxResult.No, QMessageBoxResult.Cancel });
            _buttonMapping.Add(QMessageBoxButton.OKCancel, new List<QMessageBoxResult>() { QMessageBoxResult.OK, QMessageBoxResult.Cancel });
            _buttonMapping.Add(QMessageBoxButton.YesNo, new List<QMessageBoxResult>() { QMessageBoxResult.Yes, QMessageBoxResult.No });
            _buttonMapping.Add(QMessageBoxButton.OK, new List<QMessageBoxResult>() { QMessageBoxResult.OK });
        }

        /// <summary>
        /// The result from which button has been clicked from the user.
        /// </summary>
        /// <returns>QMessageBoxStates.</returns>
        public QMessageBoxResult Result { get; private set; }

        /// <summary>
        /// Determines whether DontShow is checked.
        /// </summary>
        /// <returns><c>true</c> if [is save response checked]; otherwise, <c>false</c>.</returns>
        public bool IsSaveResponseChecked { get; private set; }

        private void ButtonStack_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The cast needs the new data context to be a QMessageBoxButton; a null or any other
            // type throws.
            var value = (QMessageBoxButton)e.NewValue;
            foreach (var button in _buttonMapping[value])
            {
                buttonStack.Children.Add(GetOrCreateQButton(button));
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Content holds the QMessageBoxResult set in GetOrCreateQButton, so ToString gives its
            // name. For example, "Cancel" parses back to QMessageBoxResult.Cancel. If parsing
            // fails, TryParse sets value to the enum's default.
            var strValue = ((QButton)e.OriginalSource).Content.ToString();
            var value = QMessageBoxResult.None;
            System.Enum.TryParse(strValue, out value);
            Result = value;

            // IsChecked is a nullable bool; only true counts as checked, and both null and false
            // give false.
            IsSaveResponseChecked = msgBoxType.IsChecked == true;

            Close();
        }

        /// <summary>
        /// Each call makes a new button. It stores the enum value itself as content so that
        /// Button_Click can turn it back into a result.
        /// </summary>
        private QButtonSmall GetOrCreateQButton(QMessageBoxResult value)
        {
            var button = new QButtonSmall
            {
                Content = value,
                Margin = new Thickness(10)
            };
            button.Click += Button_Click;

            return button;
        }
    }
}
