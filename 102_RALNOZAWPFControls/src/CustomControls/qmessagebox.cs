using RALNOZA.WPF.Controls.CustomControls.Controls.QMessageBox;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using SystemIcon = System.Drawing.SystemIcons;
using SystemBitmapSizeOptions = System.Windows.Media.Imaging.BitmapSizeOptions;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QMessageBox
    {
        /// <summary>
        /// Shows a MessageBox on the current application app
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="title">The title for the window dialog.</param>
        /// <param name="button">The button to use.</param>
        /// <param name="icon">The icon to show.</param>
        /// <returns>A result depending on what button has been used.</returns>
        public static QMessageBoxResult Show(
            string message,
            string title = "",
            QMessageBoxButton button = QMessageBoxButton.OK,
            QMessageBoxImage icon = QMessageBoxImage.None)
        {
            // Uses the main window as owner; this needs an Application instance to exist.
            return Show(Application.Current.MainWindow, message, title, button, icon);
        }

        /// <summary>
        /// Shows a MessageBox on the current application app
        /// </summary>
        /// <param name="saveResponse">Offers the user an option to save the response.</param>
        /// <param name="message">The message to show.</param>
        /// <param name="title">The title for the window dialog.</param>
        /// <param name="button">The button to use.</param>
        /// <param name="icon">The icon to show.</param>
        /// <returns></returns>
        public static QMessageBoxSaveResponseResult Show(QMessageBoxSaveResponse saveResponse, string message,
            string title = "", QMessageBoxButton button = QMessageBoxButton.OK,
            QMessageBoxImage icon = QMessageBoxImage.None)
        {
            // Passing a saveResponse whose EnableSaveResponce is false behaves like the plain
            // overload but also returns the checkbox state.
            return ShowInternal(Application.Current.MainWindow, message, title, button, icon, saveResponse);
        }

        /// <summary>
        /// Shows a MessageBox on the specific owner
        /// </summary>
        /// <param name="owner">The owner where you want to show the MessageBox.</param>
        /// <param name="message">The message to show.</param>
        /// <param name="title">The title for the window dialog.</param>
        /// <param name="button">The button to use.</param>
        /// <param name="icon">The icon to show.</param>
        /// <returns>A result depending on what button has been used.</returns>
        public static QMessageBoxResult Show(
            Window owner,
            string message,
            string title = "",
            QMessageBoxButton button = QMessageBoxButton.OK,
            QMessageBoxImage icon = QMessageBoxImage.None)
        {
            // A null save-response leaves the checkbox disabled, so only the button result is
            // passed on.
            return ShowInternal(owner, message, title, button, icon, null).QMessageBoxResult;
        }

        static QMessageBoxSaveResponseResult ShowInternal(Window owner,
           string message,
           string title,
           QMessageBoxButton button,
           QMessageBoxImage icon, QMessageBoxSaveResponse saveResponse)
        {
            var vm = new QMessageBoxInternalViewModel
            {
                Title = title,
                Text = message,
                ImageSource = GetImageSource(icon),
                Button = button,
                EnableSaveResponse = saveResponse?.EnableSaveResponce ?? false,
                SaveResponseText = saveResponse?.SaveResponseText ?? string.Empty
            };

            var msgBox = new QMessageBoxInternal
            {
                DataContext = vm,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Owner = owner
            };
            // Blocks until the box closes; Result stays None if it was closed without a button.
            msgBox.ShowDialog();

            return new QMessageBoxSaveResponseResult(msgBox.Result, msgBox.IsSaveResponseChecked);
        }

        /// <summary>
        /// Gets the image source by specified image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <returns>A valid ImageSource</returns>
        static ImageSource GetImageSource(QMessageBoxImage image)
        {
            // Unlisted values such as None give a null image, so no icon is shown.
            switch (image)
            {
                case QMessageBoxImage.Asterisk:
                    return ToImageSource(SystemIcon.Information);
                case QMessageBoxImage.Exclamation:
                    return ToImageSource(SystemIcon.Warning);
                case QMessageBoxImage.Hand:
                    return ToImageSource(SystemIcon.Error);
                case QMessageBoxImage.Stop:
                    return ToImageSource(SystemIcon.Error);
                case QMessageBoxImage.Error:
                    return ToImageSource(SystemIcon.Error);
                case QMessageBoxImage.Information:
                    return ToImageSource(SystemIcon.Information);
                case QMessageBoxImage.Question:
                    return ToImageSource(SystemIcon.Question);
                case QMessageBoxImage.Warning:
                    return ToImageSource(SystemIcon.Warning);
                default:
                    return null;
            }
        }

        static ImageSource ToImageSource(System.Drawing.Icon icon)
        {
            // Converts the GDI icon at its native size into a WPF bitmap.
            var imageSource = Imaging.CreateBitmapSourceFromHIcon(
                icon.Handle,
                Int32Rect.Empty,
                SystemBitmapSizeOptions.FromEmptyOptions());

            return imageSource;
        }
    }
}
