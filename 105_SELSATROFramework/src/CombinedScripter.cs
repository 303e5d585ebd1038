/*
 * Lets several scripters run as one: each added scripter's command delegates are copied into the
 * inherited command map and dropped by name on removal, receiver startup and shutdown are
 * forwarded to every added scripter in the order they were added, and override variables are
 * merged on request.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.Framework {
  /// <summary>
  /// Merges the Jallanor commands and receivers of several scripters so they can run as one script;
  /// command names must be unique across all of them.
  /// </summary>
  public class CombinedScripter : ScripterBase {
    /// <summary>
    /// Scripters whose commands are currently merged into jallanorCommandMap, kept in step with the
    /// map by AddScripter and RemoveScripter.
    /// </summary>
    private List<ScripterBase> scripterList = new List<ScripterBase>();
    public void AddScripter(ScripterBase scripter) {
      if (this.scripterList.Contains(scripter)) {
        return;
      }
      if (scripter == this) {
        throw new Exception("Can't add CombinedScripter object to itself");
      }

      // The map is merged before the list is updated, so a name clash throws and leaves the
      // scripter out of the list.
      this.AddCommandMap(scripter);
      this.scripterList.Add(scripter);

    }

    public void RemoveScripter(ScripterBase scripter)
    {
        if (this.scripterList.Contains(scripter))
        {
            this.RemoveCommandMap(scripter);
            this.scripterList.Remove(scripter);
        }
    }

    public override void StartupReceiver() {
      foreach (ScripterBase scripter in scripterList) {
        scripter.StartupReceiver();
      }
    }
    
    public override void ShutdownReceiver() {
      foreach (ScripterBase scripter in scripterList) {
        scripter.ShutdownReceiver();
      }
    }

    public void CombineOverrideVariableList() {
      // The list is rebuilt from scratch on each call, so values of removed scripters disappear; a
      // repeated key throws, keeping the keys copied before it.
      this.overrideParamVariableList.Clear();
      foreach (ScripterBase scripter in this.scripterList) {
        foreach (KeyValuePair<string, string> entry in scripter.OverrideParamVariableList) {
          if (this.overrideParamVariableList.ContainsKey(entry.Key)) {
            throw new Exception(String.Format("{0} key already exists in override variable list", entry.Key));
          }
          this.overrideParamVariableList.Add(entry.Key, entry.Value);
        }
      }
    }

    private void AddCommandMap(ScripterBase scripter) {
      Dictionary<string, JallanorCommandDelegate> tempMap = scripter.GetJallanorCommandToDelegateMap();
      // Every name is checked before any is added, so a clash leaves the map exactly as it was.
      foreach (string key in tempMap.Keys) {
        if (this.jallanorCommandMap.ContainsKey(key)) {
          throw new Exception (String.Format("{0} command already exists in map", key));
        }
      }

      foreach (string key in tempMap.Keys) {
        this.jallanorCommandMap.Add(key, tempMap[key]);
      }
     }

    private void RemoveCommandMap(ScripterBase scripter)
    {
        Dictionary<string, JallanorCommandDelegate> tempMap = scripter.GetJallanorCommandToDelegateMap();
        foreach (string key in tempMap.Keys)
        {
            this.jallanorCommandMap.Remove(key);
        }
    }
  }
}
