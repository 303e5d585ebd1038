namespace RALNOZA.WPF.Controls.CustomControls
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// QSplashImage is use to get the image in splash screen
    /// </summary>
    public class QSplashImage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QSplashImage"/> class.
        /// </summary>
        /// <param name="imageSource">The image source.</param>
        /// <param name="location">The location.</param>
        public QSplashImage(ImageSource imageSource, Rect location)
        {
            // The source is stored as given. Callers pass a frozen drawing image.
            ImageSource = imageSource;
            Location = location;
        }

        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        /// <value>
        /// The image source.
        /// </value>
        public ImageSource ImageSource { get; set; }

        /// <summary>
        /// Gets the location.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        public Rect Location { get; private set; }
    }
}
