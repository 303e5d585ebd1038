using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    /// <summary>Asks for the name of a test DLL on an embedded target.</summary>
    public class AddDllUI : InputDialog
    {
        private readonly TextBox dll = new TextBox();

        public AddDllUI() : base("Add DLL")
        {
            AddField("DLL name", dll);
            AddButtons("OK");
        }

        public string DLLName { get { return dll.Text.Trim(); } }
    }
}
