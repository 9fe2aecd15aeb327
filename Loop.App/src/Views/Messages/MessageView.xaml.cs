/*
 * A Xamarin.Forms content view bound to a chat message that exposes a bindable command for
 * hyperlink presses. Whenever its binding context changes to a ChatMessage, it starts the
 * link-preview step for that message without awaiting it.
 */
using System.Diagnostics.CodeAnalysis;
using Loop.App.Models.Messages;
using Loop.App.ViewModels.Messages;
using Loop.Core.Application.Utilities;
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages
{
  [SuppressMessage("ReSharper", "ParameterHidesMember")]
  [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
  [SuppressMessage("ReSharper", "AccessToModifiedClosure")]
  [SuppressMessage("ReSharper", "AccessToStaticMemberViaDerivedType")]
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class MessageView : ContentView
  {
    /// <summary>
    /// No default value is given, so the command stays null until it is set or bound.
    /// </summary>
    public static readonly BindableProperty HyperlinkPressedCommandProperty =
        BindableProperty.Create(
            propertyName: nameof(HyperlinkPressedCommand),
            returnType: typeof(IAsyncCommand<string>),
            declaringType: typeof(MessageView));

    public MessageView()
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

      if (BindingContext is ChatMessage message)
      {
        // Fire-and-forget keeps the context change from blocking. A context that is not a
        // ChatMessage, including null, skips the preview step.
        ChatViewModel.SetLinkPreviewForPost(message).SafeFireAndForget();
      }
    }
  }
}
