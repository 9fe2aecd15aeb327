/*
 * Outcome of sending a verification email: a success flag and any errors.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class SendVerificationEmailResponse
    {
        public bool IsSuccess { get; set; }
        public IEnumerable<string> Errors { get; set; }
    }
}
