/*
 * Keys for custom layout states; nameof makes each value equal its field name, so NetworkError
 * holds "NetworkError".
 */
using Loop.Core.Customers;

namespace Loop.Presentation.Abstractions
{
    public static class LayoutCustomStateKeys
    {
        public const string NetworkError = nameof(NetworkError);
        public const string NotFound = nameof(NotFound);
        public const string AccessDenied = nameof(AccessDenied);
    }
}
