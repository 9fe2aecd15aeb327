using System;
using System.Globalization;
using Loop.App.Utilities;
using Loop.App.ViewModels.Newsfeed;
using Loop.Core.Social.Dto;
using Xamarin.Forms;

namespace Loop.App.Views.Timeline
{
    /// <summary>
    /// Shows one part of a feed post, named by the parameter: Body, LikeCount, CommentCount,
    /// Images (as media assets) or HasImages.
    /// </summary>
    public class FeedPostConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var post = value as IFeedPost;
            return parameter as string switch
            {
                "Body" => FeedPostContent.Body(post),
                "LikeCount" => FeedPostContent.LikeCount(post),
                "CommentCount" => FeedPostContent.CommentCount(post),
                "Images" => ImageHelpers.MediaAssetsFromUris(FeedPostContent.ImageUrls(post)),
                "HasImages" => FeedPostContent.ImageUrls(post).GetEnumerator().MoveNext(),
                _ => null
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
