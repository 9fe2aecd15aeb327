namespace Loop.App.ViewModels.RequestDuty.Abstractions
{
    public interface IRequestDutyScrollActions
    {
        /// <summary>
        /// Lets the view model ask its view to scroll to the end.
        /// </summary>
        void ScrollToBottom();
    }
}
