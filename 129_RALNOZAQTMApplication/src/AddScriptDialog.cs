using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    /// <summary>Asks for the name of a script on an embedded target.</summary>
    public class AddScriptDialog : InputDialog
    {
        private readonly TextBox script = new TextBox();

        public AddScriptDialog() : base("Add Script")
        {
            AddField("Script name", script);
            AddButtons("OK");
        }

        public string ScriptName { get { return script.Text.Trim(); } }
    }
}
