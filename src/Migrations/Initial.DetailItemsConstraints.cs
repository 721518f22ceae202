/*
 * Adds the keys of the downloaded and favourite detail item tables for the Initial migration,
 * naming columns by string rather than by lambda. Column and Columns build, by reflection over the
 * anonymous column type, the lambda expressions CreateTableBuilder expects. Each table is keyed on
 * the pair UserId and DetailItemId, so a user appears once per detail item. Deleting a detail item
 * removes its rows, while deleting a user who still has rows is refused.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class Initial : Migration
    {
        private static void DownloadedDetailItemsConstraints<TColumns>(CreateTableBuilder<TColumns> table)
        {
            // The composite key lets one user hold many detail items and one item many users, but
            // a given pair only once.
            table.PrimaryKey("PK_DownloadedDetailItems", Columns<TColumns>("UserId", "DetailItemId"));
            table.ForeignKey(
                name: "FK_DownloadedDetailItems_DetailItems_DetailItemId",
                column: Column<TColumns>("DetailItemId"),
                principalTable: "DetailItems",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
            table.ForeignKey(
                name: "FK_DownloadedDetailItems_Identity_Users_UserId",
                column: Column<TColumns>("UserId"),
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Same shape and delete rules as the downloaded table, under names with the Favorite
        /// prefix.
        /// </summary>
        private static void FavoriteDetailItemsConstraints<TColumns>(CreateTableBuilder<TColumns> table)
        {
            table.PrimaryKey("PK_FavoriteDetailItems", Columns<TColumns>("UserId", "DetailItemId"));
            table.ForeignKey(
                name: "FK_FavoriteDetailItems_DetailItems_DetailItemId",
                column: Column<TColumns>("DetailItemId"),
                principalTable: "DetailItems",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
            table.ForeignKey(
                name: "FK_FavoriteDetailItems_Identity_Users_UserId",
                column: Column<TColumns>("UserId"),
                principalTable: "Identity_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Builds x =&gt; (object)x.&lt;name&gt;; Expression.Property throws ArgumentException when
        /// TColumns has no property of that name, so a misspelt column fails when the constraints
        /// are built, not at compile time.
        /// </summary>
        private static Expression<Func<TColumns, object>> Column<TColumns>(string name)
        {
            var x = Expression.Parameter(typeof(TColumns), "x");
            var property = Expression.Property(x, name);
            // The Convert to object gives the lambda the Func<TColumns, object> shape the builder
            // methods take.
            return Expression.Lambda<Func<TColumns, object>>(Expression.Convert(property, typeof(object)), x);
        }

        /// <summary>
        /// Builds x =&gt; new Tuple&lt;,&gt;(x.&lt;first&gt;, x.&lt;second&gt;), with the tuple's
        /// type arguments taken from the two properties; the constructor call stands where a lambda
        /// would create an anonymous object of both columns, and its argument order gives the key's
        /// order.
        /// </summary>
        private static Expression<Func<TColumns, object>> Columns<TColumns>(string first, string second)
        {
            var x = Expression.Parameter(typeof(TColumns), "x");
            var left = Expression.Property(x, first);
            var right = Expression.Property(x, second);
            var pairType = typeof(Tuple<,>).MakeGenericType(left.Type, right.Type);
            // GetConstructor with exactly the two property types finds the tuple's two-argument
            // constructor.
            var pair = Expression.New(pairType.GetConstructor(new[] { left.Type, right.Type }), left, right);
            return Expression.Lambda<Func<TColumns, object>>(pair, x);
        }
    }
}
