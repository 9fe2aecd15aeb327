/*
 * Adapts a user summary to the user-model and global-search interfaces, so the same object can
 * serve a likes list and search results.
 */
using Loop.App.Mvvm;
using Loop.Core.Common.Enums;
using Loop.Core.Common.Search;
using Loop.Core.Users;

namespace Loop.App.Models.Newsfeed
{
	public class UserLikeModel : BindableBase, IUserModel, IGlobalSearchProfileItem, IGlobalSearchItem
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Avatar { get; set; }
		public bool HasImage { get; set; }
		public int MutualConnections { get; set; }
		public bool IsSelected { get; set; }
		public bool IsModerator { get; set; }
		public int SingleCustomerId { get; set; }
		/// <summary>
		/// A get-only property with no initialiser, so it is always false.
		/// </summary>
		public bool CanAccessAdminPanel { get; }
		public MainMenuItemType MainMenuItemType { get; set; }
		public bool IsDeleted { get; set; }
		public UserLikeModel(UserProfileSummary user)
		{
			Id = user.Id;
			Name = user.Name;
			Avatar = user.ImageUrl;
			HasImage = !string.IsNullOrEmpty(Avatar);
			MutualConnections = user.MutualConnections;
			IsDeleted = user.IsDeleted;
		}

		public string ImageUrl
		{
			// ImageUrl and DisplayName write through to Avatar and Name; setting ImageUrl later
			// does not recompute HasImage.
			get => Avatar;
			set => Avatar = value;
		}
		public string DisplayName
		{
			get => Name;
			set => Name = value;
		}
		public bool HasAvatar => HasImage;
	}
}
