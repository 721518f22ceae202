/*
 * Gives this migration an explicit empty public parameterless constructor, leaving all setup to
 * the Migration base.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class EngineeringProposalUpdates : Migration
    {
        public EngineeringProposalUpdates()
        {
        }
    }
}
