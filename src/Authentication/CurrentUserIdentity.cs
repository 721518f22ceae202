/*
 * Builds the identity of whoever made the current HTTP request from its claims, or an anonymous
 * identity carrying the application's name when no one is signed in.
 */
using System;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Portals.ObroLin.SharedKernel.Application.Configuration;
using Portals.ObroLin.SharedKernel.Authentication;

namespace Portals.ObroLin.Infrastructure.Authentication
{
    public class CurrentUserIdentity : ICurrentUserIdentity
    {
        private readonly IHttpContextAccessor _httpContextAccessor;

        public CurrentUserIdentity(IHttpContextAccessor httpContextAccessor, ApplicationConfig application)
        {
            _httpContextAccessor = httpContextAccessor;
            Application = application;
        }

        public ApplicationConfig Application { get; }

        public UserIdentity User
        {
            get
            {
                var principal = _httpContextAccessor.HttpContext?.User;
                // With no HttpContext (as outside a request) or an unauthenticated principal, the
                // id is null and the application name takes the place the email holds below.
                if (principal?.Identity?.IsAuthenticated != true) return new UserIdentity(null, Application.Name);

                var id = principal.FindFirstValue(ClaimTypes.NameIdentifier);
                // A missing claim gives null, and Guid.TryParse fails on null or non-Guid text, so
                // either case yields a null id while the email claim passes through as found.
                return new UserIdentity(Guid.TryParse(id, out var userId) ? userId : (Guid?) null, principal.FindFirstValue(ClaimTypes.Email));
            }
        }
    }
}
