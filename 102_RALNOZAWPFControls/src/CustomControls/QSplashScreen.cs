namespace RALNOZA.WPF.Controls.CustomControls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using RALNOZA.WPF.Controls.Common.Helpers;

    /// <summary>
    /// This class is use for display the Splash screen.
    /// </summary>
    public class QSplashScreen
    {
        /// <summary>
        /// Launches the splash screen based on the given input and internal or external images.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="timeout">The timeout.</param>
        /// <param name="isInternal">if set to <c>true</c> [is internal].</param>
        public static void LaunchSplashScreen(QSplashParams parameters, int timeout, bool isInternal)
        {
            DefaultValues(parameters);

            var splashScreenBuildColor = isInternal ? ColorBrush.GetColor(QSplashScreenConstant.ExternalBrandingColor) : ColorBrush.GetColor(QSplashScreenConstant.InternalBrandingColor);
            var copyrightColor = isInternal ? ColorBrush.GetColor(QSplashScreenConstant.InternalBrandingColor) : ColorBrush.GetColor(QSplashScreenConstant.ExternalBrandingColor);

            var isBranenoRegestito = false;
            // Starts false and is only ever set true by the callee, when the product name begins
            // with the registered prefix constant. It then decides whether a separate
            // registered-symbol text is created.
            var productNameText = GetProductNameFormattedText(parameters, splashScreenBuildColor, ref isBranenoRegestito);

            // Null when there is no registered prefix. It still goes into the list below as a
            // placeholder and is dropped by the null filter.
            var regestedSymbolText = isBranenoRegestito ? new QSplashText(QSplashScreenConstant.RegisteredSymbol, QSplashScreenConstant.RegisteredSymbolLocation, QSplashScreenConstant.RegisteredSymbolFontSize, splashScreenBuildColor) : null;
            var versionInfo = new QSplashText(parameters.VersionInfo, QSplashScreenConstant.VersionInfoLocation, QSplashScreenConstant.VersionInfoFontSize, splashScreenBuildColor);
            // This is an empty text when no user name was given, because GetLicenseInfo returns an
            // empty string in that case.
            var licenseInformation = new QSplashText(GetLicenseInfo(parameters.UserName, parameters.CompanyName), QSplashScreenConstant.LicenseInfoLocation, QSplashScreenConstant.OtherTextFontSize, splashScreenBuildColor);
            // Throws here when the year range is invalid. For example, if both years were left at
            // zero, DefaultValues has nothing to copy, and zero fails the founded-year check.
            var copyrightText = new QSplashText(GetCopyrightText(parameters.CopyrightFromYear, parameters.CopyrightToYear, parameters.CompanyName), QSplashScreenConstant.CopyrightLocation, QSplashScreenConstant.OtherTextFontSize, copyrightColor);
            var allSplashScreenTexts = new List<QSplashText> { productNameText, regestedSymbolText, versionInfo, licenseInformation, copyrightText };

            // This is a deferred LINQ query. It is only enumerated when UpdatedImageSource loops
            // over the texts to draw them.
            var splashScreenTexts = allSplashScreenTexts.Where(d => d != null);

            LaunchSplashScreen(splashScreenTexts, timeout, isInternal);
        }

        /// <summary>
        /// Launches the splash screen.
        /// </summary>
        /// <param name="spashScreentexts">The spash screen texts.</param>
        /// <param name="timeout">The timeout.</param>
        /// <param name="isInternal">if set to <c>true</c> [is internal].</param>
        internal static void LaunchSplashScreen(IEnumerable<QSplashText> spashScreentexts, int timeout, bool isInternal)
        {
            // Only the colour string is chosen here; BrandingSource then fills the icon shape with
            // that colour.
            var brandingColor = isInternal ? QSplashScreenConstant.InternalBrandingColor : QSplashScreenConstant.ExternalBrandingColor;

            ImageSource brandingIcon = BrandingSource(ColorBrush.GetColor(brandingColor));

            // The icon's width and height come from the bounds of its path geometry. Its top-left
            // corner is placed at 72, 397 in the base image's pixel coordinates, the same space
            // the text locations use.
            var brandingsource = new QSplashImage(brandingIcon, new Rect(72, 397, brandingIcon.Width, brandingIcon.Height));
            var baseImage = GetBaseSplashScreenImageSource(isInternal);
            var bSource = UpdatedImageSource(baseImage, brandingsource, spashScreentexts);

            // Cropping works on the rendered bitmap, so the margin is trimmed only after all
            // drawing is done.
            var croppedImage = GetCroppedImage(bSource);

            Show(croppedImage, timeout);
        }

        /// <summary>
        /// Launches the splash screen.
        /// </summary>
        /// <param name="baseImage">The base image.</param>
        /// <param name="brandingsource">The brandingsource.</param>
        /// <param name="textWMs">The text ms.</param>
        /// <returns></returns>
        private static BitmapSource UpdatedImageSource(BitmapSource baseImage, QSplashImage brandingsource, IEnumerable<QSplashText> textWMs)
        {
            var drawingVisual = new DrawingVisual();
            using (var dc = drawingVisual.RenderOpen())
            {
                // Draw order is paint order: the base image, then the icon, then each text, so
                // later items cover earlier ones. The base image is drawn at its pixel size, so
                // one drawing unit equals one source pixel.
                dc.DrawImage(baseImage, new Rect(0, 0, baseImage.PixelWidth, baseImage.PixelHeight));
                dc.DrawImage(brandingsource.ImageSource, brandingsource.Location);

                foreach (var item in textWMs)
                {
                    // A text with MaxTextWidth set, such as the product name, wraps into extra
                    // lines below its Location.
                    dc.DrawText(item.Text, item.Location);
                }
            }

            // Both factors equal the image DPI divided by 96, because WPF reports Width and Height
            // in device-independent units. At 96 DPI both are 1, and the target keeps the source's
            // pixel size.
            var widthScale = GetWidthScalingFactor(baseImage);
            var heightScal = GetHeightScalingFactor(baseImage);
            // Rendering at the source DPI enlarges each drawing unit by DPI/96, so the pixel size
            // is multiplied by the same factor to fit the whole drawing. Example: a 600-pixel-wide
            // image at 144 DPI gives factor 1.5 and a 900-pixel-wide target.
            var renderTargetBitmap = new RenderTargetBitmap((int)(baseImage.PixelWidth * widthScale), (int)(baseImage.PixelHeight * heightScal), baseImage.DpiX, baseImage.DpiY, PixelFormats.Default);
            // Has to come after the using block closes, because the visual's content is only
            // committed when its DrawingContext is closed.
            renderTargetBitmap.Render(drawingVisual);
            return renderTargetBitmap;
        }

        private static double GetWidthScalingFactor(BitmapSource baseImage)
        {
            // PixelWidth divided by Width in device-independent units, which is DpiX/96. A
            // 600-pixel image at 144 DPI is 400 units wide, giving 1.5.
            return baseImage.PixelWidth / baseImage.Width;
        }

        private static double GetHeightScalingFactor(BitmapSource baseImage)
        {
            // Same as the width factor, but with the vertical resolution, so it equals DpiY/96.
            return baseImage.PixelHeight / baseImage.Height;
        }

        /// <summary>
        /// Brandings the source.
        /// </summary>
        /// <param name="brush">The brush.</param>
        /// <returns></returns>
        private static ImageSource BrandingSource(Brush brush)
        {
            // Path markup parsed by Geometry.Parse. It defines the icon's shape and, through its
            // bounds, the icon's width and height.
            const string TalvavanSplashScreenPath =
                "M 65.9754 0.425992 C 66.4015 0.425992 66.6961 0.786246 66.6961 1.17941 L 66.6961 22.8657 C 66.6961 23.2586 66.4015 23.6191 65.9754 23.6191 L 64.0425 23.6191 C 63.6495 23.6191 63.2891 23.2586 63.2891 22.8657 L 63.2891 1.17941 C 63.2891 0.786246 63.6495 0.425992 64.0425 0.425992 L 65.9754 0.425992 Z M 91.3633 20.8671 C 88.5459 20.8671 86.5478 18.6069 86.5478 15.757 C 86.5478 12.8742 88.5459 10.6465 91.3633 10.6465 C 94.1805 10.6465 96.1786 12.8742 96.1786 15.757 C 96.1786 18.6069 94.1805 20.8671 91.3633 20.8671 Z M 91.3633 7.46903 C 86.7772 7.46903 83.1081 11.0725 83.1081 15.757 C 83.1081 20.4742 86.7772 24.0448 91.3633 24.0448 C 95.9494 24.0448 99.6183 20.4742 99.6183 15.757 C 99.6183 11.0725 95.9494 7.46903 91.3633 7.46903 Z M 82.2565 21.3913 C 82.6822 21.9154 82.3217 22.3083 82.0925 22.4723 C 80.7497 23.488 78.9805 24.0448 77.0478 24.0448 C 72.1667 24.0448 68.9238 20.4742 68.9238 15.7568 C 68.9238 11.0396 72.1667 7.43632 77.0478 7.43632 C 78.9805 7.43632 80.7497 7.99306 82.0925 9.00858 C 82.3217 9.17254 82.6495 9.53299 82.2565 10.0897 L 81.3393 11.3674 C 80.9789 11.8585 80.5528 11.7276 80.1927 11.4982 C 79.3408 10.9742 78.3255 10.5483 77.1462 10.5483 C 74.2961 10.5483 72.3961 12.8413 72.3961 15.7568 C 72.3961 18.6725 74.2961 20.9328 77.1462 20.9328 C 78.3255 20.9328 79.2754 20.4742 80.1271 19.9829 C 80.4875 19.7862 80.8805 19.6224 81.2737 20.1464 L 82.2565 21.3913 Z M 51.7255 20.9 C 48.9084 20.9 46.91 18.6067 46.91 15.757 C 46.91 12.8742 48.9084 10.6465 51.7255 10.6465 C 54.51 10.6465 56.5411 12.8742 56.5411 15.757 C 56.5411 18.6067 54.51 20.9 51.7255 20.9 Z M 59.1945 7.89491 L 57.2618 7.89491 C 56.8686 7.89491 56.5083 8.22226 56.5083 8.64833 L 56.5083 9.95867 C 55.5255 8.48456 53.6255 7.43632 51.3653 7.43632 C 47.1067 7.43632 43.4376 10.8104 43.4376 15.7241 C 43.4376 20.7034 47.1067 24.0448 51.3324 24.0448 C 53.6255 24.0448 55.4928 22.9965 56.5083 21.5226 L 56.5083 22.8982 C 56.5083 23.2913 56.8686 23.6189 57.2618 23.6189 L 59.1945 23.6189 C 59.5876 23.6189 59.9152 23.2913 59.9152 22.8982 L 59.9152 8.64833 C 59.9152 8.22226 59.5876 7.89491 59.1945 7.89491 Z M 149.865 22.8328 C 150.029 23.2259 149.832 23.6189 149.341 23.6189 L 147.179 23.6189 C 146.786 23.6189 146.458 23.4224 146.327 23.0292 L 142.33 12.2845 L 138.268 23.0292 C 138.105 23.4551 137.81 23.6189 137.417 23.6189 L 135.484 23.6189 C 135.091 23.6189 134.796 23.4551 134.632 23.0292 L 130.537 12.2189 L 126.508 23.0292 C 126.344 23.4224 126.05 23.6189 125.656 23.6189 L 123.625 23.6189 C 123.232 23.6189 122.938 23.4224 122.774 23.0292 L 118.777 12.2189 L 114.65 23.0292 C 114.486 23.4551 114.191 23.6189 113.798 23.6189 L 111.865 23.6189 C 111.472 23.6189 111.177 23.4551 111.013 23.0292 L 106.984 12.2189 L 102.955 23.0292 C 102.824 23.4224 102.496 23.6189 102.103 23.6189 L 100.007 23.6189 C 99.5152 23.6189 99.3187 23.2259 99.4827 22.8328 L 104.953 8.51727 C 105.117 8.0914 105.412 7.89491 105.805 7.89491 L 108.163 7.89491 C 108.556 7.89491 108.851 8.0914 109.015 8.51727 L 112.881 18.9673 L 116.779 8.51727 C 116.943 8.0914 117.237 7.89491 117.631 7.89491 L 119.956 7.89491 C 120.35 7.89491 120.644 8.0914 120.808 8.51727 L 124.674 18.9673 L 128.539 8.51727 C 128.703 8.0914 128.998 7.89491 129.391 7.89491 L 131.717 7.89491 C 132.11 7.89491 132.405 8.0914 132.568 8.51727 L 136.499 18.9673 L 140.332 8.51727 C 140.496 8.0914 140.791 7.89491 141.184 7.89491 L 143.543 7.89491 C 143.936 7.89491 144.23 8.0914 144.394 8.51727 L 149.865 22.8328 Z M 17.1616 18.9882 L 15.6586 15.069 C 15.5275 14.7415 15.2656 14.4466 14.6758 14.4466 L 12.7102 14.4466 C 12.2188 14.4466 11.8259 14.7742 12.0553 15.3967 L 14.0412 20.5513 C 13.3825 20.7141 12.686 20.8017 11.9567 20.8017 C 7.10851 20.8017 3.66897 17.0015 3.66897 12.0224 C 3.66897 7.04297 7.10851 3.24336 11.9567 3.24336 C 16.805 3.24336 20.2447 7.04297 20.2447 12.0224 C 20.2447 14.9137 19.0834 17.4054 17.1616 18.9882 Z M 11.9567 -7.65278e-005 C 5.33957 -7.65278e-005 3.82639e-005 5.14316 3.82639e-005 12.0224 C 3.82639e-005 18.9017 5.33957 24.0448 11.9567 24.0448 C 13.0886 24.0448 14.1816 23.8909 15.2184 23.607 L 16.5103 26.9603 C 16.6414 27.3205 16.9033 27.5499 17.3948 27.5499 L 19.4586 27.5499 C 19.9499 27.5499 20.3101 27.2224 20.0809 26.6 L 18.3981 22.2121 C 21.7171 20.1267 23.9134 16.4327 23.9134 12.0224 C 23.9134 5.14316 18.5741 -7.65278e-005 11.9567 -7.65278e-005 Z M 40.4566 7.89491 C 40.8498 7.89491 41.2101 8.22245 41.2101 8.64833 L 41.2101 22.8982 C 41.2101 23.2913 40.8498 23.6189 40.4566 23.6189 L 38.5239 23.6189 C 38.1635 23.6189 37.8032 23.3241 37.8032 22.9309 L 37.8032 21.6206 C 36.8204 23.062 35.1496 24.0448 32.6931 24.0448 C 28.5983 24.0448 26.0757 21.3257 26.0757 17.2967 L 26.0757 8.61561 C 26.0757 8.22245 26.4362 7.89491 26.8291 7.89491 L 28.7619 7.89491 C 29.155 7.89491 29.4826 8.22245 29.4826 8.61561 L 29.4826 16.7396 C 29.4826 19.3605 30.8583 21.0965 33.5774 21.0965 C 36.2308 21.0965 37.8032 19.2949 37.8032 16.7723 L 37.8032 8.61561 C 37.8032 8.22245 38.1635 7.89491 38.5239 7.89491 L 40.4566 7.89491 Z";
            // The geometry is filled with the given brush and has no pen, so no outline is drawn.
            var drawing = new GeometryDrawing(brush, null, Geometry.Parse(TalvavanSplashScreenPath));

            var iSource = new DrawingImage(drawing);
            // Freezing makes the image read-only. WPF can then skip change tracking for it, and it
            // may be used from other threads.
            iSource.Freeze();
            return iSource;
        }

        /// <summary>
        /// Gets the base splash screen image source based on internal or external brand.
        /// </summary>
        /// <param name="isInternal">if set to <c>true</c> [is internal].</param>
        /// <returns></returns>
        private static BitmapImage GetBaseSplashScreenImageSource(bool isInternal)
        {
            // These are full manifest resource names, qualified by namespace and folder. Moving or
            // renaming the PNG files changes the names they must match.
            string resourcePath = isInternal ? QSplashScreenConstant.InternalImageResourceLocation : QSplashScreenConstant.ExternalImageResourceLocation;
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            Stream sourceStream = currentAssembly.GetManifestResourceStream(resourcePath);

            // Decoded through System.Drawing, then converted by ImageUtility.BitmapToImageSource
            // into the WPF BitmapImage that the drawing code needs.
            var bitMap = new System.Drawing.Bitmap(sourceStream);
            return ImageUtility.BitmapToImageSource(bitMap);
        }

        /// <summary>
        /// Gets the cropped image.
        /// </summary>
        /// <param name="bmpSource">The BMP source.</param>
        /// <returns></returns>
        private static Image GetCroppedImage(BitmapSource bmpSource)
        {
            // The margin constant of 32 is in device-independent units, so it is scaled to pixels
            // of the rendered bitmap. At 144 DPI the factor is 1.5, so 48 pixels are cut from the
            // left and the top.
            var rectX = Math.Round(QSplashScreenConstant.ImageMarginPixel * GetWidthScalingFactor(bmpSource));
            var rectY = Math.Round(QSplashScreenConstant.ImageMarginPixel * GetHeightScalingFactor(bmpSource));
            // The margin is removed from both sides, so the width loses twice rectX. A 900-pixel
            // bitmap with a 48-pixel margin keeps 804 pixels.
            var rectWidth = Math.Round(bmpSource.PixelWidth - rectX - rectX);
            var rectHeight = Math.Round(bmpSource.PixelHeight - rectY - rectY);
            // Int32Rect takes integers, hence the rounding above and the casts here.
            var croppedBitmap = new CroppedBitmap(bmpSource, new Int32Rect((int)rectX, (int)rectY, (int)rectWidth, (int)rectHeight));
            // The Image reports the cropped bitmap's size in device-independent units, which Show
            // uses to centre it.
            var image = new Image { Source = croppedBitmap };
            return image;
        }

        /// <summary>
        /// Shows the specified image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="seconds">The seconds.</param>
        private static void Show(Image image, int seconds)
        {
            // Screen size in device-independent units, the same units as image.Source.Width and
            // Height below.
            double screenHeight = SystemParameters.FullPrimaryScreenHeight;
            double screenWidth = SystemParameters.FullPrimaryScreenWidth;
            // Halving the leftover space on each axis gives the top-left corner that centres the
            // image; the zero-size rectangle serves only as an anchor point. Example: a
            // 1920-unit-wide screen and a 600-unit-wide image give an X of 660.
            var popup = new PopupEx { PlacementRectangle = new Rect((screenWidth - image.Source.Width) / 2, (screenHeight - image.Source.Height) / 2, 0, 0), Child = image };

            // PopupEx.Show stores the seconds before opening, because its Opened handler reads
            // them to start the timer that closes the popup.
            popup.Show(seconds);
        }

        /// <summary>
        /// Defaults the values.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <exception cref="System.Exception">Product name should not be null or empty.</exception>
        private static void DefaultValues(QSplashParams parameters)
        {
            // A company name or version that is null, empty or whitespace is replaced by its
            // default constant.
            parameters.CompanyName = string.IsNullOrWhiteSpace(parameters.CompanyName) ? QSplashScreenConstant.DefaultCompanyName : parameters.CompanyName;
            parameters.VersionInfo = string.IsNullOrWhiteSpace(parameters.VersionInfo) ? QSplashScreenConstant.DefaultVersion : parameters.VersionInfo;
            parameters.CopyrightFromYear = parameters.CopyrightFromYear == 0 ? parameters.CopyrightToYear : parameters.CopyrightFromYear;
            parameters.CopyrightToYear = parameters.CopyrightToYear == 0 ? parameters.CopyrightFromYear : parameters.CopyrightToYear;

            // This check runs after the assignments above, so the parameters have already been
            // changed when it throws.
            if (string.IsNullOrWhiteSpace(parameters.ProductName))
            {
                throw new Exception("Product name should not be null or empty.");
            }
        }

        /// <summary>
        /// Gets the product name formatted text.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="baseColor">Color of the base.</param>
        /// <param name="isRegAvailable">if set to <c>true</c> [is reg available].</param>
        /// <returns></returns>
        private static QSplashText GetProductNameFormattedText(QSplashParams parameters, Brush baseColor, ref bool isRegAvailable)
        {
            // Only a name that begins with the registered prefix is changed. Replace then swaps
            // every occurrence of that prefix, not just the leading one. The result is written
            // back to parameters.ProductName, so the caller sees it, and the symbol is drawn
            // separately at its own location and size.
            if (parameters.ProductName.StartsWith(QSplashScreenConstant.TalvavanRegistered))
            {
                parameters.ProductName = parameters.ProductName.Replace(QSplashScreenConstant.TalvavanRegistered, QSplashScreenConstant.TalvavanRegisteredReplace);
                isRegAvailable = true;
            }

            var productNameText = new QSplashText(parameters.ProductName, QSplashScreenConstant.ProductNameLocation, QSplashScreenConstant.ProductNameFontSize, baseColor);
            // A name wider than 420 units wraps onto further lines instead of running past the
            // edge of the image.
            productNameText.Text.MaxTextWidth = 420;
            return productNameText;
        }

        /// <summary>
        /// Gets the copyright text.
        /// </summary>
        /// <param name="fromYear">From year.</param>
        /// <param name="toYear">To year.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        private static string GetCopyrightText(ushort fromYear, ushort toYear, string companyName)
        {
            // The range is checked first. Equal years use the format that prints one year;
            // otherwise both years appear, joined by a hyphen. The company name fills the last
            // placeholder, which each format uses twice.
            if (IsValidYearRange(fromYear, toYear))
            {
                if (fromYear == toYear)
                {
                    return string.Format(QSplashScreenConstant.CopyrightStringFormatSameYear, fromYear, companyName);
                }

                return string.Format(QSplashScreenConstant.CopyrightStringFormat, fromYear, toYear, companyName);
            }

            // Every range failure ends here, including a to-year after the current year or a
            // from-year before the founded-year constant.
            throw new Exception(string.Format("Copyright FromYear should not be less then {0}, and ToYear should be greater or equals FromYear and less equals CurrentYear {1}", QSplashScreenConstant.TalvavanFoundedYear, DateTime.Now.Year));
        }

        /// <summary>
        /// Determines whether [is valid year range] [the specified from year].
        /// </summary>
        /// <param name="fromYear">From year.</param>
        /// <param name="toYear">To year.</param>
        /// <returns></returns>
        private static bool IsValidYearRange(ushort fromYear, ushort toYear)
        {
            // The chain requires founded-year constant ≤ fromYear ≤ toYear ≤ current year, with
            // the current year read from the local clock.
            return QSplashScreenConstant.TalvavanFoundedYear <= fromYear && fromYear <= toYear && toYear <= DateTime.Now.Year;
        }

        /// <summary>
        /// Gets the license information.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <returns></returns>
        private static string GetLicenseInfo(string userName, string companyName)
        {
            string licenseString = string.Empty;

            // With no user name the result stays empty, so the company line only ever appears
            // together with a user name. After DefaultValues the company name is never blank, so
            // with a user name the second line is always present.
            if (!string.IsNullOrWhiteSpace(userName))
            {
                licenseString += "Licensed To: " + userName + "\n";
                licenseString += string.IsNullOrWhiteSpace(companyName) ? string.Empty : "Company: " + companyName;
            }

            return licenseString;
        }
    }
}
