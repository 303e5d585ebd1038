// Written for the build: the first commit names RALNOZA.QMSCT.Language.QMSCTMultiLanguageManger but lacks it.
using System.Globalization;
using MultiLanguageManger;

namespace RALNOZA.QMSCT.Language
{
    /// <summary>
    /// Holds the language of the QMSCT screens; setting it switches the culture the strings of
    /// CommonResource are read in.
    /// </summary>
    public class QMSCTMultiLanguageManger
    {
        public enum Language
        {
            ENGLISH,
            CHINESE,
            CHS = CHINESE
        }

        private Language currentLanguage = Language.ENGLISH;

        public Language CurrentLanguage
        {
            get { return currentLanguage; }
            set
            {
                currentLanguage = value;
                CommonResource.Culture = value == Language.CHINESE ? new CultureInfo("zh-CN") : CultureInfo.InvariantCulture;
            }
        }
    }
}
