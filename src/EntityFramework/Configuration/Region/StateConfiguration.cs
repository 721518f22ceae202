/*
 * Configures states: the Id is generated by the store on insert, and each state must belong to a
 * country through CountryId.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Region.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Region
{
    public class StateConfiguration : IEntityTypeConfiguration<State>
    {
        public void Configure(EntityTypeBuilder<State> builder)
        {
            builder.Property(state => state.Id)
                .ValueGeneratedOnAdd();
            
            // IsRequired makes CountryId non-nullable, so a state row cannot exist without its
            // country, and countries get no list of states.
            builder.HasOne(state => state.Country)
                .WithMany()
                .HasForeignKey(x => x.CountryId)
                .IsRequired();
        }
    }
}
