/*
 * Pairs an icon with a text block listing pay flag descriptions. Text is built once in the
 * constructor, so later changes to the flags do not show up in it.
 */
namespace Loop.Core.Roster.Models.Duties
{
    using System.Collections.Generic;
    using System.Text;
    using Common;
    using Framework.Core.Mvvm;

    public class PayFlagIconText : ObservableObject
    {
        private string _icon;
        private string _text;

        public PayFlagIconText(string icon, IEnumerable<PayFlag> payFlags)
        {
            Icon = icon;
            Text = GetPayFlagsDescriptions(payFlags);
        }

        public string Icon
        {
            get => _icon;
            set => SetProperty(ref _icon, value);
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        private static string GetPayFlagsDescriptions(IEnumerable<PayFlag> payFlags)
        {
            var payFlagsStringBuilder = new StringBuilder();
            // A null collection gives an empty string.
            if (payFlags == null)
            {
                return payFlagsStringBuilder.ToString();
            }

            foreach (var payFlag in payFlags)
            { 
                // Each flag adds one line, and a null flag or null description adds an empty line.
                // Flags "A" and "B" give "A", a line break, "B", a line break, so the text ends
                // with a line break.
                payFlagsStringBuilder.AppendLine(payFlag?.Description ?? ""); 
            }

            return payFlagsStringBuilder.ToString();
        }
    }
}
