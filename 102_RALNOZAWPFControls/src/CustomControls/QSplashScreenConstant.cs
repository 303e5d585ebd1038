namespace RALNOZA.WPF.Controls.CustomControls
{
    using System.Windows;

    /// <summary>
    /// This class has all constant value that use through out Splash screen.
    /// </summary>
    internal static class QSplashScreenConstant
    {
        /// <summary>
        /// The default font
        /// </summary>
        public const string DefaultFont = "Arial";

        /// <summary>
        /// The image margin pixel
        /// </summary>
        public const int ImageMarginPixel = 32;

        /// <summary>
        /// The registered symbol
        /// </summary>
        public static string RegisteredSymbol = "®";

        /// <summary>
        /// The product name font size
        /// </summary>
        public static int ProductNameFontSize = 38;

        /// <summary>
        /// The version information font size
        /// </summary>
        public static int VersionInfoFontSize = 16;

        /// <summary>
        /// The registered symbol font size
        /// </summary>
        public static int RegisteredSymbolFontSize = 20;

        /// <summary>
        /// The other text font size
        /// </summary>
        public static int OtherTextFontSize = 12;

        /// <summary>
        /// The licensed to
        /// </summary>
        public const string LicensedTo = "Licensed To: ";

        /// <summary>
        /// The product identifier
        /// </summary>
        public const string ProductId = "Product ID: ";

        /// <summary>
        /// The company
        /// </summary>
        public const string Company = "Company: ";

        /// <summary>
        /// The internal branding color
        /// </summary>
        public const string InternalBrandingColor = "#3253DC";

        /// <summary>
        /// The external branding color
        /// </summary>
        public const string ExternalBrandingColor = "#FFFFFF";

        /// <summary>
        /// The product name location
        /// </summary>
        public static Point ProductNameLocation = new Point(72, 72);

        /// <summary>
        /// The version information location
        /// </summary>
        public static Point VersionInfoLocation = new Point(77, 201);

        /// <summary>
        /// The registered symbol location
        /// </summary>
        public static Point RegisteredSymbolLocation = new Point(255, 75);

        /// <summary>
        /// The license information location
        /// </summary>
        public static Point LicenseInfoLocation = new Point(72, 283);

        /// <summary>
        /// The copyright location
        /// </summary>
        public static Point CopyrightLocation = new Point(72, 474);

        /// <summary>
        /// The default company name
        /// </summary>
        public static string DefaultCompanyName = "Talvavan Technologies, Inc.";

        /// <summary>
        /// The default version
        /// </summary>
        public static string DefaultVersion = "v 1.0.0.0";

        /// <summary>
        /// The internal image resource location
        /// </summary>
        public const string InternalImageResourceLocation = "RALNOZA.WPF.Controls.CustomControls.Resources.SplashScreen.internal_qc_splashcreen.png";

        /// <summary>
        /// The external image resource location
        /// </summary>
        public const string ExternalImageResourceLocation = "RALNOZA.WPF.Controls.CustomControls.Resources.SplashScreen.external_qc_splashcreen.png";

        /// <summary>
        /// The talvavan registered
        /// </summary>
        public const string TalvavanRegistered = "Talvavan®";

        /// <summary>
        /// The talvavan registered replace
        /// </summary>
        public const string TalvavanRegisteredReplace = "Talvavan ";

        /// <summary>
        /// The talvavan founded year
        /// </summary>
        public static ushort TalvavanFoundedYear = 1985;

        /// <summary>
        /// The copyright string format
        /// </summary>
        public static string CopyrightStringFormat = "©{0}-{1} {2} and/or its subsidiaries. \nAll rights reserved. \n{2} Confidential and Proprietary. ";

        /// <summary>
        /// The copyright string format same year
        /// </summary>
        public static string CopyrightStringFormatSameYear = "©{0} {1} and/or its subsidiaries. \nAll rights reserved. \n{1} Confidential and Proprietary. ";
    }
}
