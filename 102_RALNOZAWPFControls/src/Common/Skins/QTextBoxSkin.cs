/*
 * Stores the shared text box brushes and disabled opacity, and raises StaticPropertyChanged for
 * each property whose value really changes, so WPF bindings to these static properties pick up
 * theme switches. Brush setters test reference inequality; the opacity setter uses _tolerance.
 * ApplyBlackTheme runs from the static constructor, and either theme method later reassigns all
 * five values, one notification each.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QTextBoxSkin
    {
        /// <summary>
        /// With 0.4 stored, a new opacity of 0.40001 differs by 0.00001, which is not greater than
        /// the tolerance, so the setter keeps 0.4 and raises nothing.
        /// </summary>
        private const double _tolerance = 0.00001;
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;
        public static Brush TextBoxForeground
        {
            get => _foreground;
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged(nameof(TextBoxForeground));
                }
            }
        }

        private static Brush _hover;
        public static Brush TextBoxHover
        {
            get => _hover;
            set
            {
                if (value != _hover)
                {
                    _hover = value;
                    OnStaticPropertyChanged(nameof(TextBoxHover));
                }
            }
        }

        private static Brush _borderBrush;
        public static Brush TextBoxBorderBrush
        {
            get => _borderBrush;
            set
            {
                if (value != _borderBrush)
                {
                    _borderBrush = value;
                    OnStaticPropertyChanged(nameof(TextBoxBorderBrush));
                }
            }
        }

        private static double _disableOpacity;
        public static double TextBoxDisableOpacity
        {
            get => _disableOpacity;
            set
            {
                if (Math.Abs(value - _disableOpacity) > _tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged(nameof(TextBoxDisableOpacity));
                }
            }
        }

        private static Brush _focused;
        public static Brush TextBoxFocused
        {
            get => _focused;
            set
            {
                // TextBoxFocused is declared after the opacity but assigned third in each theme.
                // The assignment order, not the declaration order, decides the order of events.
                if (value != _focused)
                {
                    _focused = value;
                    OnStaticPropertyChanged(nameof(TextBoxFocused));
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
        static QTextBoxSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            TextBoxForeground = ColorBrush.GetColor("#333333");
            TextBoxHover = ColorBrush.GetColor("#D8DBDD");
            TextBoxFocused = ColorBrush.GetColor("#AAAAAA");
            // Uses the GetColor overload that takes numeric arguments instead of a hex string; the
            // white theme uses a hex string for the same property.
            TextBoxBorderBrush = ColorBrush.GetColor(0, 0, 0, 0.3f);
            // This is the same opacity as the white theme's, so a theme switch raises no event for
            // it.
            TextBoxDisableOpacity = 0.4;
        }

        public static void ApplyWhiteTheme()
        {
            TextBoxForeground = ColorBrush.GetColor("#4A4A4A");
            TextBoxHover = ColorBrush.GetColor("#7BA0FF");
            TextBoxFocused = ColorBrush.GetColor("#495975");
            TextBoxBorderBrush = ColorBrush.GetColor("#919BAA");
            TextBoxDisableOpacity = 0.4;
        }
    }
}
