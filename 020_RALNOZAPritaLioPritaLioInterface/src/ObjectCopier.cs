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
                    if (typeOfObjectToCopy.IsSerializable)
                    {
                        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                        // Marshal the object.
                        MemoryStream stream = new MemoryStream();
                        BinaryFormatter formatter = new BinaryFormatter();

                        formatter.Serialize(stream, sourceObject);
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

        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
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
            object objTarget = typeSource.InvokeMember("",
                                    BindingFlags.CreateInstance,
                                    null, objObject, null);
            //Iterate through the properties of the source object and
            //assign them to the target object
            foreach (PropertyInfo property in properties)
            {
                if (property.PropertyType.IsValueType)
                {
                    if (property.CanWrite)
                        property.SetValue(objTarget, property.GetValue(objObject, null), null);
                }
                else if (property.CanWrite)
                {
                    object value = property.GetValue(objObject, null);
                    if (value != null && !(value is string))
                        value = CopyUsingReflection(value);
                    property.SetValue(objTarget, value, null);
                }
            }
            return objTarget;
        }
    }
}
