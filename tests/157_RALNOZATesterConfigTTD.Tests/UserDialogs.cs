using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Shows a control in a window under a running message loop (Mono's file dialog shows only under
/// one), runs the steps there, and answers each other window that opens as a user does, taking the
/// answers in order: a file dialog gets the answer typed as its file name and its Open or Save
/// button; any other dialog the button of the answer's text (OK, Yes, No, Cancel). Returns each
/// dialog's type, caption and text.
/// </summary>
static class UserDialogs
{
    public static List<string> Run(Control control, Action steps, params string[] answers)
    {
        var dialogs = new List<string>();
        var answersLeft = new Queue<string>(answers);
        Exception failure = null;
        using (Form window = new Form())
        {
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            window.Shown += delegate
            {
                window.BeginInvoke((MethodInvoker)delegate
                {
                    try { steps(); }
                    catch (Exception ex) { failure = ex; }
                    window.Close();
                });
            };
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    if (open != window && open.Visible && open.Tag == null)
                    {
                        open.Tag = "answered";
                        dialogs.Add(open.GetType().Name + ": " + open.Text + " " + Text(open));
                        string answer = answersLeft.Count > 0 ? answersLeft.Dequeue() : "";
                        ComboBox name = All(open).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
                        Button button = All(open).OfType<Button>().FirstOrDefault(b =>
                            name != null ? b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save" : b.Text.Replace("&", "") == answer);
                        if (name != null) name.Text = answer;
                        if (button != null) button.PerformClick(); else open.Close();
                    }
            };
            timer.Start();
            Application.Run(window);
            timer.Dispose();
        }
        if (failure != null) throw new Exception(string.Join("\n", dialogs), failure);
        return dialogs;
    }

    /// <summary>A message box's text (Mono's MessageBoxForm keeps it in a field), or the texts of a dialog's labels.</summary>
    static string Text(Control control)
    {
        var field = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        if (field != null) return (string)field.GetValue(control);
        return string.Join(" ", All(control).OfType<Label>().Select(l => l.Text));
    }

    public static IEnumerable<Control> All(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control c in All(child)) yield return c;
        }
    }
}
