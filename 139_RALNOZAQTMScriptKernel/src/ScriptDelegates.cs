/*
 * Callbacks for test completion and for text aimed at named windows.
 */
namespace RALNOZA.QTMScriptKernel
{
    public delegate void ScriptDoneEventHandler(string testName, int iResult, object parameters);
    public delegate void ScriptTextOutEventHandler(string windowName, string windowText);
}
