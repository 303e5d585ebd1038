/*
 * Holds a folder name and an integer ID, which start as null and 0.
 */
namespace RALNOZA.QTMApplication
{
    public class paramRelation
    {
        public string FolderName;
        public int ID;

        public paramRelation()
        {
        }
    }

}
