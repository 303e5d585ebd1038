/*
 * Event data for TTD plug-in callbacks carrying a category, a string key and an arbitrary message
 * object, each set through a constructor overload or a read-write property.
 */
using System;

namespace RALNOZA.QTMInterface
{
    public class TTDPluginEventArgs : EventArgs
    {
        /// <summary>
        /// Overloads without a category leave this at its zero default, MENU_MESSAGE.
        /// </summary>
        private CallbackCategory mCategory;
        /// <summary>
        /// Starts empty rather than null, so Key returns a string unless a caller passes null.
        /// </summary>
        private String key = "";
        private Object message;

        public TTDPluginEventArgs()
        {
            
        }

        public TTDPluginEventArgs(String key)
        {
            this.key = key;
        }

        public TTDPluginEventArgs(String key, Object message)
        {
            this.key = key;
            this.message = message;
        }

        public TTDPluginEventArgs(CallbackCategory mCategory,String key)
        {
            this.mCategory = mCategory;
            this.key = key;
        }

        public TTDPluginEventArgs(CallbackCategory mCategory, String key, Object message)
        {
            this.mCategory = mCategory;
            this.key = key;
            this.message = message;
        }

        public CallbackCategory MessageCategory
        {
            get { return mCategory; }
            set { mCategory = value; }
        }

        public String Key 
        {
            get { return key; }
            set { key = value; }
        }

        public Object Message
        {
            get { return message; }
            set { message = value; }
        }

    }
}
