namespace MelvaTo
{
    using System;

    /// <summary>
    /// EventHandler used to communicate the mutiple values have occured when parsing parametric excel reports
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e"><see cref="MultipleValuesOccuredEventArgs"/> containing information </param>
    public delegate void MultipleValuesOccuredEventHandler(object sender, MultipleValuesOccuredEventArgs e);
}
