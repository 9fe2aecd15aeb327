/*
 * A Json.NET converter that turns one feed post object into the matching IFeedPost class. ReadJson
 * loads the object and reads its numeric PostType. It then picks a concrete class by comparing
 * that number with each class's FeedPostType constant, and falls back to UnrecognisedPostDto when
 * none matches. CanWrite is false, so serialisation does not go through this converter.
 */
using Loop.Core.Social.Premium.Dto.Poll;
using Loop.Core.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class FeedPostConverter: JsonConverter
    {
        /// <summary>
        /// FeedPost Object Types
        /// </summary>
        private static readonly Type FeedPostType = typeof(IFeedPost);

        /// <summary>
        /// Determine if a model can be serialised
        /// </summary>
        public override bool CanWrite => false;

        /// <summary>
        /// Serialises the feed model
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="serializer"></param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }

        /// <summary>
        /// Deserialises the feed model
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="objectType"></param>
        /// <param name="existingValue"></param>
        /// <param name="serializer"></param>
        /// <returns></returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Loading the whole object first means PostType can be read before a target class is
            // chosen, wherever the key appears in the object.
            var obj = JObject.Load(reader);
            var postType = obj.Property("PostType")?.Value;

            // A missing or non-numeric PostType leaves type at 0. Numbers and strings both work,
            // so 6 and "6" both parse to 6.
            int.TryParse(postType?.ToString(), out var type);

            IFeedPost post = null;

            // For example, PostType 5 selects FriendCommentedPagePostDto and 6 selects
            // FriendLikedPagePostDto. GroupPostDto's value 3 has no case of its own here, so it
            // goes to the default unless another listed constant equals 3.
            switch (type)
            {
                case ProfilePostDto.FeedPostType:
                    // ToObject is called without the serializer argument, so each concrete class
                    // is filled using default serializer settings rather than those passed to
                    // ReadJson.
                    post = obj.ToObject<ProfilePostDto>();
                    break;
                case UserPagePostDto.FeedPostType:
                    post = obj.ToObject<UserPagePostDto>();
                    break;
                case PageLikedByFriendsPostDto.FeedPostType:
                    post = obj.ToObject<PageLikedByFriendsPostDto>();
                    break;
                case FriendCommentedPagePostDto.FeedPostType:
                    post = obj.ToObject<FriendCommentedPagePostDto>();
                    break;
                case FriendLikedPagePostDto.FeedPostType:
                    post = obj.ToObject<FriendLikedPagePostDto>();
                    break;
                case PollPostDto.FeedPostType:
                    post = obj.ToObject<PollPostDto>();
                    break;
                case PollCompletedPostDto.FeedPostType:
                    post = obj.ToObject<PollCompletedPostDto>();
                    break;
                case PollRemovedPostDto.FeedPostType:
                    post = obj.ToObject<PollRemovedPostDto>();
                    break;
                default:
                    post = obj.ToObject<UnrecognisedPostDto>();
                    break;
            }


            return post;
        }

        /// <summary>
        /// Determine if the type can be converted
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public override bool CanConvert(Type objectType)
        {
            // Only the exact interface type matches, so the concrete classes built above are not
            // sent back into this converter.
            return objectType == FeedPostType;
        }
    }
}
