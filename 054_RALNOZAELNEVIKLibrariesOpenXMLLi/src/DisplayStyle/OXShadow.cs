using System.Drawing;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle
{
    /// <summary>
    /// Holds the settings for a shadow. Units and ranges are not checked here.
    /// </summary>
    public class OXShadow
    {
        /// <summary>
        /// Gets or sets the shadow's transparency
        /// </summary>
        /// <value>The transperency.</value>
        public double Transperency { get; set; }
        /// <summary>
        /// Gets or sets the Angle of the shadow
        /// </summary>
        /// <value>The angle.</value>
        public double Angle { get; set; }
        /// <summary>
        /// Gets or sets the blur of the shadow
        /// </summary>
        /// <value>The blur.</value>
        public double blur { get; set; }
        /// <summary>
        /// Gets or sets the Size of the shadow
        /// </summary>
        /// <value>The Size.</value>
        public double Size { get; set; }
        /// <summary>
        /// Gets or sets the Distance of the shadow
        /// </summary>
        /// <value>The Distance.</value>
        public double Distance { get; set; }
        /// <summary>
        /// Gets or sets the shadow's color
        /// </summary>
        /// <value>The color of the shadow.</value>
        public Color ShadowColor { get; set; }
        /// <summary>
        /// Gets or sets the shadow's type
        /// </summary>
        /// <value>The type of the transform.</value>
        public OXShadowTypes ShadowType { get; set; }
       
    }
}
