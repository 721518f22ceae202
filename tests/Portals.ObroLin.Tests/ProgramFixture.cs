/*
 * Hosts the real program once for the whole test collection, on Kestrel and a free loopback port.
 * Its configuration is overridden so that it uses a freshly created test database, a jobs database
 * that the program has to create itself, and the fixture's own SMTP listener. The constructor
 * fills Settings before it starts the server, because ConfigureWebHost reads them while the host
 * is being built. Static helpers create and drop databases on the local MariaDB for tests that
 * need one of their own.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using MySql.Data.MySqlClient;
using Portals.ObroLin.Infrastructure.EntityFramework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Portals.ObroLin.Tests
{
    /// <summary>
    /// Test classes that name this collection all receive one and the same ProgramFixture instance.
    /// </summary>
    [CollectionDefinition(nameof(ProgramFixture))]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }

    // The program as its start builds it, served by Kestrel on 127.0.0.1, on new databases of the tests' own on the local MariaDB,
    // sending its e-mail to the tests' SMTP listener.
    public class ProgramFixture : WebApplicationFactory<Program>
    {
        /// <summary>
        /// The connection string carries no database and ends with a semicolon, so callers add
        /// "Database=name;" to it.
        /// </summary>
        public const string MariaDbServer = "Server=127.0.0.1;Port=3306;User=obrolin;Password=obrolin;";

        public ProgramFixture()
        {
            // Smtp is set by its property initializer before this constructor body runs, so its
            // port can already be read here.
            Settings = new Dictionary<string, string>
            {
                ["ConnectionStrings:ObroLinDb"] = CreateDatabase("obrolin_tests"),
                ["ConnectionStrings:BackgroundJobs"] = MariaDbServer + "Database=obrolin_tests_jobs;",
                ["Communication:Email:Smtp:Port"] = Smtp.Port.ToString()
            };
            // The jobs database is only named, never created, and it is dropped here so that the
            // program's start has to create it.
            DropDatabase("obrolin_tests_jobs");
            // Port 0 makes the system choose a free port.
            UseKestrel(options => options.Listen(IPAddress.Loopback, 0));
            // Starting the server here means the program's startup work is done before any test
            // runs.
            StartServer();
        }

        public Dictionary<string, string> Settings { get; }

        public SmtpListener Smtp { get; } = new SmtpListener();

        public void InScope(Action<ObroLinDbContext> action)
        {
            // Each call gets a new scope and a new context, so separate calls share no tracked
            // entities.
            using (var scope = Services.CreateScope()) action(scope.ServiceProvider.GetRequiredService<ObroLinDbContext>());
        }

        /// <summary>
        /// Dropping and then creating the database guarantees it is empty; the returned connection
        /// string points at it.
        /// </summary>
        public static string CreateDatabase(string name)
        {
            DropDatabase(name);
            Execute($"CREATE DATABASE `{name}`");
            return MariaDbServer + $"Database={name};";
        }

        public static void DropDatabase(string name) => Execute($"DROP DATABASE IF EXISTS `{name}`");

        private static void Execute(string sql)
        {
            using (var connection = new MySqlConnection(MariaDbServer))
            {
                connection.Open();
                new MySqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseEnvironment("Development");
            // Each entry of Settings overrides the configuration key of the same name.
            foreach (var setting in Settings) builder.UseSetting(setting.Key, setting.Value);
        }

        protected override void Dispose(bool disposing)
        {
            // The host is disposed before the SMTP listener, which it uses for sending e-mail.
            base.Dispose(disposing);
            Smtp.Dispose();
        }
    }
}
