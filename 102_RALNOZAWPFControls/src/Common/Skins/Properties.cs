/*
 * Holds an application-wide default FontFamily that starts as Arial, and raises the static
 * StaticPropertyChanged event when it is replaced; WPF listens for that event shape on bindings to
 * static properties.
 */
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    public static class Properties
    {
        private static FontFamily _fontFamily;


        /// <summary>
        /// Change the default FontFamily
        /// </summary>
        public static FontFamily FontFamily 
        {
            get
            {
                return _fontFamily;
            }
            set
            {
                // Assigning the current value again raises nothing.
                if (value != _fontFamily)
                {
                    _fontFamily = value;
                    OnStaticPropertyChanged("FontFamily");
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            if (StaticPropertyChanged != null)
            {
                // Sender is null because the property is static, so only the changed name is
                // passed.
                StaticPropertyChanged(null, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        static Properties()
        {
            FontFamily = new FontFamily("Arial");
        }

        public static event System.EventHandler<System.ComponentModel.PropertyChangedEventArgs> StaticPropertyChanged;
    }
}
