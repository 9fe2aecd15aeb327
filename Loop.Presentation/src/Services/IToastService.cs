/*
 * Declares a single call that shows a short toast message built from text.
 */
namespace Loop.Presentation.Services
{
    public interface IToastService
    {
        void OpenToast(string text);        
    }
}
