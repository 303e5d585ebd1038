/*
 * Holds shared brushes for dock panes and lets WPF bindings to static properties follow theme
 * switches. Each property setter stores a brush only when it is a different reference from the
 * stored one, then calls OnStaticPropertyChanged. That method raises StaticPropertyChanged with
 * the property's name and a null sender; WPF looks for an event with this exact name and signature
 * to refresh static bindings. ApplyBlackTheme and ApplyWhiteTheme assign all five properties in
 * turn, and the static constructor applies the black set before any member is first used.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QDockPaneSkin
    {
        /// <summary>
        /// Raised once for each property that actually changes. A theme call that changes all five
        /// fires five separate events, so a handler can see a mix of old and new brushes between
        /// them.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;

        private static Brush _borderBrush;
        /// <summary>
        /// These header fields are named differently from the properties they back (this one backs
        /// DockPaneHeaderBackground), so match them by the getters and setters, not by name.
        /// </summary>
        private static Brush _itemHeaderBackground;
        private static Brush _selectedItemHeaderBackground;
        private static Brush _selectedItemHeaderForeground;

        public static Brush DockPaneBorderBrush
        {
            get => _borderBrush;
            set
            {
                // Brush does not overload ==, so this compares references. A new instance of the
                // same colour counts as a change, while assigning the same instance again is
                // ignored and raises no event.
                if (value != _borderBrush)
                {
                    _borderBrush = value;
                    OnStaticPropertyChanged(nameof(DockPaneBorderBrush));
                }
            }
        }

        public static Brush DockPaneHeaderBackground
        {
            get => _itemHeaderBackground;
            set
            {
                if (value != _itemHeaderBackground)
                {
                    _itemHeaderBackground = value;
                    OnStaticPropertyChanged(nameof(DockPaneHeaderBackground));
                }
            }
        }

        public static Brush DockPaneSelectedHeaderBackground
        {
            get => _selectedItemHeaderBackground;
            set
            {
                if (value != _selectedItemHeaderBackground)
                {
                    _selectedItemHeaderBackground = value;
                    OnStaticPropertyChanged(nameof(DockPaneSelectedHeaderBackground));
                }
            }
        }

        public static Brush DockPaneSelectedHeaderForeground
        {
            get => _selectedItemHeaderForeground;
            set
            {
                if (value != _selectedItemHeaderForeground)
                {
                    _selectedItemHeaderForeground = value;
                    OnStaticPropertyChanged(nameof(DockPaneSelectedHeaderForeground));
                }
            }
        }

        public static Brush DockPaneForeground
        {
            get => _foreground;
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged(nameof(DockPaneForeground));
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            // The sender is null because there is no instance. The ?. skips the call when nothing
            // is subscribed, which is the case while the static constructor runs, since any
            // outside subscription first triggers it.
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
        static QDockPaneSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            DockPaneSelectedHeaderForeground = ColorBrush.GetColor("#ffffff");
            DockPaneSelectedHeaderBackground = ColorBrush.GetColor("#414445");
            DockPaneHeaderBackground = ColorBrush.GetColor("#66696b");
            DockPaneForeground = ColorBrush.GetColor("#BBBBBB");
            DockPaneBorderBrush = ColorBrush.GetColor("#414445");
        }

        public static void ApplyWhiteTheme()
        {
            DockPaneSelectedHeaderForeground = ColorBrush.GetColor("#000000");
            DockPaneSelectedHeaderBackground = ColorBrush.GetColor("#edeef0");
            DockPaneHeaderBackground = ColorBrush.GetColor("#b4bac2");
            DockPaneForeground = ColorBrush.GetColor("#000000");
            DockPaneBorderBrush = ColorBrush.GetColor("#9B9B9B");
        }
    }
}
