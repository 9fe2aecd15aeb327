// Stand-in for Auth0.OidcClient's Auth0ClientOptions: where to sign in and as which client. Domain
// is a host ("tenant.example.com", reached over https) or a base address with its scheme
// ("http://127.0.0.1:5080", as the settings give for the API stand-in).
namespace Auth0.OidcClient
{
    public class Auth0ClientOptions
    {
        public string Domain { get; set; }

        public string ClientId { get; set; }

        public string Scope { get; set; }
    }
}
