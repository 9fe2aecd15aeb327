/*
 * Displays one survey question and handles its edit button. When the binding context becomes a
 * SurveyQuestionModel, the view picks an icon by question type and fills its labels. A click
 * focuses the answer entry for free-text questions and otherwise passes the model to EditCommand.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

using Loop.App.Models.Messages;

namespace Loop.App.Views.Messages
{
    public partial class SurveyQuestionView : ContentView
    {
        /// <summary>
        /// Bindable so a page can supply the command; it has no default, so it starts null.
        /// </summary>
        public static readonly BindableProperty EditCommandProperty = BindableProperty.Create(
            nameof(EditCommand),
            typeof(ICommand),
            typeof(SurveyQuestionView));

        public SurveyQuestionView()
        {
            InitializeComponent();
        }

        void EditButtonClicked(object sender, EventArgs e)
        {
            if (BindingContext is SurveyQuestionModel model)
            {
                // Free-text answers are typed in place. Other types run the command, which is
                // skipped if it is unset or CanExecute(null) is false.
                if (model.Type == Core.Social.Premium.Dto.Surveys.QuestionType.Freetext)
                    AnswerEntry.Focus();
                else if (EditCommand?.CanExecute(null) == true)
                    EditCommand.Execute(model);
            }
        }

        public ICommand EditCommand
        {
            get => (ICommand)GetValue(EditCommandProperty);
            set => SetValue(EditCommandProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is SurveyQuestionModel model)
            {
                var editIcon = model.Type == Core.Social.Premium.Dto.Surveys.QuestionType.Freetext ?
                    Resources["EditAnswer"] :
                    Resources["ExpandQuestion"];
                // The cast expects both resource keys to hold ImageSource values.
                EditButton.Source = (ImageSource)editIcon;

                AnswerPlaceholderLabel.Text = model.AnswerPlaceholder;
                QuestionSpan.Text = model.Question;
                // Required questions get a trailing asterisk; optional ones show nothing.
                IsRequiredSpan.Text = model.IsRequired ? " *" : string.Empty;
            }
        }
    }
}
