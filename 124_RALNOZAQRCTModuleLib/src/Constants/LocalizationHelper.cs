/*
 * Keeps a static registry of localization resources keyed by type name and publishes each one to
 * WPF as an ObjectDataProvider in the application resources. Registering a resource also reapplies
 * the culture named in the shared configuration, with English as the fallback. ChangeCulture sets
 * a Culture property by reflection on every registered resource that has one. It then refreshes
 * the providers so bindings fetch the resources again through GetResourceInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using RALNOZA.QRCT.ModuleLib.Interfaces.Localization;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    public class LocalizationHelper
    {
        /// <summary>
        /// Keyed by the registered object's runtime type name. The value is what its GetResource
        /// returned, not the registered object itself.
        /// </summary>
        public static Dictionary<string, object> resourceList = new Dictionary<string, object>();

        private static List<ObjectDataProvider> m_providerList;
        
        public static List<ObjectDataProvider> ResourceProviderList
        {
            get
            {
                // Rebuilt on every read. A key with no matching application resource yields a null
                // entry, which ChangeCulture skips.
                m_providerList = resourceList.Keys.Select(c => (ObjectDataProvider)Application.Current.TryFindResource(c)).ToList();
                return m_providerList;
            }
        }

        /// <summary>
        /// This is an instance method because the ObjectDataProvider created below instantiates
        /// LocalizationHelper and calls it by name, passing the key. An unknown key returns null,
        /// taken from the default KeyValuePair.
        /// </summary>
        public object GetResourceInstance(string keyName)
        {
            return resourceList.SingleOrDefault(c => c.Key.Equals(keyName)).Value; 
        }

        public object GetUIResourceInstance()
        {
            return resourceList.SingleOrDefault(c => c.Key.Equals("UILocalizationResource")).Value;
        }

        public static void AddLocalizationResourceDictionary(object resourceInstance)
        {
            if (resourceInstance is ILocalization)
            {
                     string key = resourceInstance.GetType().Name;
                // A second instance of an already registered type is ignored, but the culture is
                // still reapplied below.
                if (resourceList.ContainsKey(key) == false)
                {
                    resourceList.Add(key, ((ILocalization)resourceInstance).GetResource());

                    Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() {
                                                                                                        { key, new ObjectDataProvider{ MethodName = "GetResourceInstance",
                                                                                                                                       ObjectType = typeof(LocalizationHelper),
                                                                                                                                       MethodParameters = { key }}}});
                }

                //Apply current culture information
                try
                {
                    ChangeCulture(new System.Globalization.CultureInfo(ApplicationConstants.Languages[ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Language]));
                }
                catch (Exception)
                {
                    // Reached when the configured language lookup or the CultureInfo construction
                    // throws.
                    ChangeCulture(new System.Globalization.CultureInfo(ApplicationConstants.Languages["English"]));
                }
                
            }
        }

        public static void ChangeCulture(System.Globalization.CultureInfo culture)
        {
            foreach (var item in resourceList.Values)
            {
              var cultureProperty = item.GetType().GetProperty("Culture");
                if(cultureProperty != null)
                cultureProperty.SetValue(item, culture, null);
            }

            foreach (var dictionary in ResourceProviderList)
            {
                if (dictionary != null)
                    dictionary.Refresh();
            }
        }
    }
}
