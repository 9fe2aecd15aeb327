/*
 * Extends IRefreshViewModel with a nullable, settable user profile id.
 */
using Loop.App.Mvvm;

namespace Loop.App.ViewModels.UserProfile
{
    public interface IUserProfileViewModel : IRefreshViewModel
    {
        int? UserProfileId { get; set; }
    }
}
