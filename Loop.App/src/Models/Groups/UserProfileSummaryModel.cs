/*
 * Copies id, name and image address from either user summary type into one selectable row.
 * Equality and hash both rest on the id alone, so Contains, Remove or a hash set see two rows for
 * one person as equal whatever their tick.
 */
using Loop.App.Mvvm;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.App.Models.Users
{
    /// <summary>
    /// A person offered for selection, with its tick; two are the same person when their ids are.
    /// </summary>
    public class UserProfileSummaryModel : BindableBase
    {
        private bool _isSelected;

        public UserProfileSummaryModel(UserProfileSummary user)
        {
            Id = user.Id;
            Name = user.Name;
            ImageUrl = user.ImageUrl;
        }

        public UserProfileSummaryModel(ApiProfileSummary user)
        {
            Id = user.Id;
            Name = user.Name;
            ImageUrl = user.ImageUrl;
        }

        public int Id { get; }

        public string Name { get; }

        public string ImageUrl { get; }

        public bool HasImage => !string.IsNullOrWhiteSpace(ImageUrl);

        /// <summary>
        /// Neither constructor sets it; the caller fills it in.
        /// </summary>
        public string AutomationName { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public override bool Equals(object obj) => obj is UserProfileSummaryModel other && other.Id == Id;

        public override int GetHashCode() => Id;
    }
}
