/*
 * Holds only an optional user id, used where a snapshot refers to a user without a navigation.
 */
using System;

namespace Portals.ObroLin.Core.EngineeringProposals
{
    public class UserReference
    {
        public Guid? UserId { get; set; }
    }
}
