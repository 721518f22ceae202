/*
 * Read-only user Id, which may be null, and email, both fixed at construction.
 */
using System;

namespace Portals.ObroLin.SharedKernel.Authentication
{
    public class UserIdentity
    {
        public UserIdentity(Guid? id, string email)
        {
            Id = id;
            Email = email;
        }

        public Guid? Id { get; }
        public string Email { get; }
    }
}
