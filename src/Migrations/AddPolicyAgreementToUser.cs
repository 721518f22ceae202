using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Portals.ObroLin.Infrastructure.EntityFramework;


#pragma warning disable 1591

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class AddPolicyAgreementToUser : Migration
    {
    }
}
