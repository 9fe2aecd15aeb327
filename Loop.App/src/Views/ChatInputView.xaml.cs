/*
 * A chat message input that passes text between a bindable Text property and a platform-chosen
 * Editor, and forwards send, image and file taps to bound commands once CanExecute allows. Editor
 * size changes feed UpdateState, which tracks the first one-line height, sets the editor width
 * once, keeps a rough line count and shows a collapse button past two lines. On focus the image
 * button is hidden and its space goes to the editor; unfocus gives that space back, collapses the
 * editor and, if there is text, shows it in a label instead. TextPropertyChanged keeps the editor,
 * label, send colour and character counter in step with Text.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using Loop.App.Utilities;
using System.Threading.Tasks;

namespace Loop.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatInputView : ContentView
    {
        /// <summary>
        /// Limit applied to the editor and counter on focus when the character counter is off;
        /// MaxMessageLength is used when it is on.
        /// </summary>
        private const int MaxLength = 255;
        private const int MaxMessageLength = 4000;

        /// <summary>
        /// Static, so one value is shared by every ChatInputView; it is copied from the focused
        /// instance's CharacterCountEnabled and read by the static TextPropertyChanged to decide
        /// counter visibility.
        /// </summary>
        private static bool _characterCountEnabled;

        public static readonly BindableProperty CharacterCountEnabledProperty = BindableProperty.Create(nameof(CharacterCountEnabled), typeof(bool), typeof(ChatInputView), false);
        /// <summary>
        /// TwoWay so typing, written back through MessageEditorTextChanged, reaches the binding
        /// source; the change callback pushes the value into the editor and label.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ChatInputView), null, BindingMode.TwoWay, propertyChanged: TextPropertyChanged);
        /// <summary>
        /// The callback only repaints the send frame while Text is non-empty; otherwise
        /// DisableButtonColor stays.
        /// </summary>
        public static readonly BindableProperty SendButtonColorProperty = BindableProperty.Create(nameof(SendButtonColor), typeof(Color), typeof(ChatInputView), default(Color), propertyChanged: ColorPropertyChanged);
        public static readonly BindableProperty DisableButtonColorProperty = BindableProperty.Create(nameof(DisableButtonColor), typeof(Color), typeof(ChatInputView), default(Color));
        public static readonly BindableProperty SendCommandProperty = BindableProperty.Create(nameof(SendCommand), typeof(ICommand), typeof(ChatInputView), default(ICommand), BindingMode.OneWay);
        public static readonly BindableProperty AddImageCommandProperty = BindableProperty.Create(nameof(AddImageCommand), typeof(ICommand), typeof(ChatInputView), default(ICommand), BindingMode.OneWay);
        public static readonly BindableProperty AddFileCommandProperty = BindableProperty.Create(nameof(AddFileCommand), typeof(ICommand), typeof(ChatInputView), default(ICommand), BindingMode.OneWay);

        /// <summary>
        /// Exposes editor focusing as a delegate that callers can invoke without a reference to the
        /// editor.
        /// </summary>
        public Action FocusEditor => OnFocusEditor;
        private void OnFocusEditor()
        {
            _editor.Focus();
        }

        public bool CharacterCountEnabled
        {
            get => (bool)GetValue(CharacterCountEnabledProperty);
            set => SetValue(CharacterCountEnabledProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color SendButtonColor
        {
            get => (Color)GetValue(SendButtonColorProperty);
            set => SetValue(SendButtonColorProperty, value);
        }

        public Color DisableButtonColor
        {
            get => (Color)GetValue(DisableButtonColorProperty);
            set => SetValue(DisableButtonColorProperty, value);
        }

        public ICommand SendCommand
        {
            get => (ICommand)GetValue(SendCommandProperty);
            set => SetValue(SendCommandProperty, value);
        }

        public ICommand AddImageCommand
        {
            get => (ICommand)GetValue(AddImageCommandProperty);
            set => SetValue(AddImageCommandProperty, value);
        }

        public ICommand AddFileCommand
        {
            get => (ICommand)GetValue(AddFileCommandProperty);
            set => SetValue(AddFileCommandProperty, value);
        }

        /// <summary>
        /// Estimated number of text lines, adjusted from height changes in UpdateState.
        /// </summary>
        private int _numberOfLines = 1;
        /// <summary>
        /// -1 means the per-line height has not been computed yet.
        /// </summary>
        private double _unitDiff = -1;
        private bool _isExpanded;
        private bool _isWidthSet;
        private double _oneLineEditorHeight;
        /// <summary>
        /// Set on unfocus; a positive value tells the next focus to reset HeightRequest to -1 so
        /// the editor sizes itself again.
        /// </summary>
        private double _lastEditorHeight = 0;
        private double _previousEditorHeight;
        private double _fileAttachmentWidth;
        private double _imageAttachmentWidth;
        private Editor _editor;

        public ChatInputView()
        {
            InitializeComponent();

            // All later code works through _editor, so only the platform's own editor is sized,
            // focused and shown.
            _editor = Device.RuntimePlatform == Device.iOS ? iOSMessageEditor : AndroidMessageEditor;
        }

        private void FocusedEditor(object sender, EventArgs e)
        {
            _editor.Focus();
        }

        private async void OnSendTapped(object sender, EventArgs e)
        {
            // CanExecute is checked first; the editor is unfocused, which runs the unfocus layout
            // changes, and 300 ms pass before the command runs.
            if (SendCommand != null && SendCommand.CanExecute(null))
            {
                _editor.Unfocus();
                await Task.Delay(300);
                SendCommand?.Execute(null);
            }            
        }

        private void OnImageAttachmentButtonClicked(object sender, EventArgs e)
        {
            if (AddImageCommand != null && AddImageCommand.CanExecute(null))
            {
                AddImageCommand?.Execute(null);
            }
        }

        private void OnFileAttachmentButtonClicked(object sender, EventArgs e)
        {
            if (AddFileCommand != null && AddFileCommand.CanExecute(null))
            {
                AddFileCommand?.Execute(null);
            }
        }

        private void MessageEditorTextChanged(object sender, TextChangedEventArgs e)
        {
            // Writing Text triggers TextPropertyChanged, which writes the same value back into the
            // editor.
            Text = e.NewTextValue;
        }

        private void OnCollapseButtonClicked(object sender, EventArgs e)
        {
            CollapseEditor();
        }

        private void OnMessageEditorSizeChanged(object sender, EventArgs e)
        {
            if (sender is View view)
            {
                UpdateState(view);
            }
        }

        private void UpdateState(View view)
        {
            var currentHeight = view.Height;

            // The first positive height seen is taken as the one-line height that CollapseEditor
            // later restores.
            if (_oneLineEditorHeight == 0 && currentHeight > 0)
            {
                _oneLineEditorHeight = currentHeight;
            }

            // The width needs laid-out sizes, so it is computed on the first size change and not
            // again.
            if (!_isWidthSet)
            {
                _editor.WidthRequest = CalculateEditorWidth();
                _isWidthSet = true;
            }

            // Any growth enables the button here, but the call after the line count replaces this
            // with the count-based result.
            if (_previousEditorHeight > 0 && currentHeight > _previousEditorHeight)
            {
                ChangeStateOfCollapseButton(true);
            }

            if (_previousEditorHeight > 0)
            {
                var heightDiff = currentHeight - _previousEditorHeight;
                if (heightDiff > 0)
                {
                    if (_unitDiff == -1)
                    {
                        // Line height is taken as 1.2 times the font size, e.g. 16.8 for size 14.
                        _unitDiff = (_editor.FontSize * 1.2);
                    }
                    // Convert.ToInt32 rounds to nearest: growing 40 to 74 with a 16.8 unit gives
                    // 34/16.8 ≈ 2.02, adding 2 lines (1 to 3) and showing the collapse button; a
                    // 5-unit change rounds to 0.
                    _numberOfLines += Convert.ToInt32(heightDiff/_unitDiff);
                }
                else
                {
                    // Shrinking subtracts in the same way; a zero difference also lands here and
                    // subtracts nothing.
                    _numberOfLines -= Convert.ToInt32(Math.Abs(heightDiff)/_unitDiff);
                }
            }

            ChangeStateOfCollapseButton(_numberOfLines > 2);

            _previousEditorHeight = currentHeight;
        }

        private void OnMessageEditorFocused(object sender, FocusEventArgs e)
        {   
            // The image button is hidden while typing; its width and the frame's right padding go
            // to the editor, less the send button's requested width and margins.
            ImageAttachmentButton.IsVisible = false;

            var spacingRight = MessageFrame.Padding.Right;
            var currentSendButtonWidth = SendFrame.WidthRequest + SendFrame.Margin.Left + SendFrame.Margin.Right;

            _editor.WidthRequest = _editor.WidthRequest + _imageAttachmentWidth + spacingRight - currentSendButtonWidth;

            if (_lastEditorHeight > 0)
            {
                _editor.HeightRequest = -1;
            }

            _characterCountEnabled = CharacterCountEnabled;

            // Editor and counter get the same limit so the counter matches what can be typed.
            _editor.MaxLength = ViewCharacterCounter.MaxContentLength = _characterCountEnabled ? MaxMessageLength : MaxLength;

            // Swaps the preview label back out for the editor that unfocus may have hidden.
            _editor.IsVisible = true;
            lblTest.IsVisible = false;
            lblTest.Text = string.Empty;

            UpdateState(_editor);
        }

        private void OnMessageEditorUnfocused(object sender, FocusEventArgs e)
        {
            ImageAttachmentButton.IsVisible = true;

            var spacingRight = MessageFrame.Padding.Right;
            // Uses the send frame's laid-out Width, where focus used WidthRequest.
            var currentSendButtonWidth = SendFrame.Width + SendFrame.Margin.Left + SendFrame.Margin.Right;

            // The label takes the editor's focused width before the editor width is restored.
            lblTest.WidthRequest = _editor.WidthRequest;
            _editor.WidthRequest = _editor.WidthRequest - _imageAttachmentWidth - spacingRight + currentSendButtonWidth;           
            _lastEditorHeight = _editor.Height;

            // The editor is collapsed to one line and the collapse button hidden, whatever the
            // line count.
            CollapseEditor();
            ChangeStateOfCollapseButton(false);

            // Non-empty text is shown in the label while unfocused; empty text leaves the editor
            // visible.
            if (!string.IsNullOrEmpty(_editor.Text))
            {
                _editor.IsVisible = false;
                lblTest.IsVisible = true;
                lblTest.Text = _editor.Text;
            }
        }

        private double CalculateEditorWidth()
        {
            // The attachment widths are stored so focus and unfocus can move the image button's
            // space to and from the editor.
            _fileAttachmentWidth = FileAttachmentButton.Width + FileAttachmentButton.Margin.Left + FileAttachmentButton.Margin.Left;
            _imageAttachmentWidth = ImageAttachmentButton.Width + ImageAttachmentButton.Margin.Left + ImageAttachmentButton.Margin.Left;

            var inputFrameInternalWidth = MessageFrame.Padding.Left + MessageFrame.Padding.Right + MessageFrame.Margin.Left + MessageFrame.Margin.Right;

            // Grid width minus its margins and padding, both attachment widths and the message
            // frame's padding and margins.
            return ContainerGrid.Width - ContainerGrid.Margin.Left - ContainerGrid.Margin.Right - ContainerGrid.Padding.Left - ContainerGrid.Padding.Right - _fileAttachmentWidth - _imageAttachmentWidth - inputFrameInternalWidth;
        }

        private void CollapseEditor()
        {
            // Sets the height to the captured one-line height, which is 0 if no positive height
            // has been seen yet.
            _editor.HeightRequest = _oneLineEditorHeight;
        }

        private void ChangeStateOfCollapseButton(bool activate)
        {
            // Enabled, visible and _isExpanded always change together.
            CollapseButton.IsEnabled = activate;
            CollapseButton.IsVisible = activate;
            _isExpanded = activate;
        }

        private static void ColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ChatInputView chatInputView && newValue is Color color)
            {
                if (!string.IsNullOrEmpty(chatInputView.Text))
                {
                    chatInputView.SendFrame.BackgroundColor = color;
                }
            }
        }

        /// <summary>
        /// Runs for every Text change, both from bindings and from typing.
        /// </summary>
        private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ChatInputView chatInputView)
            {
                var newText = (string)newValue;

                // The label always mirrors the text, so it is current whenever unfocus shows it.
                chatInputView._editor.Text = newText;
                chatInputView.lblTest.Text = newText;

                // Empty text always shows the editor so the user can type.
                if (string.IsNullOrEmpty(newText))
                {
                    chatInputView.lblTest.IsVisible = false;
                    chatInputView._editor.IsVisible = true;
                }

                if (string.IsNullOrEmpty((string)newValue))
                {
                    // Empty text uses the disabled colour and hides the counter.
                    chatInputView.SendFrame.BackgroundColor = chatInputView.DisableButtonColor;
                    chatInputView.ViewCharacterCounter.IsVisible = false;
                }
                else
                {
                    chatInputView.SendFrame.BackgroundColor = chatInputView.SendButtonColor;
                    // The counter shows only if the last focused instance had counting enabled,
                    // and receives the current length.
                    chatInputView.ViewCharacterCounter.IsVisible = _characterCountEnabled;
                    chatInputView.ViewCharacterCounter.ContentLength = newText.Length;
                }
            }
        }
    }
}
