using Loop.App.Mvvm;
using Loop.Core.Users;

namespace Loop.App.Models.Pages
{
    /// <summary>
    /// A person offered as an admin, who the user can select.
    /// </summary>
    public class AdminCell : BindableBase, IUserCell
    {
        private bool _isSelected;

        public UserProfileSummary User { get; set; }

        /// <summary>
        /// What a screen reader says for the row.
        /// </summary>
        public string AutomationName { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
