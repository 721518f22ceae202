using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    [DbContext(typeof(ObroLinDbContext))]
    [Migration("20210310072602_AddNotesToEngineeringProposal")]
    public partial class AddNotesToEngineeringProposal : Migration
    {
        public AddNotesToEngineeringProposal()
        {
        }
    }
}
