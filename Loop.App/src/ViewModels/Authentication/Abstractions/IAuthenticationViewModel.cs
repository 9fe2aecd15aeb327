/*
 * Declares one asynchronous sign-up entry point for an authentication view model.
 */
using System.Threading.Tasks;

namespace Loop.App.ViewModels.Authentication.Abstractions
{
    public interface IAuthenticationViewModel
    {
        Task SignUpAsync();
    }
}
