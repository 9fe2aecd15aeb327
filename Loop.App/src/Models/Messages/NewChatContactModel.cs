/*
 * Selectable contact row for starting a new chat, copied from a user summary. Its selection and
 * first-cell flags raise change notifications, and the toggle command runs an action supplied by
 * the caller.
 */
using System;
using Loop.App.Mvvm;
using Loop.Core.Users;
using Xamarin.Forms;

namespace Loop.App.Models.Messages
{
	public class NewChatContactModel : BindableBase
	{
		private bool isSelected;
		private bool isFirstCell;
		private Command toggleSelectedCommand;

		public int Id { get; set; }
		public string Name { get; set; }
		public string Avatar { get; set; }
		public bool HasImage { get; set; }
		public string Description { get; set; }

		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				SetProperty(ref isSelected, value);
			}
		}

		public bool IsFirstCell
		{
			get { return isFirstCell; }
			set
			{
				SetProperty(ref isFirstCell, value);
			}
		}

		public Command ToggleSelectedCommand
		{
			get { return toggleSelectedCommand; }
			set
			{
				SetProperty(ref toggleSelectedCommand, value);
			}
		}

		public NewChatContactModel(UserProfileSummary user, Action toggleSelectAction, bool isSelected = false)
		{
			Id = user.Id;
			Name = user.Name;
			Avatar = user.ImageUrl; 
			HasImage = false;
			// HasImage is true only when the avatar URL is non-empty.
			HasImage = !string.IsNullOrEmpty(Avatar);
			Description = "";
			IsSelected = isSelected;
			IsFirstCell = false;
			// The command is built without a can-execute check, so it is always enabled.
			ToggleSelectedCommand = new Command(toggleSelectAction);
		}
	}
}
