/*
 * Reusable Xamarin.Forms view that exposes bindable properties for a swap candidate (avatar,
 * initials, full name) and a status label, for XAML bindings to fill. The CLR properties only
 * forward to GetValue/SetValue, so bindings and code share one stored value. Two change callbacks
 * derive state from the incoming values. A new avatar recomputes the has-avatar flag. A new
 * visibility value is pushed straight onto the statusLabel element named in the XAML.
 */
using Microsoft.Extensions.Logging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Swaps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwapRequestsView : ContentView
    {
        /// <summary>
        /// The change callback keeps SwapCandidateHasAvatar in step with this value, so setting
        /// "a.png" makes it true and setting "  " makes it false.
        /// </summary>
        public static readonly BindableProperty SwapCandidateAvatarProperty = BindableProperty.Create(
            nameof(SwapCandidateAvatar),
            typeof(string),
            typeof(SwapRequestsView),
            propertyChanged: OnSwapCandidateAvatarChanged,
            defaultBindingMode: BindingMode.OneWay
        );

        /// <summary>
        /// Defaults to false, so the view reports no avatar until one is set. A direct set is
        /// overwritten the next time the avatar value changes.
        /// </summary>
        public static readonly BindableProperty SwapCandidateHasAvatarProperty = BindableProperty.Create(
            nameof(SwapCandidateHasAvatar),
            typeof(bool),
            typeof(SwapRequestsView),
            false,
            BindingMode.OneWay
        );

        public static readonly BindableProperty SwapCandidateInitialsProperty = BindableProperty.Create(
            nameof(SwapCandidateInitials),
            typeof(string),
            typeof(SwapRequestsView),
            defaultBindingMode: BindingMode.OneWay
        );

        public static readonly BindableProperty CandidateFullNameProperty = BindableProperty.Create(
            nameof(CandidateFullName),
            typeof(string),
            typeof(SwapRequestsView),
            defaultBindingMode: BindingMode.OneWay
        );

        public static readonly BindableProperty SwapStatusLabelTextProperty = BindableProperty.Create(
            nameof(SwapStatusLabelText),
            typeof(string),
            typeof(SwapRequestsView),
            defaultBindingMode: BindingMode.OneWay
        );

        /// <summary>
        /// Color.Default leaves the colour to the platform until a binding or setter supplies one.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color),
            typeof(Color),
            typeof(SwapRequestsView),
            Color.Default,
            BindingMode.OneWay
        );

        /// <summary>
        /// Defaults to false. Because the callback runs only when the value changes, the label
        /// keeps its visibility from the XAML until this property first differs from false.
        /// </summary>
        public static readonly BindableProperty IsStatusLabelVisibleProperty =
            BindableProperty.Create(
                nameof(IsStatusLabelVisible),
                typeof(bool),
                typeof(SwapRequestsView),
                false,
                BindingMode.Default,
                propertyChanged: OnStatusLabelVisiblePropertyChanged
            );

        public SwapRequestsView()
        {
            // Builds the XAML tree and assigns named elements such as statusLabel, which
            // OnStatusLabelVisiblePropertyChanged reads.
            InitializeComponent();
        }

        public string SwapCandidateAvatar
        {
            get => (string)GetValue(SwapCandidateAvatarProperty);
            set => SetValue(SwapCandidateAvatarProperty, value);
        }

        public bool SwapCandidateHasAvatar
        {
            get => (bool)GetValue(SwapCandidateHasAvatarProperty);
            set => SetValue(SwapCandidateHasAvatarProperty, value);
        }

        public string SwapCandidateInitials
        {
            get => (string)GetValue(SwapCandidateInitialsProperty);
            set => SetValue(SwapCandidateInitialsProperty, value);
        }

        public string CandidateFullName
        {
            get => (string)GetValue(CandidateFullNameProperty);
            set => SetValue(CandidateFullNameProperty, value);
        }

        public string SwapStatusLabelText
        {
            get => (string)GetValue(SwapStatusLabelTextProperty);
            set => SetValue(SwapStatusLabelTextProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public bool IsStatusLabelVisible
        {
            get => (bool)GetValue(IsStatusLabelVisibleProperty);
            set => SetValue(IsStatusLabelVisibleProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        private static void OnSwapCandidateAvatarChanged(
            BindableObject bindable,
            object oldValue,
            object newValue
        )
        {
            if (bindable is SwapRequestsView view)
            {
                // The "as" cast yields null for a non-string value, and IsNullOrWhiteSpace treats
                // null, empty and whitespace alike as no avatar.
                view.SwapCandidateHasAvatar = !string.IsNullOrWhiteSpace(newValue as string);
            }
        }

        private static void OnStatusLabelVisiblePropertyChanged(
            BindableObject bindable,
            object oldValue,
            object newValue
        )
        {
            // Values that are not bool fail the pattern match, and then the label's visibility
            // stays as it was.
            if (bindable is SwapRequestsView view && newValue is bool newBoolValue)
            {
                view.statusLabel.IsVisible = newBoolValue;
            }
        }
    }
}
