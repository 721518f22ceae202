/*
 * Gives this migration an explicit public parameterless constructor that adds nothing to
 * Migration's own setup.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class AddNotesToEngineeringProposal : Migration
    {
        public AddNotesToEngineeringProposal()
        {
        }
    }
}
