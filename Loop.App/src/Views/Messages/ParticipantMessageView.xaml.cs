/*
 * A Xamarin.Forms view for a participant's chat message that exposes a bindable string-taking
 * async command and starts a link preview load whenever a ChatMessage becomes its binding context.
 */
using Loop.App.Models.Messages;
using Loop.Core.Application.Utilities;
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParticipantMessageView : ContentView
    {
        /// <summary>
        /// No default value is given, so the command stays null until a parent sets or binds it.
        /// </summary>
        public static readonly BindableProperty HyperlinkPressedCommandProperty = BindableProperty.Create(
            nameof(HyperlinkPressedCommand), typeof(IAsyncCommand<string>), typeof(ParticipantMessageView));

        public ParticipantMessageView()
        {
            InitializeComponent();
        }

        public IAsyncCommand<string> HyperlinkPressedCommand
        {
            get => (IAsyncCommand<string>)GetValue(HyperlinkPressedCommandProperty);
            set => SetValue(HyperlinkPressedCommandProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The preview task is not awaited, so binding is not held up. Contexts that are not a
            // ChatMessage, including null, skip it.
            if (BindingContext is ChatMessage model)
                ViewModels.Messages.ChatViewModel.SetLinkPreviewForPost(model).SafeFireAndForget();
        }
    }
}
