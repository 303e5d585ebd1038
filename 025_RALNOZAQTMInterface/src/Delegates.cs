/*
 * Declares the callback signatures used by the QTM interface: submit clicks, debug text, a
 * parameterless closing notice and test messages passed as an ArrayList.
 */
using System;
using System.Collections;

namespace RALNOZA.QTMInterface
{
    public delegate void PropSubmitClickHandler(object sender, EventArgs e);

    public delegate void TTDSubmitClickHandler(object sender, EventArgs e);

    #region Delegates

    public delegate void DebugMsgHandler(string Caption, string Text);

    public delegate void QSPRClosingMsgHandler();

    public delegate void TestMsgHandler(ArrayList msg);

    #endregion

}
