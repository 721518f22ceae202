/*
 * Maps EngineeringProposalViews so that each row points to one EngineeringProposal through
 * EngineeringProposalId. Deleting the proposal also deletes its view rows, and the proposal has no
 * collection of them.
 */
using Portals.ObroLin.Core.Analytics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Analytics
{
    class EngineeringProposalViewsConfiguration : IEntityTypeConfiguration<EngineeringProposalViews>
    {
        public void Configure(EntityTypeBuilder<EngineeringProposalViews> builder)
        {
            builder.HasOne(e => e.EngineeringProposal).WithMany()
                .HasForeignKey(e => e.EngineeringProposalId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
