/*
 * Receives notifications from a sender as a string, an arbitrary object, or a named string
 * dictionary; each overload returns a bool.
 */
using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface INotificiation
    {
        bool HandleNotification(object sender, string sMessage);
        bool HandleNotification(object sender, object Message);

        bool HandleNotification(object sederr, string dictionaryName, Dictionary<string, string> dictionary);
    }
}
