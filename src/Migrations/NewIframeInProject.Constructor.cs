/*
 * Declares the NewIframeInProject Entity Framework Core migration with a public parameterless
 * constructor.
 */
using Portals.ObroLin.Infrastructure.EntityFramework;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Portals.ObroLin.Infrastructure.Migrations
{
	public partial class NewIframeInProject : Migration
	{
		/// <summary>
		/// Adds no setup beyond what the base Migration constructor does.
		/// </summary>
		public NewIframeInProject()
		{
		}
	}
}
