namespace RALNOZA.WPF.Controls.CustomControls
{
    //
    // Summary:
    //     Specifies the icon that is displayed by a System.Windows.MessageBox.
    public enum QMessageBoxImage
    {
        //
        // Summary:
        //     The message box contains no symbols.
        None = 0,
        //
        // Summary:
        //     The message box contains a symbol consisting of a white X in a circle with a
        //     red background.
        Error = 1,
        //
        // Summary:
        //     The message box contains a symbol consisting of white X in a circle with a red
        //     background.
        Hand = 2,
        //
        // Summary:
        //     The message box contains a symbol consisting of a white X in a circle with a
        //     red background.
        Stop = 3,
        //
        // Summary:
        //     The message box contains a symbol consisting of a question mark in a circle.
        Question = 4,
        //
        // Summary:
        //     The message box contains a symbol consisting of an exclamation point in a triangle
        //     with a yellow background.
        Exclamation = 5,
        //
        // Summary:
        //     The message box contains a symbol consisting of an exclamation point in a triangle
        //     with a yellow background.
        Warning = 6,
        //
        // Summary:
        //     The message box contains a symbol consisting of a lowercase letter i in a circle.
        Asterisk = 7,
        //
        // Summary:
        //     The message box contains a symbol consisting of a lowercase letter i in a circle.
        Information = 8,
    }
}
