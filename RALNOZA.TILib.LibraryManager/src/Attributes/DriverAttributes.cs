using System;

namespace RALNOZA.TILib.LibraryManager.Attributes
{
    /// <summary>
    /// Marks a class as an instrument driver known to the library manager by its GUID.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DriverAttribute : Attribute
    {
        private readonly Guid id;

        public DriverAttribute(string id)
        {
            this.id = new Guid(id);
        }

        public Guid ID
        {
            get { return id; }
        }
    }

    /// <summary>
    /// One descriptive item of a driver (Manufacturer, Model, MethodName, Description ...).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class InfoAttribute : Attribute
    {
        private readonly string name;
        private readonly string value;

        public InfoAttribute(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get { return name; }
        }

        public string Value
        {
            get { return value; }
        }
    }
}
