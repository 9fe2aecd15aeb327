/*
 * HTTP request exception that records a status code and a Content string. The two shorter
 * constructors chain to the three-argument one, which already sets both properties, and then
 * assign the same values again. Content is never null, because a null or whitespace message
 * becomes empty: (404, " ") gives Content "".
 */
using System;
using System.Net;
using System.Net.Http;

namespace Loop.Core.Exceptions
{
    public class RestApiException : HttpRequestException
    {
        public RestApiException(HttpStatusCode code) : this(code, null, null)
        {
            this.HttpStatusCode = code;
            this.Content = string.Empty;
        }

        public RestApiException(HttpStatusCode code, string  message) : this(code, message,  null)
        {
            this.HttpStatusCode = code;
            this.Content = string.IsNullOrWhiteSpace(message) ? string.Empty : message;
        }

        public RestApiException(HttpStatusCode code, string  message, Exception inner) : base(message, inner)
        {
            this.HttpStatusCode = code;
            this.Content = string.IsNullOrWhiteSpace(message) ? string.Empty : message;
        }

        public HttpStatusCode HttpStatusCode { get; }
        public string Content { get; }
    }
}
