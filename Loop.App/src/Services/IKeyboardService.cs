/*
 * Declares a single call that hides the on-screen keyboard.
 */
namespace Loop.App.Services
{
    public interface IKeyboardService
    {
        void HideKeyboard();
    }
}
