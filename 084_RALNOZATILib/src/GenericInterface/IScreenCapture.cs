/*
 * Saves the instrument screen to a named file as BMP or PNG.
 */
namespace RALNOZA.TILib.GenericInterface
{
    public enum IScreenCapture_FileFormat { BMP, PNG }

    public interface IScreenCapture
    {
        void SaveScreenToFile(IScreenCapture_FileFormat fileFormat, string filename);
    }
}
