/*
 * Lets an object be handed the current Entity Framework DbContext through a set-only property.
 */
using Microsoft.EntityFrameworkCore;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Helpers.Aspects
{
    internal interface INeedDbContext
    {
        DbContext CurrentDbContext { set; }
    }
}
