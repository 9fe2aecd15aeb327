/*
 * A reusable view that exposes an image, a header, a message and a back-navigation flag as
 * bindable properties, so a host page can set them from XAML or bindings. Its compiled XAML reads
 * these values; the CLR properties only wrap GetValue and SetValue on the static property
 * descriptors.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Unconnected
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnconnectedInfoView : ContentView
    {
        /// <summary>
        /// Each descriptor is registered under its wrapper's name, so XAML bindings and code share
        /// one stored value per view instance; no default is given, so ImageSource, Header and
        /// Message start as null.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(UnconnectedInfoView));
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(string), typeof(UnconnectedInfoView));
        public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(UnconnectedInfoView));
        /// <summary>
        /// Because bool is a value type, this starts as false, so a host that never sets it gets a
        /// view that cannot go back.
        /// </summary>
        public static readonly BindableProperty CanGoBackProperty = BindableProperty.Create(nameof(CanGoBack), typeof(bool), typeof(UnconnectedInfoView));

        public UnconnectedInfoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Going through GetValue and SetValue, rather than a backing field, lets values set from
        /// bindings and from code land in one place and raise property-change notifications.
        /// </summary>
        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public string Header
        {
            get => (string)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        /// <summary>
        /// A screen opened from the menu can go back; a tab cannot.
        /// </summary>
        public bool CanGoBack
        {
            get => (bool)GetValue(CanGoBackProperty);
            set => SetValue(CanGoBackProperty, value);
        }
    }
}
