// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.Misc.
namespace Infragistics.Win.Misc
{
    public class UltraButton : System.Windows.Forms.Button
    {
    }
}
