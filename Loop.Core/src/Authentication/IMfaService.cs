/*
 * Runs MFA checks asynchronously, either at login or for a new organization given by its code, and
 * returns a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Authentication
{
    public interface IMfaService
    {
        Task<bool> CheckAndValidateMfaOnLogin(CancellationToken? cancellationToken = null);

        Task<bool> CheckAndValidateMfaForNewOrganization(string organizationCode, CancellationToken? cancellationToken = null);
    }
}
