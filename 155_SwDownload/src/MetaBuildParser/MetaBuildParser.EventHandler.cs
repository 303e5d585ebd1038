namespace MetaBuildParser
{
    /// <devdoc>
    /// Declaration of MetaBuildParserEventHandler delegate.
    /// </devdoc>
    public delegate void MetaBuildParserEventHandler(object sender, string information);

    
}
