using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMDotNetKernelInterface.Environment;

namespace RALNOZA.QTMDotNetKernel
{
    public delegate void DotNetTestDoneEventHandler(string testName, int testResult, object parameters);

    /// <summary>
    /// Runs the tests of .NET test DLLs. A test is a public (instance or static) method that returns a value,
    /// of a [QTMTestClass] class, or a [QTMTest] method of a class without that attribute, named "ClassFullName.MethodName"; its
    /// parameters are the [QTMParameter] properties whose TestList names the method, the method's own
    /// arguments and the value it returns (other than its bool result, "ReturnValue"). Parameter arrays
    /// are object[12, n], one column a parameter: 0 name, 1 data type,
    /// 2 number of elements, 3 value, 4 IO type, 5 upper limit, 6 lower limit, 7 unit, 8 description,
    /// 9 constraints, 10 display hint, 11 not used.
    /// </summary>
    public class DotNetKernel
    {
        public const int iFailed = 0;
        public const int iPassed = 1;
        public const int iException = 2;
        public const string INPUT = "Input";
        public const string OUTPUT = "Output";
        private const int PARAM_ROWS = 12;
        private const string RETURN_VALUE = "ReturnValue";

        public event DotNetTestDoneEventHandler OnTestDone;

        private readonly Dictionary<string, MethodInfo> tests = new Dictionary<string, MethodInfo>();
        // One instance a test class, so the state a test leaves is seen by the next test of that class.
        private readonly Dictionary<Type, object> testObjects = new Dictionary<Type, object>();
        private readonly QSPREnvironment environment = new QSPREnvironment();
        private object[,] lastTestParamResults;

        public DotNetKernel()
        {
        }

        #region Load

