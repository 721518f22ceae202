/*
 * Adds the composite primary key and two cascading foreign keys to the UserCompanyAssignments
 * table that the migration creates.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class Initial : Migration
    {
        private sealed partial class cf
        {
            /// <summary>
            /// Takes the table builder whose column selector exposes UserId and CompanyId, and
            /// registers the constraints on it.
            /// </summary>
            internal void bbs(Microsoft.EntityFrameworkCore.Migrations.Operations.Builders.CreateTableBuilder<ar<Microsoft.EntityFrameworkCore.Migrations.Operations.Builders.OperationBuilder<Microsoft.EntityFrameworkCore.Migrations.Operations.AddColumnOperation>, Microsoft.EntityFrameworkCore.Migrations.Operations.Builders.OperationBuilder<Microsoft.EntityFrameworkCore.Migrations.Operations.AddColumnOperation>>> table)
            {
                // The key spans both columns, so a user can be assigned to a given company at most
                // once but may hold several companies.
                table.PrimaryKey(
                    "PK_UserCompanyAssignments",
                    x => new
                    { x.UserId, x.CompanyId });
                // The null is the principal schema. Updates to Companies.Id are not propagated,
                // while deleting a company removes its assignment rows.
                table.ForeignKey(
                    "FK_UserCompanyAssignments_Companies_CompanyId",
                    x => x.CompanyId,
                    "Companies",
                    "Id",
                    null,
                    ReferentialAction.NoAction,
                    ReferentialAction.Cascade);
                // The same rule applies toward Identity_Users: deleting a user deletes all of that
                // user's company assignments.
                table.ForeignKey(
                    "FK_UserCompanyAssignments_Identity_Users_UserId",
                    x => x.UserId,
                    "Identity_Users",
                    "Id",
                    null,
                    ReferentialAction.NoAction,
                    ReferentialAction.Cascade);
            }
        }
    }
}
