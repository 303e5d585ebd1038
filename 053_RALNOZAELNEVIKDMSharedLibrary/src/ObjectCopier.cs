#region Using Directives

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

#endregion

namespace RALNOZA.ELNEVIK.DM.SharedLibrary
{
    /// <summary>
    /// Object cloner, 
    /// Uses the serialization if obejct is serializable and uses its own implementation if its not
    /// </summary>
    public static class ObjectCopier
    {
        #region Public Methods

        /// <summary>
        /// Gets a copy of the sourceObject
        /// </summary>
        /// <param name="sourceObject">object to copy</param>
        /// <returns>copy of the object copied from it's current state</returns>
        public static object GetCopy(object sourceObject)
        {
            // Null input returns null instead of throwing.
            if (sourceObject != null)
            {
                try
                {
                    Type sourceObjectType = sourceObject.GetType();
                    /*if the type can be serializable use serialization copy to get a copy, since it is faster*/
                    if (sourceObjectType.IsSerializable)
                    {
                        // The resolver is attached only while deserializing, so types from
                        // assemblies that cannot be found by normal probing can still be loaded.
                        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                        MemoryStream stream = new MemoryStream();
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(stream, sourceObject);
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        var returnVal = formatter.Deserialize(stream);
                        // If serialization throws, this line is skipped and the handler stays
                        // attached to the AppDomain.
                        AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                        return returnVal;
                    }
                    /*if the type is not serializable use our own implementation, which is computationaly expensive*/
                    else
                    {
                        return CopyUsingReflection(sourceObject);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error generating a copy", ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Used if object type is not serializable
        /// </summary>
        /// <param name="objObject">object to copy</param>
        /// <returns>copy of the object copied from it's current state</returns>
        public static object CopyUsingReflection(object objObject)
        {
            if (objObject == null)
                return null;

            Type objType = objObject.GetType();
            PropertyInfo[] propInfo = objType.GetProperties();
            // CreateInstance with no arguments needs a public parameterless constructor, or the
            // call throws MissingMethodException.
            var returnObj = objType.InvokeMember("", BindingFlags.CreateInstance, null, objObject, null);

            foreach (PropertyInfo info in propInfo)
            {
                // Only writable, non-indexed properties are copied; read-only ones keep the value
                // the constructor gave them.
                if (info.PropertyType.IsValueType)
                {//if property is of value copy the value itself
                    if (info.CanWrite && info.GetIndexParameters().Length == 0)
                    {
                        info.SetValue(returnObj, info.GetValue(objObject, null), null);
                    }
                }
                else if (info.CanWrite && info.GetIndexParameters().Length == 0)
                {//else copy the reference
                    // Reference-type properties are copied recursively (strings as they are); a
                    // property pointing back at the source points at the copy.
                    object value = info.GetValue(objObject, null);
                    if (ReferenceEquals(value, objObject))
                        info.SetValue(returnObj, returnObj, null);
                    else
                        info.SetValue(returnObj, value is string ? value : CopyUsingReflection(value), null);
                }
            }
            return returnObj;
        }

        #endregion Public Methods

        #region Private Methods

        [ThreadStatic]
        private static bool resolving;

        /// <summary>
        /// Assembly resolver is used to find the assemlby if not found
        /// should ideally not throw errors
        /// </summary>
        /// <param name="sender">sender assembly</param>
        /// <param name="args">resovlve event arguments</param>
        /// <returns>current assembly</returns>
        private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Assembly.Load below raises this event again for a name it cannot find; the flag
            // stops that nested call instead of recursing until the stack overflows.
            if (resolving)
                return null;
            resolving = true;
            try
            {
                System.Reflection.Assembly objExecutingAssemblies;

                // The handler is registered for every assembly load in the domain while it is
                // attached, not only for the copied type.
                objExecutingAssemblies = System.Reflection.Assembly.Load(args.Name);

                if (objExecutingAssemblies != null)
                {
                    return objExecutingAssemblies;
                }
                // Falls back to this library's own assembly when the name cannot be loaded, so
                // resolution always returns something.
                return System.Reflection.Assembly.GetExecutingAssembly();
            }
            catch
            {
                return System.Reflection.Assembly.GetExecutingAssembly();
            }
            finally
            {
                resolving = false;
            }
        }

        #endregion Private Methods
    }
}
