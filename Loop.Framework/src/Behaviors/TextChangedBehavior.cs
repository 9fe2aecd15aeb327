using Xamarin.Forms;

namespace Loop.Framework.Behaviors
{
    /// <summary>
    /// Searches as the user types: every change of a search bar's text runs its search command
    /// with the new text.
    /// </summary>
    public class TextChangedBehavior : Behavior<SearchBar>
    {
        protected override void OnAttachedTo(SearchBar bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(SearchBar bindable)
        {
            bindable.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(bindable);
        }

        private static void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var command = ((SearchBar)sender).SearchCommand;
            if (command?.CanExecute(e.NewTextValue) == true)
            {
                command.Execute(e.NewTextValue);
            }
        }
    }
}
