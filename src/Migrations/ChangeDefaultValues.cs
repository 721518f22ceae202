/*
 * Sets new default values on eleven PropertyBluePrints rows using raw SQL when this migration is
 * applied. Each update matches exactly one Id key, so an Id with no row changes nothing and raises
 * no error.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20201028015146_ChangeDefaultValues")]
    public partial class ChangeDefaultValues : Migration
    {
        /// <summary>
        /// Runs the updates one after another; none reads what another wrote, so their order does
        /// not matter.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Values are written as quoted SQL string literals, including decimals such as 0.5
            // further down.
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '250000' where Id = 'Owner.LandCost';");
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '25000' where Id = 'Owner.ImpactFees';");
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '15000' where Id = 'Owner.OtherDevelopmentCosts';");
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '3000000' where Id = 'Owner.ExteriorSkinBudget';");

            // The ampersand in these Id values is part of the literal key text that the update
            // must match.
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '20' where Id = 'GC.RFIsPerSub';");
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '6' where Id = 'Site&Sub.CraneHoursPerDay';");
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '10' where Id = 'Site&Sub.MobilizationAndDemobilizationDaysRequired';");
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '8' where Id = 'Site&Sub.CrewSizeToInstallPrefabricatedPanels';");
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '60' where Id = 'Site&Sub.StateOnsiteLaborHourOverMH_Burdened';");
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '15' where Id = 'Site&Sub.PanelsPerTruck';");
            migrationBuilder.Sql("update PropertyBluePrints set DefaultValue = '0.5' where Id = 'Other.WeightAveragePanel';");
        }

        /// <summary>
        /// Left empty, so rolling back this migration keeps the new defaults instead of restoring
        /// the earlier ones.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
