/*
 * Holds one choice of a question with its Id, Title and Order.
 */
using System;

namespace Loop.Core.Social.Premium.Dto.Surveys
{
    public class OptionDto
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public int Order { get; set; }
        public object MyProperty { get; set; }
    }
}
