/*
 * Keeps the shared tab control brushes as static properties and raises StaticPropertyChanged for
 * each one whose brush reference changes, which WPF uses to refresh bindings to static properties.
 * The static constructor applies ApplyBlackTheme. Either Apply method then overwrites all five
 * brushes in the order written, with each assignment notifying separately, so listeners receive up
 * to five events per theme switch.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QTabControlSkin
    {
        /// <summary>
        /// The sender passed with this event is always null. Handlers should use the PropertyName
        /// in the arguments to tell which brush changed.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;
        private static Brush _background;
        private static Brush _itemHeaderBackground;
        private static Brush _selectedItemHeaderBackground;
        /// <summary>
        /// The header fields are named differently from the properties they back:
        /// _itemHeaderBackground backs TabControlHeaderBackground, and the selected-item fields
        /// back the selected header properties.
        /// </summary>
        private static Brush _selectedItemHeaderForeground;

        public static Brush TabControlBackground
        {
            get => _background;
            set
            {
                // This is a reference comparison, because Brush defines no == operator. Assigning
                // a new brush with the same colour still stores it and raises the event.
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged(nameof(TabControlBackground));
                }
            }
        }

        public static Brush TabControlHeaderBackground
        {
            get => _itemHeaderBackground;
            set
            {
                if (value != _itemHeaderBackground)
                {
                    _itemHeaderBackground = value;
                    OnStaticPropertyChanged(nameof(TabControlHeaderBackground));
                }
            }
        }

        public static Brush TabControlSelectedHeaderBackground
        {
            get => _selectedItemHeaderBackground;
            set
            {
                if (value != _selectedItemHeaderBackground)
                {
                    _selectedItemHeaderBackground = value;
                    OnStaticPropertyChanged(nameof(TabControlSelectedHeaderBackground));
                }
            }
        }

        public static Brush TabControlSelectedHeaderForeground
        {
            get => _selectedItemHeaderForeground;
            set
            {
                if (value != _selectedItemHeaderForeground)
                {
                    _selectedItemHeaderForeground = value;
                    OnStaticPropertyChanged(nameof(TabControlSelectedHeaderForeground));
                }
            }
        }

        public static Brush TabControlForeground
        {
            get => _foreground;
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged(nameof(TabControlForeground));
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
        static QTabControlSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            // ColorBrush is reached through its namespace because this file has no using directive
            // for the helpers. Common.Helpers resolves from the enclosing RALNOZA.WPF.Controls
            // namespace.
            TabControlSelectedHeaderForeground = Common.Helpers.ColorBrush.GetColor("#515151");
            TabControlSelectedHeaderBackground = Common.Helpers.ColorBrush.GetColor("#FFFFFF");
            TabControlHeaderBackground = Common.Helpers.ColorBrush.GetColor("#BBBBBB");
            TabControlForeground = Common.Helpers.ColorBrush.GetColor("#FFFFFF");
            // Selected header background and control background get the same hex string; whether
            // they share one brush instance depends on GetColor.
            TabControlBackground = Common.Helpers.ColorBrush.GetColor("#FFFFFF");
        }

        public static void ApplyWhiteTheme()
        {
            TabControlSelectedHeaderForeground = Common.Helpers.ColorBrush.GetColor("#000000");
            TabControlSelectedHeaderBackground = Common.Helpers.ColorBrush.GetColor("#edeef0");
            TabControlHeaderBackground = Common.Helpers.ColorBrush.GetColor("#b4bac2");
            TabControlForeground = Common.Helpers.ColorBrush.GetColor("#000000");
            TabControlBackground = Common.Helpers.ColorBrush.GetColor("#FFFFFF");
        }
    }
}
