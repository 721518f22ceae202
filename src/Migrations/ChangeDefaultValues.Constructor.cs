/*
 * Gives the ChangeDefaultValues migration an explicit public parameterless constructor that does
 * nothing beyond the base Migration construction.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Portals.ObroLin.Infrastructure.EntityFramework;

namespace Portals.ObroLin.Infrastructure.Migrations
{
    public partial class ChangeDefaultValues : Migration
    {
        /// <summary>
        /// An explicit declaration keeps this constructor available even if another part of this
        /// partial class declares other constructors.
        /// </summary>
        public ChangeDefaultValues() { }
    }
}
