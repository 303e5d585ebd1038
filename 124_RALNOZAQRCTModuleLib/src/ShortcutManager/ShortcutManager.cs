using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace RALNOZA.QRCT.ModuleLib.ShortcutManager
{
    /// <summary>
    /// Class "ShortcutConfiguration" defines shortcut configuration
    /// </summary>
    public class ShortcutConfiguration
    {
        /// <summary>
        /// ShortcutConfiguration constructor
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="modifiers">modifiers</param>
        private ShortcutConfiguration(Key key, ModifierKeys modifiers)
        {
            this.Key = key;
            this.Modifiers = modifiers;
            this.Gesture = new KeyGesture(key, modifiers);
        }

        /// <summary>
        /// ShortcutConfiguration constructor
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="modifiers">modifiers</param>
        /// <param name="id">shortcut identifier</param>
        public ShortcutConfiguration(Key key, ModifierKeys modifiers, ShortcutIds id): this(key, modifiers)
        {
            this.ShortcutIdentifier = id;
        }

        /// <summary>
        /// ShortcutConfiguration constructor
        /// </summary>
        /// <param name="action">keyboard action/param</param>
        public ShortcutConfiguration(Key key, ModifierKeys modifiers, Action action) : this(key, modifiers)
        {
            this.ShortcutAction = action;
        }

        /// <summary>
        /// Key
        /// </summary>
        public Key Key { get; private set; }

        /// <summary>
        /// Modifiers
        /// </summary>
        public ModifierKeys Modifiers { get; private set; }

        /// <summary>
        /// Shortcut identifier
        /// </summary>
        public ShortcutIds ShortcutIdentifier { get; private set; }

        /// <summary>
        /// KeyGesture
        /// </summary>
        public KeyGesture Gesture { get; private set; }

        /// <summary>
        /// ShortcutAction
        /// </summary>
        public Action ShortcutAction { get; private set; }

        /// <summary>
        /// Get hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses only Key and Modifiers, matching Equals. Configurations with the same
            // keys but different ids or actions are therefore duplicates in a HashSet.
            return (this.Modifiers.ToString() + this.Key.ToString()).GetHashCode();
        }

        /// <summary>
        /// Shortcut configuration equality check
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;            
            else if (Object.ReferenceEquals(this, obj)) return true;

            ShortcutConfiguration c = obj as ShortcutConfiguration;
            if (c == null) return false;            

            // The identifier and action are ignored, so only one configuration per key combination
            // can be registered.
            return c.Modifiers == this.Modifiers && c.Key == this.Key;
        }
    }

    /// <summary>
    /// Class "ShortcutEventArgs" defines args for Shortcut event that derives from "System.EventArgs"
    /// </summary>
    public class ShortcutEventArgs : EventArgs
    {
        public ShortcutIds PressedShortcutIdentifier { get;private set; }


        /// <summary>
        /// ShortcutEventArgs constructor
        /// </summary>
        /// <param name="id">pressed shortcut identifier</param>
        public ShortcutEventArgs(ShortcutIds id)
        {
            this.PressedShortcutIdentifier = id;
        }
    }

    /// <summary>
    /// Class ShortcutManager manages the key strokes pressed on main window
    /// </summary>
    public class ShortcutManager
    {
        /// <summary>
        /// Ctrl+Shift+D is registered by default, so registering that combination again returns
        /// false.
        /// </summary>
        HashSet<ShortcutConfiguration> shortcutConfigurations = new HashSet<ShortcutConfiguration>()
        {
            new ShortcutConfiguration(Key.D, ModifierKeys.Control | ModifierKeys.Shift,ShortcutIds.F3MessgaesLogWindow),
        };

        /// <summary>
        /// Gets the defined keyboard shortcuts 
        /// </summary>
        public IEnumerable<ShortcutConfiguration> ShortcutConfigurations
        {
            get
            {
                return shortcutConfigurations;
            }
        }

        private static ShortcutManager _shortcutManager;        
        /// <summary>
        /// Lazy singleton without locking; it is meant to be used from a single thread such as the
        /// UI thread.
        /// </summary>
        public static ShortcutManager Instance
        {
            get
            {
                if (_shortcutManager == null)
                {
                    _shortcutManager = new ShortcutManager();
                }
                return _shortcutManager;
            }
        }
        
        /// <summary>
        /// ShortcutPressed event
        /// </summary>
        public event EventHandler<ShortcutEventArgs> ShortcutPressed;

        /// <summary>
        /// Register shortcut
        /// </summary>       
        /// <returns>true: added; false: already existing
        /// </returns>
        public bool RegisterShortcut(ShortcutConfiguration shortcutConfiguration) 
        {
            return this.shortcutConfigurations.Add(shortcutConfiguration);
        }

        /// <summary>
        /// Runs the action or raises the ShortcutPressed event for the configured shortcut if it exists.
        /// </summary>        
        public void InvokeAction(Key key, ModifierKeys modifiers)
        {
            // Equals allows at most one entry per key and modifier pair, so SingleOrDefault finds
            // zero or one match.
            var d = this.shortcutConfigurations.SingleOrDefault(c => c.Key == key && c.Modifiers == modifiers);
            if (d != null)
            {
                if (d.ShortcutAction != null)
                {
                    d.ShortcutAction();
                }
                else if (ShortcutPressed != null)
                {
                    // Shortcuts built with an identifier raise the event with that identifier.
                    ShortcutPressed(this, new ShortcutEventArgs(d.ShortcutIdentifier));
                }
            }
        }
    }
}
