using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    /// <summary>The most characters a debug window keeps; -1 for no limit.</summary>
    public class TextLimitDialog : InputDialog
    {
        private const int No_Limit = -1;
        private readonly CheckBox noLimit = new CheckBox { Text = "No Limit" };
        private readonly NumericUpDown characters = new NumericUpDown { Minimum = 1, Maximum = int.MaxValue, Increment = 100000 };

        public TextLimitDialog(int maxDebugChars) : base("Text Limit")
        {
            AddField("Characters", characters);
            AddField(null, noLimit);
            AddButtons("OK");
            noLimit.CheckedChanged += delegate { characters.Enabled = !noLimit.Checked; };
            noLimit.Checked = maxDebugChars == No_Limit;
            characters.Value = maxDebugChars == No_Limit ? 1800000 : maxDebugChars;
        }

        public int MaxDisplayDebugCharacters
        {
            get { return noLimit.Checked ? No_Limit : (int)characters.Value; }
        }
    }
}
