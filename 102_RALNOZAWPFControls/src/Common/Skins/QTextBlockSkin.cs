/*
 * Holds one shared text-block foreground brush and raises StaticPropertyChanged with its name
 * whenever a different brush instance is assigned, so static-property bindings refresh. The static
 * constructor applies the black value, and ApplyBlackTheme and ApplyWhiteTheme switch between the
 * two foregrounds.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QTextBlockSkin
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;

        public static Brush TextBlockForeground
        {
            get => _foreground;
            set
            {
                // This is a reference comparison, so reapplying the same theme notifies again only
                // if GetColor returns a new brush instance.
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged(nameof(TextBlockForeground));
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
        static QTextBlockSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            TextBlockForeground = ColorBrush.GetColor("#FFFFFF");
        }

        public static void ApplyWhiteTheme()
        {
            TextBlockForeground = ColorBrush.GetColor("#333333");
        }
    }
}
