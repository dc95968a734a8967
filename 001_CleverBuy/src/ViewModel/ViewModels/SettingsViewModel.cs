/*
 * Declares no members of its own; all it offers comes from BaseViewModel.
 */
using AbCommons.ViewModels;

namespace CleverBuy.ViewModel.ViewModels
{
    public class SettingsViewModel : BaseViewModel
    {
    }
}
