/*
 * Sets the primary key of a panel specifications table being created and its foreign key to
 * EngineeringProposalSnapshots. The caller passes the key columns and the snapshot id column as
 * expressions over its anonymous column type, so constraint names are fixed here while the columns
 * stay with the caller.
 */
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class EngineeringProposalHistory2 : Migration
    {
        private static void ConfigureSnapshotPanelSpecificationsConstraints<TColumns>(
            CreateTableBuilder<TColumns> table,
            Expression<Func<TColumns, object>> keyColumns,
            Expression<Func<TColumns, object>> snapshotIdColumn)
        {
            table.PrimaryKey("PK_EngineeringProposalSnapshots_PanelSpecifications", keyColumns);
            // Cascade: deleting a snapshot deletes its panel specification rows.
            table.ForeignKey(
                name: "FK_EngineeringProposalSnapshots_PanelSpecifications_Enginee~",
                column: snapshotIdColumn,
                principalTable: "EngineeringProposalSnapshots",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
