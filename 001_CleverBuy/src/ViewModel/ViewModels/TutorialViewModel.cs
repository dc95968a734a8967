/*
 * Tracks which of three tutorial pages is shown by holding that page's view name in SelectedView
 * for a view to bind to. The page command takes the page number as a string parameter and switches
 * the name. Numbers other than 1 to 3 fall back to the first page.
 */
using System;
using System.Windows;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using AntiBrowserSpyLibrary.Utils;
using CleverBuy.View;

namespace CleverBuy.ViewModel.ViewModels
{
    public class TutorialViewModel : BaseViewModel
    {
        private string _selectedView;
        /// <summary>
        /// Never assigned in this class, so it keeps the enum default of Visible until another
        /// class sets it.
        /// </summary>
        private Visibility _settingButtonVisibility;
        public string SelectedView
        {
            get => _selectedView;
            set => SetProperty(ref _selectedView, value);
        }

        public Visibility SettingButtonVisibility
        {
            get => _settingButtonVisibility;
            set => SetProperty(ref _settingButtonVisibility, value);
        }

        public ICommand ShowPageCommand { get; set; }

        /// <summary>
        /// These view names are instance read-only fields, and SelectedView always holds one of
        /// them once the constructor has run.
        /// </summary>
        public readonly string Tutorial1View = "Tutorial1";
        public readonly string Tutorial2View = "Tutorial2";
        public readonly string Tutorial3View = "Tutorial3";

        public TutorialViewModel()
        {
            // In the designer the constructor returns early, leaving ShowPageCommand and
            // SelectedView null.
            if (HelpProvider.IsDesign)
            {
                return;
            }

            InitCommands();

            SelectedView = Tutorial1View;
        }

        private void InitCommands()
        {
            ShowPageCommand = new RelayCommand(ShowPage);
        }

        private void ShowPage(object obj)
        {
            // A null parameter leaves the current page unchanged.
            if(obj == null) return;
            // A non-string parameter throws InvalidCastException, and text that is not a number
            // throws FormatException. For example, "2" selects Tutorial2View, while "7" falls
            // through to the default and selects Tutorial1View.
            var tutorial = Int32.Parse((string)obj);
            switch (tutorial)
            {
                case 1:
                    SelectedView = Tutorial1View;
                    break;
                case 2:
                    SelectedView = Tutorial2View;
                    break;
                case 3:
                    SelectedView = Tutorial3View;
                    break;
                default:
                    SelectedView = Tutorial1View;
                    break;
            }
        }
    }
}
