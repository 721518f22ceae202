/*
 * Models assignments of users to companies as a join entity with a composite key made of UserId
 * and CompanyId.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Authentication.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Requests
{
    public class UserAssignmentConfiguration : IEntityTypeConfiguration<UserCompanyAssignment>
    {
        public void Configure(EntityTypeBuilder<UserCompanyAssignment> builder)
        {
            // The pair is the key, so each user can be linked to a given company at most once.
            builder.HasKey(i => new { i.UserId, i.CompanyId });

            builder.HasOne(e => e.Company).WithMany().HasForeignKey(e => e.CompanyId);
            // A user reaches its links through UserCompanyAssignments, and companies have no
            // inverse list.
            builder.HasOne(e => e.User).WithMany(e => e.UserCompanyAssignments).HasForeignKey(e => e.UserId);
        }
    }
}
