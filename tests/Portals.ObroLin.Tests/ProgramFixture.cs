using System.Collections.Generic;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using MySql.Data.MySqlClient;

namespace Portals.ObroLin.Tests
{
    // The program as its start builds it, on databases of the tests' own on the local MariaDB.
    public class ProgramFixture : WebApplicationFactory<Program>
    {
        public const string Server = "Server=127.0.0.1;Port=3306;User=obrolin;Password=obrolin;";

        private readonly Dictionary<string, string> _settings;

        public ProgramFixture() : this(new Dictionary<string, string>())
        {
        }

        public ProgramFixture(Dictionary<string, string> settings)
        {
            _settings = settings;
        }

        public static string CreateDatabase(string name)
        {
            using (var connection = new MySqlConnection(Server))
            {
                connection.Open();
                new MySqlCommand($"DROP DATABASE IF EXISTS `{name}`; CREATE DATABASE `{name}`;", connection).ExecuteNonQuery();
            }

            return Server + $"Database={name};";
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseEnvironment("Development");
            foreach (var setting in _settings) builder.UseSetting(setting.Key, setting.Value);
        }
    }
}
