/*
 * Declares the callback signature for parameter changes, passing ParamChangedEventArgs.
 */
namespace RALNOZA.QTMInterface
{
    public delegate void ParameterChangedHandler(object sender, ParamChangedEventArgs e);
}
