/*
 * Holds a folder name together with an integer ID.
 */
using System.Windows.Controls;

namespace RALNOZA.QTMApplication.Parameters
{
    public class paramRelation
    {
        public string FolderName;
        public int ID;
    }
    
}
