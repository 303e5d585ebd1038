/*
 * Wraps basic file tasks as test steps: copying, deleting, searching a text file for a keyword,
 * reading a file into a string, splitting a path, and appending a row of global-variable values to
 * a file. Every path and the row template first pass through TranslateGlobals, which replaces each
 * $name$ with the value of that global variable. A failed lookup throws, so it lands in the same
 * catch as any I/O error. Each step returns true on success; on failure it returns false and
 * reports the error through errorMessage or the debug log.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using RALNOZA.QTMDotNetKernelInterface;
using QC.CYSAVO.QSPRWCNUtility;


namespace RALNOZA.CTE.QSPRWCNUtility
{
  [QTMTestClass]
  public class FileOperations
  {
    [QTMTest(Description = "This test copies file with an option to overwrite", IsQTMTest = true)]
    [QTMParameter(ArgumentName = "sourceFileName", Description = "Source file name and location", DefaultValue = "", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "destFileName", Description = "Destination file name and location", DefaultValue = "", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "overwrite", Description = "Overwrite existing file", DefaultValue = "No", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)]
    public bool FileCopy(out string errorMessage, bool overwrite, string sourceFileName, string destFileName)
    {
      // The out value must be set before the try, so the success path reports an empty error
      // message.
      errorMessage = "";
      try
      {
        sourceFileName = TranslateGlobals(sourceFileName);
        destFileName = TranslateGlobals(destFileName);

        // When overwrite is false and the destination already exists, File.Copy throws
        // IOException, and this method then returns false.
        File.Copy(sourceFileName, destFileName, overwrite);
         return true;
      }
      catch (Exception e)
      {
        ErrorHandling.SetAndPrintExceptionError(out errorMessage, e, "FileCopy()");
        return false;
      }
    }
    [QTMTest(Description = "This test deletes files from PC", IsQTMTest = true)]
    [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "fileName", Description = "File name and location to delete", DefaultValue = "", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input)]
    public bool FileDelete(out string errorMessage, string fileName)
    {
      errorMessage = "";
      try
      {
        fileName = TranslateGlobals(fileName);

        // File.Delete does not throw when the file is missing, so a path that does not exist still
        // returns true; a missing directory does throw.
        File.Delete(fileName);
        return true;
      }
      catch (Exception e)
      {
        ErrorHandling.SetAndPrintExceptionError(out errorMessage, e, "FileDelete()");
        return false;
      }
    }
    [QTMTest(Description = "This test find a keyword in text file", IsQTMTest = true)]
    [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "fileName", Description = "File name and location to delete", DefaultValue = "", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input)]
    public bool IsKeywordFoundInFile(out string errorMessage, string keywordToFind, string fileName, out int isFound)
    {
      errorMessage = "";
      isFound = 0;
      try
      {
        fileName = TranslateGlobals(fileName);
        using (StreamReader sr = new StreamReader(fileName))
        {
         // Reads the whole file into memory and does an ordinal, case-sensitive substring search;
         // a null keyword throws and the method returns false.
         if (sr.ReadToEnd().Contains(keywordToFind))
         {
             isFound = 1;
          }
         else
         {
             isFound = 0;
         }
        }
        // The return value means the file was read; whether the keyword was found is reported only
        // through isFound, as 1 or 0.
        return true;
      }
      catch (Exception e)
      {
        ErrorHandling.SetAndPrintExceptionError(out errorMessage, e, "FileFindKeyword()");
        return false;
      }
    }

    [QTMTest(Description = "This test reads file and stores in string with an option to only read first line", IsQTMTest = true)]
    [QTMParameter(ArgumentName = "readFirstLineOnly", Description = "Read only first line or entire file", DefaultValue = "Yes", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "fileContent", Description = "File content", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "fileNameToRead", Description = "File name and location to read", DefaultValue = "", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input)]
    public bool ReadFileToString(bool readFirstLineOnly, string fileNameToRead,
                            out string errorMessage, out string fileContent)
    {
      errorMessage = "";
      fileContent = "";
      try
      {
        fileNameToRead = TranslateGlobals(fileNameToRead);
        using (StreamReader sr = new StreamReader(fileNameToRead))
        {
          // ReadLine returns null on an empty file, so fileContent can be null even though the
          // method returns true.
          if (readFirstLineOnly) fileContent = sr.ReadLine();
          else fileContent = sr.ReadToEnd();
        }
        return true;
      }
      catch (Exception e)
      {
        ErrorHandling.SetAndPrintExceptionError(out errorMessage, e, "ReadFileToString()");
        return false;
      }
    }

    [QTMTest(Description = "This test splits directory and filename", IsQTMTest = true)]
    [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "destFileName", Description = "Destination file name and location", DefaultValue = "", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "InputFilename", Description = "File name and location", DefaultValue = "", DisplayHint = DisplayHints.FILE, IOType = ParameterIOType.Input)]
    public bool GetDirectoryFromFilename(out string errorMessage,
                 string InputFilename,
                 out string DirectoryName,
                 out string Filename)

    {
      errorMessage = "";
      DirectoryName = "";
      Filename = "";
      
      try
      {
         InputFilename = TranslateGlobals(InputFilename);
         // For "C:\logs\run.txt" this gives "C:\logs" and "run.txt"; a bare "run.txt" gives an
         // empty directory name.
         DirectoryName = Path.GetDirectoryName(InputFilename);
         Filename = Path.GetFileName(InputFilename);

         return true;
      }
      catch (Exception e)
      {
        ErrorHandling.SetAndPrintExceptionError(out errorMessage, e, "GetDirectoryFromFilename()");
        return false;
      }
   }
   [QTMTest()]
   public bool RecordGVListToFile(string gvNameListFormat, string fileName, bool append, bool newLineB4, bool newLineAfter, bool recordHeader)
   {
      StreamWriter sw = null;
    
      try
      {
        String cmdStrTrans;
        fileName = TranslateGlobals(fileName);
        // Trailing whitespace is stripped after translation, so a global variable value that ends
        // in spaces does not change the file name.
        fileName = fileName.TrimEnd();
        bool writeColumnName = false;

        // The header is written only when the file is new and recordHeader is set, so appending to
        // an existing file never repeats it.
        if (!File.Exists(fileName))
        {
            if (recordHeader)
            {
                writeColumnName = true;
            }
        }

        sw = new StreamWriter(fileName, append);
        if (newLineB4)
          sw.WriteLine();

        if (writeColumnName)
            sw.WriteLine(gvNameListFormat.Replace("$", ""));

        cmdStrTrans = TranslateGlobals(gvNameListFormat);

        // With A=1 and B=2, "$A$,$B$," translates to "1,2,"; with newLineAfter it is trimmed to
        // "1,2" and the line is ended, otherwise "1,2," is written as is with no line break.
        if (newLineAfter)
            sw.WriteLine(cmdStrTrans.TrimEnd(','));
        else
            sw.Write(cmdStrTrans);
        sw.Close();
        return true;
      }
      catch (Exception e)
      {
        // The writer is closed on the failure path as well, so the file is not left open.
        if (sw != null) sw.Close();
        DebugMessage.Write("ERROR", "RecordGVListToFile() failed:" + e.Message + "(" + e.Source + ").");

        return false;
      }
    }
    private string TranslateGlobals(string cmdStr)
    {
      int i, j;
      string gv;

      string cmdStrTrans = cmdStr;
      // Each pass finds the first '$' and the next '$' after it, and takes the text between them
      // as the variable name. For "C:\$DIR$\a.txt" with DIR = "out", the result is "C:\out\a.txt".
      while ((i = cmdStrTrans.IndexOf('$')) >= 0)
      {
        j = cmdStrTrans.IndexOf('$', i + 1);
        if (j >= 0)
        {
          gv = cmdStrTrans.Substring(i + 1, j - i - 1);
          string gvVal;

          if (!GlobalVariable.GetGlobalVariable(gv, out gvVal))
            throw new Exception("Failed to get global variable:" + gv);

          gv = "$" + gv + "$";
          // Replace swaps every occurrence of the same "$name$" token at once, so repeated names
          // are looked up only once.
          cmdStrTrans = cmdStrTrans.Replace(gv, gvVal);
        }
        else
        {
          // A '$' with no closing '$' after it is left in the string as literal text, and scanning
          // stops.
          break;
        }
      }
      return cmdStrTrans;
    }
  }
}
