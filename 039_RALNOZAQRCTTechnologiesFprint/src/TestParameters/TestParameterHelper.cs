using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    class TestParameterHelper
    {

        /// <summary>
        /// Reflection Method to get list of available Test Parameters
        /// </summary>
        /// <returns></returns>
        public static List<ITestParameter> GetAvailableTestParameters()
        {
            // Every concrete class in this namespace that implements ITestParameter is found and
            // created through its parameterless constructor. A new parameter class therefore shows
            // up with no registration step, but it needs such a constructor. The order of the list
            // follows reflection order.
            List<ITestParameter> test_parameters = new List<ITestParameter>();
            // Wir "durchlaufen" alle Typen, dei in dem Assembly enthalten sind
            // und suchen jene, die das verlangte Interface implementieren
            foreach (Type type in Assembly.GetExecutingAssembly().GetTypes())
            {
                // Prüfen, ob der SubType das verlangte Interface implementiert und ... 
                if (type.Namespace == "RALNOZA.QRCT.Technologies.Fprint.TestParameters" && type.IsClass && !type.IsAbstract && !type.IsInterface && (typeof(ITestParameter).IsAssignableFrom(type)))
                {
                    // ... und eine Instanz hinzufügen
                    test_parameters.Add((ITestParameter)Activator.CreateInstance(type));
                }
            }
            return test_parameters;
        }
    }
}
