using System.Windows;

namespace CleverBuy.View
{
    /// <summary>
    /// Shown as a dialog; its button closes it.
    /// </summary>
    public partial class TrialRunningScreen : Window
    {
        public TrialRunningScreen()
        {
            InitializeComponent();
        }
    }
}
