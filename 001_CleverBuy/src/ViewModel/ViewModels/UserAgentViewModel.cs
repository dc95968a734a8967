/*
 * Presents one user agent to the view and translates its name and short name through the
 * application's language service each time they are read. A language-change subscription raises
 * property changes for those two, so bound text is read again in the new language. Id and Value
 * pass through unchanged.
 */
using AbCommons.ViewModels;
using AbDefault;
using AbLanguage.Model;
using AbLog.Commons.Interfaces;
using CleverBuy.Model;

namespace CleverBuy.ViewModel.ViewModels
{
    public class UserAgentViewModel : BaseViewModel
    {
        private readonly IAbLog _log;
        private readonly UserAgent _userAgent;

        public string Id=> _userAgent.Id;

        public string Name => AbstractApplication.Language.GetTranslation(_userAgent.Name);

        public string ShortName => AbstractApplication.Language.GetTranslation(_userAgent.ShortName);

        public string Value => _userAgent.Value;

        public UserAgentViewModel(IAbLog log, UserAgent userAgent)
        {
            // In the designer nothing is stored or subscribed, so every property getter would
            // throw on the null user agent.
            if (AntiBrowserSpyLibrary.Utils.HelpProvider.IsDesign)
                    return;

            _log = log;
            _userAgent = userAgent;
            AbstractApplication.Language.LanguageChanged += OnLanguageChanged;
        }

        private void OnLanguageChanged(LanguageMeta newLanguage)
        {
            InvokePropertyChanged(nameof(Name));
            InvokePropertyChanged(nameof(ShortName));
        }
    }
}
