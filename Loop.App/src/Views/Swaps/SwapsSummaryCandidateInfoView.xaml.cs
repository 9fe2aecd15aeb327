/*
 * Displays a swap candidate's avatar, initials, full name and grade through five bindable
 * properties that the compiled XAML layout can bind to. Only the avatar property has a change
 * callback, and it recomputes SwapCandidateHasAvatar, so the flag follows whatever avatar value is
 * bound and callers need not set it themselves.
 */
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Forms;
using Loop.App.Views.Users;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Grid = Xamarin.Forms.Grid;

namespace Loop.App.Views.Swaps
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwapsSummaryCandidateInfoView : ContentView
    {
        /// <summary>
        /// Binds one way by default. Its propertyChanged callback runs only when the value actually
        /// changes, and each change rewrites SwapCandidateHasAvatar.
        /// </summary>
        public static readonly BindableProperty SwapCandidateAvatarProperty =
            BindableProperty.Create(propertyName: nameof(SwapCandidateAvatar),
                                    returnType: typeof(string),
                                    declaringType: typeof(SwapsSummaryCandidateInfoView),
                                    defaultValue: default(string),
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: OnSwapCandidateAvatarChanged);

        /// <summary>
        /// Defaults to false, which matches the null avatar default, so the flag agrees with the
        /// avatar before any value is set. A value set here directly is overwritten on the next
        /// avatar change.
        /// </summary>
        public static readonly BindableProperty SwapCandidateHasAvatarProperty =
            BindableProperty.Create(propertyName: nameof(SwapCandidateHasAvatar),
                                    returnType: typeof(bool),
                                    declaringType: typeof(SwapsSummaryCandidateInfoView),
                                    defaultValue: false);

        /// <summary>
        /// This property and the name and grade properties are plain strings with a null default
        /// and no change callback, so they only hold values for binding.
        /// </summary>
        public static readonly BindableProperty SwapCandidateInitialsProperty =
            BindableProperty.Create(propertyName: nameof(SwapCandidateInitials),
                                    returnType: typeof(string),
                                    declaringType: typeof(SwapsSummaryCandidateInfoView),
                                    defaultValue: default(string));

        public static readonly BindableProperty CandidateFullNameProperty =
            BindableProperty.Create(propertyName: nameof(CandidateFullName),
                                    returnType: typeof(string),
                                    declaringType: typeof(SwapsSummaryCandidateInfoView),
                                    defaultValue: default(string));

        public static readonly BindableProperty CandidateGradeProperty =
            BindableProperty.Create(propertyName: nameof(CandidateGrade),
                                    returnType: typeof(string),
                                    declaringType: typeof(SwapsSummaryCandidateInfoView),
                                    defaultValue: default(string));

        public SwapsSummaryCandidateInfoView()
        {
            // Builds the view's compiled XAML tree; this must run before any element defined in
            // the markup is used.
            InitializeComponent();
        }

        public string SwapCandidateAvatar
        {
            get { return (string)GetValue(SwapCandidateAvatarProperty); }
            set { SetValue(SwapCandidateAvatarProperty, value); }
        }

        public bool SwapCandidateHasAvatar
        {
            get { return (bool)GetValue(SwapCandidateHasAvatarProperty); }
            set { SetValue(SwapCandidateHasAvatarProperty, value); }
        }

        public string SwapCandidateInitials
        {
            get { return (string)GetValue(SwapCandidateInitialsProperty); }
            set { SetValue(SwapCandidateInitialsProperty, value); }
        }

        public string CandidateFullName
        {
            get { return (string)GetValue(CandidateFullNameProperty); }
            set { SetValue(CandidateFullNameProperty, value); }
        }

        public string CandidateGrade
        {
            get { return (string)GetValue(CandidateGradeProperty); }
            set { SetValue(CandidateGradeProperty, value); }
        }

        /// <summary>
        /// Only forwards to the base class and adds no behavior of its own.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Static callback shared by all instances; the bindable argument is the instance whose
        /// avatar changed.
        /// </summary>
        private static void OnSwapCandidateAvatarChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // For example, null, "" or "  " gives false and "avatar.png" gives true; a non-string
            // value becomes null through the as cast and also gives false.
            if (bindable is SwapsSummaryCandidateInfoView control)
                control.SwapCandidateHasAvatar = !string.IsNullOrWhiteSpace(newValue as string);
        }
    }
}
