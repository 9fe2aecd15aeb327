using Loop.Core.Social.Timeline.Models;
using Xamarin.Forms;

namespace Loop.App.Views.Timeline
{
    /// <summary>
    /// Polls get the poll template, every other post the post template.
    /// </summary>
    public class TimelinePostDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TimelinePostDataTemplate { get; set; }

        public DataTemplate TimelinePollPostDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
            (item as TimelinePostModel)?.Poll != null ? TimelinePollPostDataTemplate : TimelinePostDataTemplate;
    }
}
