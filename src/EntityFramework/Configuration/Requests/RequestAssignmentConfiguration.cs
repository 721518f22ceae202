/*
 * Models the link between requests and companies as a join entity keyed by the pair of their ids.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Requests.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Requests
{
    public class RequestAssignmentConfiguration : IEntityTypeConfiguration<RequestCompanyAssignment>
    {
        public void Configure(EntityTypeBuilder<RequestCompanyAssignment> builder)
        {
            // With the pair as key, a request can be assigned to a given company only once, and a
            // second row with the same pair is a key conflict.
            builder.HasKey(i => new { i.RequestId, i.CompanyId });

            builder.HasOne(e => e.Company).WithMany().HasForeignKey(e => e.CompanyId);
            // Only the request side exposes CompanyAssignments, and companies get no inverse list.
            builder.HasOne(e => e.Request).WithMany(e => e.CompanyAssignments).HasForeignKey(e => e.RequestId);
        }
    }
}
