/*
 * Keeps process-wide visibility flags for five UI panels as static properties and announces each
 * real change through a static StaticPropertyChanged event, the event shape WPF bindings use to
 * observe static properties. Each setter ignores assignments of the current value, so handlers
 * fire only on actual transitions. The event is raised with a null sender since there is no
 * instance, and all flags start false.
 */
using RALNOZA.QRCT.ModuleLib.UsageLogger;
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.UI
{
    /// <summary>
    /// Holds state of various UI panels
    /// </summary>
    public class UIPanelState
    {
        private static bool _isCommandPanelVisible = false;
        private static bool _isLogsPanelVisible = false;
        private static bool _isRFConfigPanelVisible = false;
        private static bool _isActivityPanelVisible = false;
        private static bool _isNavigationPanelVisible = false;

        /// <summary>
        /// Raised with a null sender and the changed property's name; listeners read that property
        /// again to get the new value.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        public static bool IsCommandPanelVisible
        {
            get => _isCommandPanelVisible;
            set
            {
                // Compares with the current value so that setting true twice raises the event only
                // once.
                if (value == IsCommandPanelVisible)
                    return;

                _isCommandPanelVisible = value;
                OnPropertyChanged(nameof(IsCommandPanelVisible));
            }
        }

        public static bool IsLogsPanelVisible
        {
            get => _isLogsPanelVisible;
            set
            {
                if (value == IsLogsPanelVisible)
                    return;

                _isLogsPanelVisible = value;
                OnPropertyChanged(nameof(IsLogsPanelVisible));
            }
        }

        public static bool IsRFConfigPanelVisible
        {
            get => _isRFConfigPanelVisible;
            set
            {
                if (value == IsRFConfigPanelVisible)
                    return;

                _isRFConfigPanelVisible = value;
                OnPropertyChanged(nameof(IsRFConfigPanelVisible));
            }
        }

        public static bool IsActivityPanelVisible
        {
            get => _isActivityPanelVisible;
            set
            {
                if (value == IsActivityPanelVisible)
                    return;

                _isActivityPanelVisible = value;
                OnPropertyChanged(nameof(IsActivityPanelVisible));
            }
        }

        public static bool IsNavigationPanelVisible
        {
            get => _isNavigationPanelVisible;
            set
            {
                // Compares with the field directly, which gives the same result as reading the
                // property as the other setters do.
                if (value == _isNavigationPanelVisible)
                    return;

                _isNavigationPanelVisible = value;
                OnPropertyChanged(nameof(IsNavigationPanelVisible));
            }
        }

        /// <summary>
        /// Invoked synchronously on whichever thread performs the set, so handlers run on that
        /// thread too.
        /// </summary>
        private static void OnPropertyChanged(string propertyName)
        {
            // Take a local copy because the event can be changed
            // by another thread.
            EventHandler<PropertyChangedEventArgs> changed = StaticPropertyChanged;
            if (changed != null)
                changed(null, new PropertyChangedEventArgs(propertyName));
        }
    }
}
