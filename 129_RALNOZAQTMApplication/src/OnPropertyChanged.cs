/*
 * Delegate type that passes a property grid's value-change event arguments to a handler.
 */
using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    public delegate void OnPropChangedDelegate(PropertyValueChangedEventArgs e);
}