        /// <summary>
        /// Loads the DLL file and returns its tests, comma separated, in listOfTests. With testPlanOnly only
        /// the tests marked CanAddToTestPlan are listed. hideTests reports the assembly's QTMAssembly setting.
        /// </summary>
        public bool LoadTestDLL(string dllFullName, ref string listOfTests, bool testPlanOnly, ref bool hideTests)
        {
            try
            {
                Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(dllFullName));
                QTMAssembly assemblyAttribute = (QTMAssembly)Attribute.GetCustomAttribute(assembly, typeof(QTMAssembly));
                if (assemblyAttribute != null)
                    hideTests = assemblyAttribute.HideTests;

                List<string> names = new List<string>();
                foreach (Type type in assembly.GetTypes())
                {
                    if (!type.IsClass || type.IsAbstract)
                        continue;
                    bool testClass = Attribute.IsDefined(type, typeof(QTMTestClass));
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                    {
                        // No part says how a step that returns nothing gives its result: such methods are no tests.
                        if (method.IsSpecialName || method.ReturnType == typeof(void))
                            continue;
                        QTMTest testAttribute = (QTMTest)Attribute.GetCustomAttribute(method, typeof(QTMTest));
                        if (testAttribute != null && !testAttribute.IsQTMTest)
                            continue;
                        if (!testClass && testAttribute == null)
                            continue;
                        if (testPlanOnly && (testAttribute == null || !testAttribute.CanAddToTestPlan))
                            continue;
                        string testName = type.FullName + "." + method.Name;
                        // A DLL loaded again lists its tests again; the first DLL that named a test keeps it.
                        if (!tests.ContainsKey(testName))
                            tests[testName] = method;
                        names.Add(testName);
                    }
                }

                // Each name ends with a comma, as the list's readers (QTMTestContainer.CreateTestList) take it.
                listOfTests = string.Concat(names.ConvertAll(name => name + ",").ToArray());
                return true;
            }
            catch (Exception e)
            {
                DebugMessage.Write("DotNetKernel", "LoadTestDLL failed for " + dllFullName + ": " + e.Message, System.Diagnostics.TraceLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Forgets the tests of the DLL file (the assembly itself stays loaded in the domain).
        /// </summary>
        public bool UnLoadTestDLL(string dllFullName, bool testPlanOnly)
        {
            string fullName = Path.GetFullPath(dllFullName);
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, MethodInfo> test in tests)
            {
                if (string.Equals(Path.GetFullPath(test.Value.DeclaringType.Assembly.Location), fullName, StringComparison.OrdinalIgnoreCase))
                    names.Add(test.Key);
            }
            foreach (string name in names)
                tests.Remove(name);
            return names.Count > 0;
        }

        /// <summary>
        /// The loaded tests of the DLL file with their parameters (test name to GetAllParamInfo's array).
        /// </summary>
        public bool Options(string dllFullName, ref System.Collections.Hashtable listOfTestParameter, bool testPlanOnly)
        {
            string fullName = Path.GetFullPath(dllFullName);
            System.Collections.Hashtable result = new System.Collections.Hashtable();
            foreach (KeyValuePair<string, MethodInfo> test in tests)
            {
                if (!string.Equals(Path.GetFullPath(test.Value.DeclaringType.Assembly.Location), fullName, StringComparison.OrdinalIgnoreCase))
                    continue;
                object parameters = null;
                if (GetAllParamInfo(test.Key, ref parameters))
                    result[test.Key] = parameters;
            }
            if (result.Count == 0)
                return false;
            listOfTestParameter = result;
            return true;
        }

        /// <summary>
        /// The description a loaded test's QTMTest attribute gives, or "".
        /// </summary>
        public string GetTestDescription(string testName)
        {
            MethodInfo method;
            if (!tests.TryGetValue(testName, out method))
                return "";
            QTMTest testAttribute = (QTMTest)Attribute.GetCustomAttribute(method, typeof(QTMTest));
            return testAttribute == null || testAttribute.Description == null ? "" : testAttribute.Description;
        }

        #endregion

        #region Parameters

        /// <summary>
        /// The parameters of a loaded test with their default values.
        /// </summary>
        public bool GetAllParamInfo(string testName, ref object objParams)
        {
            MethodInfo method;
            if (!tests.TryGetValue(testName, out method))
                return false;

            List<ParamEntry> entries = GetParamEntries(method);
            object[,] info = new object[PARAM_ROWS, entries.Count];
            for (int i = 0; i < entries.Count; i++)
                // An argument no attribute describes takes its own C# default ("" where it has none).
                entries[i].Fill(info, i, entries[i].Attribute != null ? entries[i].Attribute.DefaultValue
                    : entries[i].ArgumentIndex >= 0 ? ValueToString(method.GetParameters()[entries[i].ArgumentIndex].DefaultValue) : "");
            objParams = info;
            return true;
        }

        /// <summary>
        /// The parameters and values of the last test run (the layout of GetAllParamInfo).
        /// </summary>
        public bool GetResultsParamInfo(ref object objResult)
        {
            objResult = lastTestParamResults;
            return true;
        }

        private class ParamEntry
        {
            public string Name;
            public Type Type;
            public bool IsOutput;
            public QTMParameter Attribute;
            public PropertyInfo Property;
            public int ArgumentIndex = -1;

            public void Fill(object[,] info, int column, object value)
            {
                Type elementType = Type.IsArray ? Type.GetElementType() : Type;
                int numberOfElements = Attribute == null || Attribute.NumberOfElements < 1 ? 1 : Attribute.NumberOfElements;
                info[0, column] = Name;
                info[1, column] = DataTypeName(elementType);
                info[2, column] = numberOfElements;
                info[3, column] = value;
                info[4, column] = IsOutput ? OUTPUT : INPUT;
                info[5, column] = Attribute == null ? "" : Attribute.UpperLimit;
                info[6, column] = Attribute == null ? "" : Attribute.LowerLimit;
                info[7, column] = Attribute == null ? "" : Attribute.UnitOfMeasure;
                info[8, column] = Attribute == null ? "" : Attribute.Description;
                info[9, column] = Attribute == null ? "" : Attribute.Constraints;
                info[10, column] = Attribute == null ? 0 : (int)Attribute.DisplayHint;
                info[11, column] = false;
            }
        }

        private static List<ParamEntry> GetParamEntries(MethodInfo method)
        {
            List<ParamEntry> entries = new List<ParamEntry>();
            foreach (PropertyInfo property in method.DeclaringType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                foreach (QTMParameter attribute in property.GetCustomAttributes(typeof(QTMParameter), true))
                {
                    if (!InTestList(attribute.TestList, method.Name))
                        continue;
                    ParamEntry entry = new ParamEntry();
                    entry.Name = property.Name;
                    entry.Type = property.PropertyType;
                    entry.IsOutput = attribute.IOType == ParameterIOType.Output;
                    entry.Attribute = attribute;
                    entry.Property = property;
                    entries.Add(entry);
                    break;
                }
            }

            QTMParameter[] argumentAttributes = (QTMParameter[])method.GetCustomAttributes(typeof(QTMParameter), true);
            ParameterInfo[] arguments = method.GetParameters();
            for (int i = 0; i < arguments.Length; i++)
            {
                ParamEntry entry = new ParamEntry();
                entry.Name = arguments[i].Name;
                entry.IsOutput = arguments[i].IsOut;
                entry.Type = arguments[i].ParameterType.IsByRef ? arguments[i].ParameterType.GetElementType() : arguments[i].ParameterType;
                entry.ArgumentIndex = i;
                // names compare without case, as the test DLLs write them ("chanMask" for chanmask)
                entry.Attribute = Array.Find(argumentAttributes, a => string.Equals(a.ArgumentName, arguments[i].Name, StringComparison.OrdinalIgnoreCase));
                entries.Add(entry);
            }
            // A value the test returns (its result is no bool) is its output "ReturnValue", as 132's TestWithReturnValueAsOutput names it.
            if (method.ReturnType != typeof(bool))
                entries.Add(new ParamEntry { Name = RETURN_VALUE, Type = method.ReturnType, IsOutput = true, Attribute = Array.Find(argumentAttributes, a => a.ArgumentName == RETURN_VALUE) });
            return entries;
        }

        private static bool InTestList(string testList, string testName)
        {
            foreach (string name in (testList ?? "").Split(','))
            {
                if (name.Trim() == testName)
                    return true;
            }
            return false;
        }

        private static string DataTypeName(Type type)
        {
            if (type == typeof(int)) return "Int";
            if (type == typeof(DataTable)) return "DataTable";
            if (type.IsEnum) return "String";
            if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal)) return type.Name;
            return "Unknown";
        }

