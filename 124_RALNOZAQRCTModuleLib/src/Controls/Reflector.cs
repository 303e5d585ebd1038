using System;
using System.Reflection;

namespace RALNOZA.QRCT.ModuleLib.Controls
{
    /// <summary>
    /// Loads types by name from one assembly referenced by this library, within one namespace.
    /// </summary>
    public class Reflector
    {
        ///<summary>
        ///keeps the namespace name in this class
        ///</summary>
        string m_nameSpace;
        ///<summary>
        ///the assembly that holds the namespace
        ///</summary>
        Assembly m_assembly;
        ///<summary>
        ///Constructor
        ///</summary>
        ///<param name="nameSpace">namespace, also used as the assembly name</param>
        public Reflector(string nameSpace) : this(nameSpace, nameSpace) { }
        ///<summary>
        ///Constructor that takes the assembly name and the namespace
        ///</summary>
        ///<param name="assemblyName">Assembly name</param>
        ///<param name="nameSpace">namespace name</param>
        public Reflector(string assemblyName, string nameSpace)
        {
            m_nameSpace = nameSpace;
            // Only assemblies referenced by the assembly that contains this class are searched.
            // They are matched case-sensitively on the simple name, the text before the first
            // comma. If none matches, m_assembly stays null.
            m_assembly = null;
            //loops through the referenced assemblies for the current executing assembly
            foreach (AssemblyName asmName in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
            {
                //if the assembly name is equal to passed in assembly name,
                //load this assembly and break out of the loop
                if (asmName.FullName.Split(',')[0].Equals(assemblyName))
                {
                    m_assembly = Assembly.Load(asmName);
                    break;
                }
            }

        }
        ///<summary>
        ///gets the type belongs to namespace being parsed
        ///</summary>
        ///<param name="typeName"> parameter typeName</param>
        ///<returns></returns>
        public Type GetType(string typeName)
        {
            Type type = null;
            // "Outer.Inner" resolves to {namespace}.Outer and then to its nested type Inner. Each
            // segment after the first names a nested type of the previous one.
            string[] names = typeName.Split('.');

            if (names.Length > 0)
                type = m_assembly.GetType(string.Format("{0}.{1}", m_nameSpace, names[0]));

            for (int i = 1; i < names.Length; ++i)
            {
                type =  type.GetNestedType(names[i], BindingFlags.NonPublic | BindingFlags.Public);
            }
            return type;
        }
        ///<summary>
        ///Creates an instance of a type
        ///</summary>
        ///<param name="name">the name of the class you want to create</param>
        ///<param name="parameters">parameters to pass in to create that type 
        ///good if the type has multiple constructors
        ///the bad thing is that since the parameters are being passed
        ///in as objects there is no way to specify null
        ///parameter.
        ///</param>
        ///<returns>
        ///an object or null if no constructor accepted the parameters.
        ///</returns>
        public object New(string name, params object[] parameters)
        {
            Type type = GetType(name);
            // Public constructors are tried in the order returned, and the first that does not
            // throw wins. An exception raised inside a constructor body also moves on to the next
            // one. Returns null if all fail.
            ConstructorInfo[] ctorInfos = type.GetConstructors();
            foreach (ConstructorInfo ci in ctorInfos)
            {
                try
                {

                   return ci.Invoke(parameters);
                }
                catch { continue; }
            }
            return null;
        }
        public object CallFunctionAs(Type type, object objectName, string functionName, params object[] parameters)
        {
             // Searches public and non-public instance methods. An overloaded name throws
             // AmbiguousMatchException.
             MethodInfo MethodInformation = type.GetMethod(functionName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
             return MethodInformation.Invoke(objectName, parameters);
        }
        public object GetPropertyAs(Type type, object objectName, string objectProperty)
        {
            PropertyInfo PropertyInformation = type.GetProperty(objectProperty, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return PropertyInformation.GetValue(objectName,null);
        }
        public object GetEnumValue(string typeName, string fieldName)
        {
            Type type = GetType(typeName);
            FieldInfo enumField = type.GetField(fieldName);
            // Enum members are static fields, so the value is read with a null target.
            return enumField.GetValue(null);
        }
    }
    
}
