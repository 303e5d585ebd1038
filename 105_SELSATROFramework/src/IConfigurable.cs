namespace SELSATRO.Framework
{
    ///<summary>
    /// This interface enables and IConfigurable to cause a read/write
    /// on to the underlying Configuration objects.
    ///</summary>
    public interface IConfigurable
    {
        ///<summary>
        /// returns a copy of the classes underlying configuration
        ///</summary> 
        Configuration GetConfiguration();

        ///<summary>
        /// causes the classes underlying configuration to be overwritten
        /// with the new configuration object
        ///</summary>
        void SetConfiguration(Configuration configuration);
    }
}
