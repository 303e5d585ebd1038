/*
 * Declares a callback type that takes one string and returns nothing.
 */
using System;
using System.Windows.Forms;

namespace QRCT.GUI
{
    delegate void setCmdTextDisplayCallback(String text);
}
