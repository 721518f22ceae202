using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210319181348_EngineeringProposalUpdates")]
    public partial class EngineeringProposalUpdates : Migration
    {
        public EngineeringProposalUpdates()
        {
        }
    }
}
