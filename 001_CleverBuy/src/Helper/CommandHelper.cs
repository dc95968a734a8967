/*
 * Exposes one shared instance of each of four command types as static read-only fields, created
 * once when the class is first used, so every reference to a field reads the same command object.
 */
using CleverBuy.ViewModel.Commands;

namespace CleverBuy.Helper
{
    public static class CommandHelper
    {
        public static readonly CloseApplicationCommand CloseApplication = new CloseApplicationCommand();
        public static readonly AbDefault.ViewModel.Commands.ShowApplicationCommand ShowApplication = new AbDefault.ViewModel.Commands.ShowApplicationCommand();
        public static readonly MinimizeApplicationCommand MinimizeApplication = new MinimizeApplicationCommand();
        public static readonly ToggleApplicationSizeCommand ToggleApplication = new ToggleApplicationSizeCommand();
    }
}
