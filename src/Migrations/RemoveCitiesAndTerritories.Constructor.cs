/*
 * Gives the RemoveCitiesAndTerritories migration a public parameterless constructor that does
 * nothing, so the migration can be created without arguments.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class RemoveCitiesAndTerritories : Migration
    {
        public RemoveCitiesAndTerritories()
        {
        }
    }
}
