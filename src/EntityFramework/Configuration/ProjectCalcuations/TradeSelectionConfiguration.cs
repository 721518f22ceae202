/*
 * Maps TradeSelection for Entity Framework Core, storing its Selection as an owned type whose
 * PropertyBluePrint reference is set up inside the owned builder.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.ProjectCalcuations;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.ProjectCalcuations
{
    internal class TradeSelectionConfiguration : IEntityTypeConfiguration<TradeSelection>
    {
        public void Configure(EntityTypeBuilder<TradeSelection> builder)
        {
            builder.OwnsOne(e=>e.Selection, e=> {
                // WithMany() without an argument leaves PropertyBluePrint with no collection
                // navigation back to these selections.
                e.HasOne<PropertyBluePrint>(e => e.PropertyBluePrint).WithMany();
            });
        }
    }
}
