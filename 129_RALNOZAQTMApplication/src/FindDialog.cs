using System.Windows.Forms;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    public delegate void FindNextEventHandler(FindInfo info);

    /// <summary>Find in a debug window: each Find Next sends the search to FindNextEvent; the dialog stays open.</summary>
    public class FindDialog : InputDialog
    {
        private readonly TextBox text = new TextBox();
        private readonly CheckBox wholeWord = new CheckBox { Text = "Match whole word only" };
        private readonly CheckBox matchCase = new CheckBox { Text = "Match case" };
        private readonly CheckBox up = new CheckBox { Text = "Search up" };

        public event FindNextEventHandler FindNextEvent;

        public FindDialog(FindInfo info) : base("Find")
        {
            AddField("Find what", text).Text = info.SearchText;
            AddField(null, wholeWord).Checked = info.MatchWholeWordOnly;
            AddField(null, matchCase).Checked = info.MatchCase;
            AddField(null, up).Checked = info.DirectionUp;
            Button findNext = AddButtons("Find Next");
            findNext.DialogResult = DialogResult.None;
            findNext.Click += delegate
            {
                if (FindNextEvent != null)
                    FindNextEvent(new FindInfo { SearchText = text.Text, MatchWholeWordOnly = wholeWord.Checked, MatchCase = matchCase.Checked, DirectionUp = up.Checked });
            };
            ((Button)CancelButton).Click += delegate { Close(); };
        }
    }
}
