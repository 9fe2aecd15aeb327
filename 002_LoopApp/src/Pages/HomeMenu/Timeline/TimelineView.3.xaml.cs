using FFImageLoading.Svg.Forms;
using Loop.App.ViewModels.Home;
using Loop.App.Views.Timeline;
using Loop.Core.Social.Timeline.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Timeline
{
  public partial class TimelineView
  {
    private DataTemplate CreateTimelinePollPostTemplate()
    {
      // The factory runs once per realized item, so each poll view gets its own set of command
      // bindings.
      return new DataTemplate(() =>
      {
        var pollPostView = new TimelinePollPostView();
        // The commands are read from Self's BindingContext rather than from the item's own
        // context, so every post reaches the same shared commands.
        pollPostView.SetBinding(TimelinePollPostView.TimelinePressedCommandProperty,
          new Binding("BindingContext.ShowTimelineOwnerProfileCommand", source: Self));
        pollPostView.SetBinding(TimelinePollPostView.PollVoteCommandProperty,
          new Binding("BindingContext.PollVoteCommand", source: Self));
        pollPostView.SetBinding(TimelinePollPostView.PollSwitchVoteCommandProperty,
          new Binding("BindingContext.PollSwitchVoteCommand", source: Self));
        pollPostView.SetBinding(TimelinePollPostView.HyperlinkPressedCommandProperty,
          new Binding("BindingContext.HyperlinkPressedCommand", source: Self));
        pollPostView.SetBinding(TimelinePollPostView.TextLongPressCommandProperty,
          new Binding("BindingContext.TextLongPressCommand", source: Self));
        return pollPostView;
      });
    }

    private DataTemplate CreateTodaysDutiesSkeletonTemplate()
    {
      
      // The fixed 137 height keeps the placeholder a constant size while duties load.
      return new DataTemplate(() => { return new StackLayout() 
      {
        Children =
        
          {
            new SvgCachedImage()
            {
              Source = "todays_duties_skeleton.svg",
            },
          },
        HeightRequest = 137,
        HorizontalOptions = LayoutOptions.FillAndExpand
      };});
    
    }
  }
}
