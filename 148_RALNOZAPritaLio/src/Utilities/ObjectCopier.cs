using System;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace RALNOZA.PritaLio.Utilities
{
    /// <summary>
    /// 
    /// This class Helps in deep copying of Objects of different types
    /// 
    ///It has a few helper functions that deep copies complete heararchy from serilization of objects
    /// </summary>
    public static class ObjectCopier
    {
        /// <summary>
        /// <para>This function create a copy of given src object (sourceObject) by serializing and deserializing 
        /// using Binary Formatter</para>
        /// <para> Assemblies needed while deserializing are resolved by <see cref="CurrentDomain_AssemblyResolve"/> </para>
        /// </summary>
        /// <param name="sourceObject"></param>
        /// <returns></returns>
        public static Object GetCopy(Object sourceObject)
        {
            if (sourceObject != null)
            {
                try
                {
                    Type t = sourceObject.GetType();
                    // Only types marked serializable take the binary path; the rest are copied by
                    // reflection.
                    if (t.IsSerializable)
                    {
                        // The handler lets deserialization find assemblies loaded outside the
                        // normal probing paths.
                        AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
                        //Serilization creates memory stream
                        MemoryStream mem = new MemoryStream();
                        //Creating Binary Fromatter
                        BinaryFormatter bf = new BinaryFormatter();
                        //Serializing the object into memory stream
                        bf.Serialize(mem, sourceObject);
                        //set memory stream to 0th position <Orient memory stream to starting>
                        mem.Seek(0, SeekOrigin.Begin);
                        //de serializing the memory stream into destination object
                        object r = bf.Deserialize(mem);
                        // If serializing throws, this line is skipped and the handler stays
                        // subscribed.
                        AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
                        return r;
                    }
                    else
                        return CopyUsingReflection(sourceObject); ;
                }
                catch (Exception e) { throw new Exception("Error generating a copy", e); }
            }
            else
                return null;
        }
        /// <summary>
        /// This function creates an instance of <see cref="T:System.Type">System Type</see> object that 
        /// 
        /// gives the type of the source object using the get Type		
        /// 
        /// they map this type to an array of 
        /// 
        /// <see cref="T:System.Reflection.PropertyInfo">PropertyInfos</see> 
        /// 
        /// by using the GetProperties method, which returns the public properties.
        /// 
        /// Next, it creates a new object using InvokeMember method of type with an empty character string as its name to do a deep copy.
        /// </summary>
        /// <param name="objObject"></param>
        /// <returns></returns>
        public static object CopyUsingReflection(object objObject)
        {
            // Needs a public parameterless constructor; otherwise InvokeMember throws.
            Type type = objObject.GetType();
            PropertyInfo[] pi = type.GetProperties();
            //Create an instance of the type for which we wish to do a deep copy

            object objCopiedData = type.InvokeMember(
                "", BindingFlags.CreateInstance, null, objObject, null);

            foreach (PropertyInfo p in pi)
            {
                // Value types are copied by assignment; read-only value-type properties keep their
                // default value, and indexers are not copied.
                if (p.PropertyType.IsValueType)
                {
                    if (p.CanWrite && p.GetIndexParameters().Length == 0)
                    {
                        p.SetValue(objCopiedData, p.GetValue(objObject, null), null);
                    }
                }
                else if (p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    // Reference properties recurse; a property pointing back at the source points
                    // at the copy, and null values and strings are set as they are.
                    object value = p.GetValue(objObject, null);
                    if (ReferenceEquals(value, objObject))
                        value = objCopiedData;
                    else if (value != null && !(value is string))
                        value = CopyUsingReflection(value);
                    p.SetValue(objCopiedData, value, null);
                }
            }
            return objCopiedData;
        }

        [ThreadStatic]
        private static bool resolving;

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Assembly.Load below raises this event again for a name it cannot find; the flag
            // stops that nested call instead of recursing until the stack overflows.
            if (resolving)
                return null;
            resolving = true;
            try
            {
                // If Load throws, this assembly is returned instead, and deserialization can then
                // fail for the type it was looking for.
                Assembly asssbly= Assembly.Load(args.Name);
                if (asssbly != null)
                    return asssbly;
                else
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
    }

    
}
