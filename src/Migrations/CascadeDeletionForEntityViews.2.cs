#region

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

#endregion

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210309220736_CascadeDeletionForEntityViews")]
    public partial class CascadeDeletionForEntityViews : Migration
    {
        public CascadeDeletionForEntityViews()
        {
        }
    }
}
