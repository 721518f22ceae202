/*
 * Declares an empty public parameterless constructor for this migration; the region only wraps the
 * using directives.
 */
#region

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

#endregion

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class CascadeDeletionForEntityViews : Migration
    {
        public CascadeDeletionForEntityViews()
        {
        }
    }
}
