namespace Loop.App.Views.Common
{
    using Framework.Commands;
    using Styling;
    using Utilities;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlusButtonView : ContentView
    {
        /// <summary>
        /// Bindable so the ring's TouchEffect.Command, bound through x:Reference to this control,
        /// follows the command a page sets. It stays null until one is set.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(IAsyncCommand), typeof(PlusButtonView));

        /// <summary>
        /// Initializes a new instance of the <see cref="PlusButtonView" /> class.
        /// </summary>
        public PlusButtonView()
        {
            // Builds the XAML layout, which contains that command binding.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the current command.
        /// </summary>
        /// <value>The current command.</value>
        public IAsyncCommand Command
        {
            get => (IAsyncCommand)this.GetValue(CommandProperty);
            set => this.SetValue(CommandProperty, value);
        }
    }
}
