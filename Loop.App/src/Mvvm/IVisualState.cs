namespace Loop.App.Mvvm
{
    /// <summary>
    /// The state a screen shows, which the models working for it set: busy, or needing a reload.
    /// </summary>
    public interface IVisualState
    {
        bool IsBusy { get; set; }

        bool NeedsRefresh { get; set; }
    }
}
