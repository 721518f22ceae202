/*
 * Marks the contact, company, project and zip code fields of an access request as required. Their
 * columns are created as NOT NULL, so the database rejects a request that has any of them null,
 * while other properties keep their default rules.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Portals.ObroLin.Core.Requests.Entities;

namespace Portals.ObroLin.Infrastructure.EntityFramework.Configuration.Requests
{
    public class AccessRequestConfiguration : IEntityTypeConfiguration<AccessRequest>
    {
        public void Configure(EntityTypeBuilder<AccessRequest> builder)
        {
            // None of these calls sets a length, so StringConventionAspect can still cap any
            // string among them at 255 characters.
            builder.Property(request => request.FirstName)
                .IsRequired();
            
            builder.Property(request => request.LastName)
                .IsRequired();
            
            builder.Property(request => request.Email)
                .IsRequired();
            
            builder.Property(request => request.CompanyName)
                .IsRequired();
            
            builder.Property(request => request.CompanyType)
                .IsRequired();
            
            builder.Property(request => request.ProjectName)
                .IsRequired();
            
            builder.Property(request => request.ZipCode)
                .IsRequired();
        }
    }
}