        #endregion

        #region Run

        /// <summary>
        /// Sets the input values of objParameters (row 3, in the layout of GetAllParamInfo), runs the test and
        /// returns the parameters with the output values in objResults. The test passes when it returns true.
        /// </summary>
        public int RunTest(string testName, ref object objParameters, ref object objResults)
        {
            int result;
            object[,] parameters = (object[,])objParameters;
            object[,] results = (object[,])parameters.Clone();
            try
            {
                MethodInfo method;
                if (!tests.TryGetValue(testName, out method))
                    throw new ArgumentException(testName + " is not a loaded test");

                object testObject = GetTestObject(method.DeclaringType);
                List<ParamEntry> entries = GetParamEntries(method);
                object[] arguments = new object[method.GetParameters().Length];

                foreach (ParamEntry entry in entries)
                {
                    if (entry.IsOutput)
                        continue;
                    object value = ConvertValue(GetValue(parameters, entry.Name), entry.Type);
                    if (entry.ArgumentIndex >= 0)
                        arguments[entry.ArgumentIndex] = value;
                    else if (entry.Property.CanWrite)
                        entry.Property.SetValue(testObject, value, null);
                }

                object returned = method.Invoke(testObject, arguments);
                // A test that returns another value than a bool passes when it ends without an exception.
                result = method.ReturnType != typeof(bool) || (bool)returned ? iPassed : iFailed;

                for (int i = 0; i < entries.Count; i++)
                {
                    ParamEntry entry = entries[i];
                    if (!entry.IsOutput)
                        continue;
                    object value = entry.ArgumentIndex >= 0 ? arguments[entry.ArgumentIndex] : entry.Property == null ? returned
                        : (entry.Property.CanRead ? entry.Property.GetValue(testObject, null) : null);
                    SetValue(results, entry.Name, ValueToString(value));
                }
            }
            catch (Exception e)
            {
                Exception error = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                DebugMessage.Write("DotNetKernel", testName + ": " + error.Message, System.Diagnostics.TraceLevel.Error);
                result = iException;
            }

            lastTestParamResults = results;
            objResults = results;
            if (OnTestDone != null)
                OnTestDone(testName, result, results);
            return result;
        }

        private object GetTestObject(Type type)
        {
            object testObject;
            if (!testObjects.TryGetValue(type, out testObject))
            {
                ConstructorInfo withEnvironment = type.GetConstructor(new Type[] { typeof(QSPREnvironment) });
                testObject = withEnvironment != null ? withEnvironment.Invoke(new object[] { environment }) : Activator.CreateInstance(type, true);
                testObjects[type] = testObject;
            }
            return testObject;
        }

        private static object GetValue(object[,] parameters, string name)
        {
            for (int i = 0; i < parameters.GetLength(1); i++)
            {
                if ((string)parameters[0, i] == name)
                    return parameters[3, i];
            }
            throw new ArgumentException("No value given for parameter " + name);
        }

        private static void SetValue(object[,] parameters, string name, object value)
        {
            for (int i = 0; i < parameters.GetLength(1); i++)
            {
                if ((string)parameters[0, i] == name)
                    parameters[3, i] = value;
            }
        }

        /// <summary>
        /// Values arrive as text (arrays comma separated) and are converted to the parameter's type.
        /// </summary>
        private static object ConvertValue(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            string text = value.ToString();
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                string[] items = text.Split(',');
                Array array = Array.CreateInstance(elementType, items.Length);
                for (int i = 0; i < items.Length; i++)
                    array.SetValue(ConvertValue(items[i].Trim(), elementType), i);
                return array;
            }
            // The test DLLs write an enum value as Member or as Type.Member (ChainOrStream.Stream).
            if (type.IsEnum)
                return Enum.Parse(type, text.Trim().Substring(text.Trim().LastIndexOf('.') + 1), true);
            // QTM hands check boxes on as 1/0 and the test DLLs default them to Yes/No or On/Off.
            if (type == typeof(bool) && Array.IndexOf(new[] { "1", "YES", "ON" }, text.Trim().ToUpperInvariant()) >= 0)
                return true;
            if (type == typeof(bool) && Array.IndexOf(new[] { "0", "NO", "OFF" }, text.Trim().ToUpperInvariant()) >= 0)
                return false;
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
                return text.Trim().Length == 0 ? null : ConvertValue(text, underlying);
            return Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
        }

        private static string ValueToString(object value)
        {
            if (value == null)
                return "";
            Array array = value as Array;
            if (array != null)
            {
                List<string> items = new List<string>();
                foreach (object item in array)
                    items.Add(ValueToString(item));
                return string.Join(",", items.ToArray());
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
