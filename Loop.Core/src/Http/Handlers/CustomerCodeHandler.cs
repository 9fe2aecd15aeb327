/*
 * A pipeline handler that fetches the currently selected customer codes on every request and sends
 * them, serialized as JSON, in a header named customerCodes.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Newtonsoft.Json;

namespace Loop.Core.Http.Handlers
{
    public class CustomerCodeHandler : DelegatingHandler
    {
        private const string CustomerCodeHeaders = "customerCodes";
        private readonly ICustomerContext _customerContext;

        public CustomerCodeHandler(ICustomerContext customerContext)
        {
            _customerContext = customerContext;
        }

        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            var customerCodes = JsonConvert.SerializeObject(await _customerContext
                                                                  .GetSelectedCustomerCodes()
                                                                  .ConfigureAwait(false));

            // Removing the header first means a request sent again through this handler, such as
            // on a retry, carries one current value instead of an appended duplicate.
            if (request.Headers.Contains(CustomerCodeHeaders))
            {
                request.Headers.Remove(CustomerCodeHeaders);
            }

            // Without validation, the JSON text, such as ["A","B"], is stored exactly as
            // serialized.
            request.Headers.TryAddWithoutValidation(CustomerCodeHeaders, customerCodes);
            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
