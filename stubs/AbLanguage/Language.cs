// Stand-in for the AbLanguage library: a language file's description and the selected language.
using System.Globalization;

namespace AbLanguage.Model
{
    public class LanguageMeta
    {
        public string AssemblyName { get; set; }
        public string FilePath { get; set; }
    }
}

namespace AbLanguage
{
    public class LanguageManager
    {
        public bool IsGermanSelected => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de";
    }
}
