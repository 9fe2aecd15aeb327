/*
 * Builds the bindable view of one poll post from its feed DTO. The constructor marks the poll as
 * voted from the post type and then reads the post body. The body is parsed as an open poll when
 * the post is NotSubmitted and as vote results otherwise, and either way fills Question,
 * CustomerCode and Answers. UpdateAnswers later refreshes each answer and announces the collection
 * again.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Premium.Mappers;
using Loop.Core.Social.Premium.Models;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Social.Timeline.Models
{
    public class TimelinePollModel : ObservableObject
    {
        private IFeedPollPost _postDto;
        private bool _isVoted;
        private string _question;
        private string _customerCode;
        private ObservableCollection<PollAnswerModel> _answers;

        public TimelinePollModel(IFeedPollPost feedPost)
        {
            PostDto = feedPost;

            // Only these two post types set IsVoted; the parsing below branches on NotSubmitted
            // instead, so any other type reaches the results path with IsVoted false.
            IsVoted = feedPost.PostType == FeedPostType.SubmittedVote || feedPost.PostType == FeedPostType.SomeoneSubmittedVote;

            DeserializePollData();
        }

        public IFeedPollPost PostDto
        {
            get { return _postDto; }
            set { SetProperty(ref _postDto, value); }
        }

        public bool IsVoted
        {
            get { return _isVoted; }
            set { SetProperty(ref _isVoted, value); }
        }

        public string Question
        {
            get { return _question; }
            set { SetProperty(ref _question, value); }
        }

        public string CustomerCode
        {
            get { return _customerCode; }
            set { SetProperty(ref _customerCode, value); }
        }

        public ObservableCollection<PollAnswerModel> Answers
        {
            get { return _answers; }
            set { SetProperty(ref _answers, value); }
        }

        private void DeserializePollData()
        {
            if (PostDto.PostType == FeedPostType.NotSubmitted)
            {
                // Only the first question is used; each option gets the poll id and its own option
                // id, is marked not voted and carries zero counts. With no data or no questions,
                // Question and Answers stay null.
                var data = PollMapper.DeserializePollData(PostDto.Body);

                CustomerCode = data?.CustomerCode;

                if (data?.Questions?.Count > 0)
                {
                    Question = data.Questions[0].Title;
                    Answers = new ObservableCollection<PollAnswerModel>(data.Questions[0].Options
                        .Select(x => new PollAnswerModel(
                            data.Id,
                            x.Id,
                            x.Title,
                            false,
                            0,
                            0)).ToList());
                }
            }
            else
            {
                var data = PollMapper.DeserializeVotedPollData(PostDto.Body);

                CustomerCode = data?.CustomerCode;

                if (data != null)
                {
                    var pollTitle = data.Title;
                    Question = pollTitle;

                    // This is the largest single answer count, not a sum: for counts 3, 7 and 2,
                    // every answer receives 7 as its last argument.
                    var totalVotes = data.Data.Max(x => x.Value);

                    // Result entries carry no option id, so default is passed, and each is marked
                    // voted with its own count.
                    Answers = new ObservableCollection<PollAnswerModel>(data.Data.Select(x =>
                        new PollAnswerModel(
                            data.Id,
                            default,
                            x.Label,
                            true,
                            x.Value,
                            totalVotes)).ToList());

                }
            }
        }

        /// <summary>
        /// Expects Answers to exist; it is null when the poll data gave none. The collection
        /// reference stays the same, so Answers is raised explicitly for bindings to re-read it.
        /// </summary>
        public void UpdateAnswers()
        {
            foreach (var item in Answers)
            {
                item.Update();
            }

            RaisePropertyChanged(nameof(Answers));
        }
    }
}
