/*
 * Wraps a user profile summary as a group member cell. It records whether the user is an admin and
 * how the admin and member roles were assigned, and those origins decide whether the member can be
 * removed from the selected tab.
 */
using Loop.App.Models.Pages;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Users;

namespace Loop.App.Models.Groups
{
	public class GroupMember : IUserCell
	{
		public bool HasImage { get; set; }
		public bool IsAdmin { get; set; }
		public UserProfileSummary User { get; set; }
		public GroupUserOriginType AdminOrigin { get; set; }
		public GroupUserOriginType MemberOrigin { get; set; }

		public GroupMember()
		{
		}

		/// <summary>
		/// AdminOrigin and MemberOrigin are not set here, so removal checks see the enum's default
		/// value.
		/// </summary>
		public GroupMember(UserProfileSummary user, bool isAdmin = false)
		{
			User = user;
			IsAdmin = isAdmin;
			HasImage = user.HasImage;
		}

		/// <summary>
		/// Only id, name, image URL and mutual connections are copied into the new summary; its
		/// other fields keep their defaults.
		/// </summary>
		public GroupMember(ApiProfileSummary user)
		{
			User = new UserProfileSummary
			{
				Id = user.Id,
				Name = user.Name,
				ImageUrl = user.ImageUrl,
				MutualConnections = user.MutualConnections
			};
			HasImage = user.HasImage;
			IsAdmin = user.IsAdmin;
			AdminOrigin = user.AdminOrigin;
			MemberOrigin = user.MemberOrigin;
		}

		public bool CanBeRemovedFromGroup(bool adminTabSelected)
		{
			// Removal is allowed only when the role on the selected tab has origin Manual. Any
			// other origin cannot be removed here.
			return adminTabSelected ? AdminOrigin == GroupUserOriginType.Manual : MemberOrigin == GroupUserOriginType.Manual;
		}
	}
}
