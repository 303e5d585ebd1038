namespace RALNOZA.WPF.Controls.CustomControls
{
    using System.Globalization;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// QSplashText is use to show the Line of text based on given palamerters
    /// </summary>
    public class QSplashText
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QSplashText" /> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="location">The location.</param>
        /// <param name="fontSize">Size of the font.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="typefaceName">Name of the typeface.</param>
        public QSplashText(string text, Point location, int fontSize, Brush brush, string typefaceName = QSplashScreenConstant.DefaultFont)
        {
            // Builds the formatted text once in the constructor, so later changes to size or
            // colour have to go through the Text object.
            Text = GetFormattedText(text, fontSize, brush, typefaceName);
            Location = location;
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public FormattedText Text { get; private set; }

        /// <summary>
        /// Gets the location.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        public Point Location { get; private set; }

        /// <summary>
        /// Gets the formatted text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="fontSize">Size of the font.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="typefaceName">Name of the typeface.</param>
        /// <returns></returns>
        public FormattedText GetFormattedText(string text, int fontSize, Brush brush, string typefaceName)
        {
            // Uses invariant culture and left-to-right flow so the layout does not depend on the
            // user's locale. The font size is taken in device-independent units.
            return new FormattedText(text, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(typefaceName), fontSize, brush);
        }
    }
}
