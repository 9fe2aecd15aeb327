/*
 * Holds one note on a duty: its text, the user shown as its author, and the creation time as text.
 * Setting Created also parses that text into DateCreated.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Duties
{
    public class DutyNote : ObservableObject
    {
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
        public string DisplayUser
        {
            get => _displayUser;
            set => SetProperty(ref _displayUser, value);
        }
        public string Created
        {
            get => _created;
            set
            {
                SetProperty(ref _created, value);

                // TryParse uses the current culture. If the text cannot be parsed, including when
                // it is null, validResult is DateTime.MinValue and DateCreated takes that value.
                DateTime.TryParse(Created, out DateTime validResult);

                DateCreated = validResult;
            }
        }
        public DateTime DateCreated { get; set; }

        private string _text;
        private string _displayUser;
        private string _created;
    }
}
