/*
 * Copies objects. GetCopy round-trips types marked [Serializable] through BinaryFormatter in
 * memory, hooking AssemblyResolve for that span so the names it fails to resolve get a second
 * lookup; other types go to CopyUsingReflection, which builds a new instance and copies its
 * writable public properties, recursing into reference values. Any failure is rethrown wrapped in
 * an Exception with the message "Error generating a copy".
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    public static class ObjectCopier
    {
        /// <summary>
        /// Perform a deep Copy of the object.
        /// </summary>
        /// <param name="sourceObject">The object instance to copy.</param>
        /// <returns>The copied object.</returns>
        public static object GetCopy(object sourceObject)
        {
            if (sourceObject != null)
            {
                try
                {
                    Type typeOfObjectToCopy = sourceObject.GetType();
                    // IsSerializable reflects the [Serializable] mark on the top type only; a
                    // member of a type without it still makes Serialize throw, and that error is
                    // wrapped below.
                    if (typeOfObjectToCopy.IsSerializable)
                    {
                        // The handler is attached only around the round-trip; it retries each
                        // assembly name that deserialization fails to resolve and falls back to
                        // this assembly.
                        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                        // Marshal the object.
                        MemoryStream stream = new MemoryStream();
                        BinaryFormatter formatter = new BinaryFormatter();

                        formatter.Serialize(stream, sourceObject);
                        // Rewound so that Deserialize reads from the first byte written.
                        stream.Seek(0, SeekOrigin.Begin);

                        // Unmarshal the object.
                        object retObject = formatter.Deserialize(stream);
                        AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                        return retObject;
                    }
                    else
                        return CopyUsingReflection(sourceObject);
                }
                catch (Exception e)
                {
                    throw new Exception("Error generating a copy", e);
                }
            }
            else return null;
        }

        /// <summary>
        /// ThreadStatic gives each thread its own guard, so copies running on different threads do
        /// not block each other's assembly resolution.
        /// </summary>
        [ThreadStatic]
        private static bool resolving;

        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Assembly.Load below raises this event again for a name it cannot find; the flag
            // stops that nested call instead of recursing until the stack overflows.
            if (resolving)
                return null;
            resolving = true;
            try
            {
                // A failed load and a null result both fall back to the executing assembly, so
                // null is returned only in the nested case above.
                Assembly tempAssembly = Assembly.Load(args.Name);
                if (tempAssembly != null)
                    return tempAssembly;
                else
                    return Assembly.GetExecutingAssembly();
            }
            catch
            {
                return Assembly.GetExecutingAssembly();
            }
            finally
            {
                resolving = false;
            }
        }

        /// <summary>
        /// Copy a general object using reflection
        /// Has to be changed in case if we need deep copy
        /// Currently only value types are copied and hence cannot be used if 
        /// sourceObject gas a class member as a class object
        /// </summary>
        /// <param name="objObject"></param>
        /// <returns></returns>
        public static object CopyUsingReflection(object objObject)
        {
            //Get the type of source object and create a new instance of that type
            Type typeSource = objObject.GetType();
            PropertyInfo[] properties = typeSource.GetProperties();
            // CreateInstance with no arguments needs a public parameterless constructor; without
            // one MissingMethodException is thrown, and GetCopy wraps it.
            object objTarget = typeSource.InvokeMember("",
                                    BindingFlags.CreateInstance,
                                    null, objObject, null);
            //Iterate through the properties of the source object and
            //assign them to the target object
            foreach (PropertyInfo property in properties)
            {
                // Only public instance properties with a setter and no index parameters are
                // copied. Fields and read-only properties keep the new instance's defaults, and
                // items held in a collection are not copied, because they are reached only through
                // an indexer.
                if (property.PropertyType.IsValueType)
                {
                    if (property.CanWrite && property.GetIndexParameters().Length == 0)
                        property.SetValue(objTarget, property.GetValue(objObject, null), null);
                }
                else if (property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    // A property pointing back at the source points at the copy.
                    object value = property.GetValue(objObject, null);
                    // Strings are shared because they are immutable; other objects are copied
                    // recursively, so an Address property becomes a new Address with its own
                    // copied properties.
                    if (ReferenceEquals(value, objObject))
                        value = objTarget;
                    else if (value != null && !(value is string))
                        value = CopyUsingReflection(value);
                    property.SetValue(objTarget, value, null);
                }
            }
            return objTarget;
        }
    }
}
