using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20200716010448_RemoveCitiesAndTerritories")]
    public partial class RemoveCitiesAndTerritories : Migration
    {
        public RemoveCitiesAndTerritories()
        {
        }
    }
}
