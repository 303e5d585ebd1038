/*
 * Holds the brushes for a custom data grid skin as static properties and announces each change
 * through a static event, so that bindings to these properties refresh when the theme is swapped.
 * Every setter stores the new brush only when it is a different reference from the stored one,
 * then calls OnStaticPropertyChanged with the property's own name. The static constructor fills
 * all seven brushes with the dark set before any member is first used. ApplyBlackTheme or
 * ApplyWhiteTheme can be called later to replace them, raising one event per brush that changed.
 */
using System;
using System.ComponentModel;
using RALNOZA.WPF.Controls.Common.Helpers;
using System.Windows;
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    class QDataGridCustomSkin
    {
        /// <summary>
        /// WPF binding looks for a static event with exactly this name and this
        /// EventHandler&lt;PropertyChangedEventArgs&gt; signature to track changes of static
        /// properties, so renaming it or changing its type stops bound values from updating.
        /// Subscribers stay referenced by the static delegate until they detach.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        /// <summary>
        /// These backing fields stay null until the static constructor runs ApplyBlackTheme. Within
        /// this class each is written only through its property, so no change bypasses the event.
        /// </summary>
        private static Brush _headerbackground;
        private static Brush _headerForeground;
        private static Brush _border;
        private static Brush _background;
        private static Brush _selectedRowbackground;
        private static Brush _selectedRowForeground;
        private static Brush _selectedRowInactivebackground;

        public static Brush DataGridCustomBackground
        {
            get { return _background; }
            set
            {
                // Brush does not overload the equality operator, so this is a reference test. A
                // new Brush of the same colour is still stored and announced, while reassigning
                // the same instance does nothing.
                if (value != _background)
                {
                    _background = value;
                    // The string must match the property name exactly, since a binding refreshes
                    // only the property named in the event. Renaming the property without changing
                    // this text leaves the UI showing the old brush.
                    OnStaticPropertyChanged("DataGridCustomBackground");
                }
            }
        }
        public static Brush DataGridCustomHeaderBackground
        {
            get { return _headerbackground; }
            set
            {
                if (value != _headerbackground)
                {
                    _headerbackground = value;
                    OnStaticPropertyChanged("DataGridCustomHeaderBackground");
                }
            }
        }
        public static Brush DataGridCustomHeaderForeground
        {
            get { return _headerForeground; }
            set
            {
                if (value != _headerForeground)
                {
                    _headerForeground = value;
                    OnStaticPropertyChanged("DataGridCustomHeaderForeground");
                }
            }
        }
        public static Brush DataGridCustomInactiveSelectedRowBackground
        {
            get { return _selectedRowInactivebackground; }
            set
            {
                if (value != _selectedRowInactivebackground)
                {
                    _selectedRowInactivebackground = value;
                    OnStaticPropertyChanged("DataGridCustomInactiveSelectedRowBackground");
                }
            }
        }
        public static Brush DataGridCustomSelectedRowBackground
        {
            get { return _selectedRowbackground; }
            set
            {
                if (value != _selectedRowbackground)
                {
                    _selectedRowbackground = value;
                    OnStaticPropertyChanged("DataGridCustomSelectedRowBackground");
                }
            }
        }
        public static Brush DataGridCustomSelectedRowForeground
        {
            get { return _selectedRowForeground; }
            set
            {
                if (value != _selectedRowForeground)
                {
                    _selectedRowForeground = value;
                    OnStaticPropertyChanged("DataGridCustomSelectedRowForeground");
                }
            }
        }
        public static Brush DataGridCustomBorder
        {
            get { return _border; }
            set
            {
                if (value != _border)
                {
                    _border = value;
                    OnStaticPropertyChanged("DataGridCustomBorder");
                }
            }
        }

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed on another thread between the
        /// null test and the call cannot make the invocation throw. The sender is null because a
        /// static property has no instance.
        /// </summary>
        private static void OnStaticPropertyChanged(string propertyName)
        {
            var handler = StaticPropertyChanged;
            if (handler != null)
            {
                handler(null, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs once, before the first access to any static member, so the first read already
        /// returns the dark brushes. Events raised here reach no one, because subscribing to the
        /// event triggers this constructor first.
        /// </summary>
        static QDataGridCustomSkin()
        {
            ApplyBlackTheme();
        }

        /// <summary>
        /// Assigns the seven brushes one at a time, so listeners get seven separate notifications
        /// and can observe a mix of old and new colours between them.
        /// </summary>
        public static void ApplyBlackTheme()
        {
            DataGridCustomBackground = ColorBrush.GetColor("#5b5e60");
            DataGridCustomHeaderBackground = ColorBrush.GetColor("#414445");
            DataGridCustomHeaderForeground = ColorBrush.GetColor("#FFFFFF");
            DataGridCustomInactiveSelectedRowBackground = ColorBrush.GetColor("#99dddddd");
            DataGridCustomSelectedRowBackground = ColorBrush.GetColor("#dddddd");
            DataGridCustomSelectedRowForeground = ColorBrush.GetColor("#515151");
            DataGridCustomBorder = ColorBrush.GetColor("#AAAAAA");
        }
        /// <summary>
        /// Sets the same seven properties as ApplyBlackTheme, so switching between the two replaces
        /// every brush and keeps none from the previous theme.
        /// </summary>
        public static void ApplyWhiteTheme()
        {
            DataGridCustomBackground = ColorBrush.GetColor("#FFFFFF");
            DataGridCustomHeaderBackground = ColorBrush.GetColor("#EDEEF0");
            DataGridCustomHeaderForeground = ColorBrush.GetColor("#7694C9");
            DataGridCustomInactiveSelectedRowBackground = ColorBrush.GetColor("#997BA0FF");
            DataGridCustomSelectedRowBackground = ColorBrush.GetColor("#7BA0FF");
            DataGridCustomSelectedRowForeground = ColorBrush.GetColor("#FFFFFF");
            DataGridCustomBorder = ColorBrush.GetColor("#FFFFFF");
        }
    }
}
