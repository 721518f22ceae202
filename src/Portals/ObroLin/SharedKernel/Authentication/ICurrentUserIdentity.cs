/*
 * Gives the current user's identity together with the application settings.
 */
using Portals.ObroLin.SharedKernel.Application.Configuration;

namespace Portals.ObroLin.SharedKernel.Authentication
{
    public interface ICurrentUserIdentity
    {
        UserIdentity User { get; }
        ApplicationConfig Application { get; }
    }
}
