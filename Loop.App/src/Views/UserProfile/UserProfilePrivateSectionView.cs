/*
 * Shows one profile item as three stacked labels and picks their texts from the runtime type of
 * the binding context. OnBindingContextChanged builds a title, a detail and a dates text for each
 * known model type and hands them to Show, which hides the detail and dates labels whenever their
 * text is empty. Join merges two optional parts into one text. A null context, or one of any other
 * type, matches no case and leaves the labels as they were.
 */
using Loop.Core.Roster.Models.Personal;
using Xamarin.Forms;

namespace Loop.App.Views.UserProfile
{
    /// <summary>
    /// One item of the private part of a profile, whichever it is bound to: a posting in a unit, a
    /// skill or a work contract. Shows its name, what it belongs to and when it is valid.
    /// </summary>
    public class UserProfilePrivateSectionView : ContentView
    {
        private readonly Label _title = new Label { FontSize = 15 };
        private readonly Label _detail = new Label { FontSize = 13 };
        private readonly Label _dates = new Label { FontSize = 13 };

        public UserProfilePrivateSectionView()
        {
            _title.SetDynamicResource(Label.FontFamilyProperty, "InterSemiBold");
            _title.SetDynamicResource(Label.TextColorProperty, "DarkTextColor");
            _detail.SetDynamicResource(Label.TextColorProperty, "DarkGreyText");
            _dates.SetDynamicResource(Label.TextColorProperty, "DarkGreyText");
            Content = new StackLayout { Padding = new Thickness(15, 10), Spacing = 2, Children = { _title, _detail, _dates } };
        }

        /// <summary>
        /// Runs after each new binding context, so the labels follow the item they are bound to.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            switch (BindingContext)
            {
                case PersonPostingPerUnit posting:
                    Show(posting.PostingName, posting.UnitName, posting.ValidFromToDates);
                    break;
                case PersonSkillsModel skill:
                    Show(skill.Name, Join(skill.Type, skill.Cluster), Join(skill.ValidFrom, skill.ValidTo, " - "));
                    break;
                case WorkContractsModel contract:
                    // The enterprise contract name is the title, and the contract type is used
                    // only when that name is null, not when it is empty.
                    Show(contract.EnterpriseWorkContractName ?? contract.Type, Join(contract.Posting, contract.GradeWorkContractLongName),
                        Join(contract.ValidFrom, contract.ValidTo, " - "));
                    break;
            }
        }

        private void Show(string title, string detail, string dates)
        {
            _title.Text = title;
            _detail.Text = detail;
            // Hiding an empty label keeps a blank row out of the stack.
            _detail.IsVisible = !string.IsNullOrEmpty(detail);
            _dates.Text = dates;
            _dates.IsVisible = !string.IsNullOrEmpty(dates);
        }

        /// <summary>
        /// Joins only when both parts are non-empty; otherwise it returns first unless that is
        /// null, then second. For example ("Nurse", "") gives "Nurse" and (null, "ICU") gives
        /// "ICU", but ("", "ICU") gives "", because ?? skips only null.
        /// </summary>
        private static string Join(string first, string second, string separator = ", ")
        {
            return string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second) ? first ?? second : first + separator + second;
        }
    }
}
