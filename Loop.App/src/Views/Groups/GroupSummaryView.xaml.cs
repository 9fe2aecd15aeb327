/*
 * Renders a group's summary card from its binding context. When the context changes to a group
 * summary model or a global search group item, the view fills in its image or initials, name,
 * privacy icon, member count and admin badge in code rather than through bindings. The two
 * bindable properties are read only at that moment, so they must be set before the binding context
 * for their values to take effect.
 */
using Loop.Core.Common.Enums;
using Loop.Core.Common.Search;
using Loop.Core.Social.Dto;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SR = Loop.App.Resources.AppResources;
namespace Loop.App.Views.Groups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupSummaryView : ContentView
    {
        /// <summary>
        /// Defaults to true, so the description stack shows unless a page turns it off.
        /// </summary>
        public static BindableProperty IsDescriptionVisibleProperty = BindableProperty.Create(nameof(IsDescriptionVisible), typeof(bool), typeof(GroupSummaryView), true, BindingMode.OneWay);
        public static BindableProperty IsMyGroupProperty = BindableProperty.Create(nameof(IsMyGroup), typeof(bool), typeof(GroupSummaryView), false, BindingMode.OneWay);

        public GroupSummaryView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is IGroupSummaryModel groupModel)
            {
                SetContent(groupModel);
            }
            else if (BindingContext is IGlobalSearchGroupItem item)
            {
                SetContent(item);
            }
        }

        private void SetContent(IGlobalSearchGroupItem groupModel)
        {
            // Exactly one of the image and the initials placeholder is shown and enabled,
            // depending on HasImage.
            GroupImage.IsVisible = groupModel.HasImage;
            GroupImage.IsEnabled = groupModel.HasImage;
            UserInitials.IsVisible = !groupModel.HasImage;
            UserInitials.IsEnabled = !groupModel.HasImage;
            if (groupModel.HasImage)
                GroupImage.Source = groupModel.ImageUrl;
            else
                UserInitials.FullName = groupModel.Name;
            NameLabel.Text = groupModel.Name;
            DescriptionStack.IsVisible = IsDescriptionVisible;
            ClosedGroup.IsVisible = groupModel.Private;
            OpenGroup.IsVisible = !groupModel.Private;
            DescriptionLabel.Text = GetMembersString(groupModel.Members);

            // The badge shows when either the page flags the group as the user's own or the
            // membership status is Admin.
            if (IsMyGroup || groupModel.GroupMembershipStatus == GroupMembershipStatus.Admin)
                MyGroup.IsVisible = true;
            else
                MyGroup.IsVisible = false;
        }

        /// <summary>
        /// The singular resource is used only for exactly one member; 0 gives "0" followed by the
        /// plural resource.
        /// </summary>
        private string GetMembersString(int num) => num == 1 ? @$"1 { SR.Member }" : @$"{num} { SR.Members }";

        public bool IsDescriptionVisible { get => (bool)GetValue(IsDescriptionVisibleProperty); set => SetValue(IsDescriptionVisibleProperty, value); }

        public bool IsMyGroup { get => (bool)GetValue(IsMyGroupProperty); set => SetValue(IsMyGroupProperty, value); }
    }
}
