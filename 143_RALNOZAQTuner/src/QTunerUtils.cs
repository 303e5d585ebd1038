/*
 * Keeps only ASCII letters, digits, spaces, hyphens, underscores and caller-given exception
 * characters in a string, never letting the result start with a space.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace RALNOZA.QTuner {
  public static class QTunerUtils {

    public static string RemoveIllegalCharacters(string inputString, char [] exceptions = null) {
      string outputString = "";
      foreach (char c in inputString) {
        // This runs before the exception check, so even an exception space cannot lead, and spaces
        // after dropped characters are skipped too: "# a" gives "a".
        if (outputString == "" && c == ' ') { continue; } // so that string name cannot begin with space
        // Exception characters bypass the filter below.
        if (exceptions != null && exceptions.Contains(c)) { 
          outputString += c;
          continue; 
        }
        switch (c) {
          case ' ': break;
          case '-': break;
          case '_': break;
          default:
            bool characterIsNumber = c >= '0' && c <= '9';
            bool characterIsUpperCaseAlphabet = c >= 'A' && c <= 'Z';
            bool characterIsLowerCaseAlphabet = c >= 'a' && c <= 'z';
            // Accented and other non-ASCII letters fail these ranges and are dropped.
            if (!characterIsNumber && !characterIsUpperCaseAlphabet && !characterIsLowerCaseAlphabet) {
              continue;
            }
            break;
        } 
        outputString += c; 
      }
      return outputString;
    }
  }
  public enum STRING_INPUT_DIALOG_TYPE { POSITIVE_INTEGER_STRING_INPUT, SERIAL_NUMBER_STRING_INPUT, MISC_STRING_INPUT };
}
