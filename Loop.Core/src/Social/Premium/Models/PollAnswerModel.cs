using System;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Social.Premium.Models
{
    /// <summary>
    /// One answer of a timeline poll: its text, whether results are shown, its votes and their
    /// ratio to the leading answer's votes.
    /// </summary>
    public class PollAnswerModel : ObservableObject
    {
        private bool _isAnswered;
        private bool _isSelected;
        private int _votes;
        private int _totalVotes;
        private double _ratio;

        public PollAnswerModel(Guid pollId, Guid optionId, string answer, bool isAnswered, int votes, int totalVotes)
        {
            PollId = pollId;
            OptionId = optionId;
            Answer = answer;
            _isAnswered = isAnswered;
            _votes = votes;
            _totalVotes = totalVotes;
            _ratio = CalculateRatio();
        }

        public Guid PollId { get; }

        public Guid OptionId { get; }

        public string Answer { get; }

        public bool IsAnswered
        {
            get => _isAnswered;
            set => SetProperty(ref _isAnswered, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public int Votes
        {
            get => _votes;
            set => SetProperty(ref _votes, value);
        }

        public int TotalVotes
        {
            get => _totalVotes;
            set => SetProperty(ref _totalVotes, value);
        }

        /// <summary>
        /// Votes divided by TotalVotes, from 0 to 1; 0 when there are no votes.
        /// </summary>
        public double Ratio
        {
            get => _ratio;
            private set => SetProperty(ref _ratio, value);
        }

        /// <summary>
        /// Recomputes the ratio after Votes or TotalVotes changed.
        /// </summary>
        public void Update()
        {
            Ratio = CalculateRatio();
        }

        private double CalculateRatio() => TotalVotes > 0 ? (double)Votes / TotalVotes : 0;
    }
}
