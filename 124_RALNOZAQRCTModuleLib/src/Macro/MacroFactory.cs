/*
 * Loads the MacroEngine assembly by name and finds its first type implementing IMacroEngine. It
 * keeps that type in a static field and builds engine instances bound to a WPF element.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Linq;

namespace RALNOZA.QRCT.ModuleLib.Macro
{
    public sealed class MacroFactory
    {
        /// <summary>
        /// This cache is shared by all callers. It is filled by LoadMacroAssembly and overwritten
        /// on each reload.
        /// </summary>
        static Type macroEngineType = null;

        private static readonly string MACROS_DLL = "MacroEngine";

        public static IMacroEngine GetMacroEngine(FrameworkElement baseElement)
        {
            if (macroEngineType == null)
            {
                LoadMacroAssembly();
            }

            // The baseElement is passed as the constructor argument, so the engine type must have
            // a public constructor that takes a FrameworkElement.
            return (IMacroEngine)Activator.CreateInstance(macroEngineType, baseElement);
        }

        /// <summary>
        /// Reloads on every read. Any exception, not only the wrapped FileLoadException, yields
        /// false.
        /// </summary>
        public static bool IsMacroAvailable
        {
            get
            {
                try
                {
                    LoadMacroAssembly();

                    return macroEngineType != null;
                }
                catch
                {
                    return false;
                }
            }
        }

        private static void LoadMacroAssembly()
        {
            try
            {
                // Load the dynamic library 
                Assembly macrosAssembly = Assembly.Load(MACROS_DLL);

                //Find the public class implementing IMacroEngine
                macroEngineType = macrosAssembly.GetTypes().FirstOrDefault(_type => _type.GetInterfaces().Contains(typeof(IMacroEngine)));
            }
            catch (FileLoadException ex)
            {
                // Only FileLoadException is wrapped. Other load failures propagate unchanged.
                throw new Exception("Could not load Macro Engine", ex);
            }
        }
    }
}
