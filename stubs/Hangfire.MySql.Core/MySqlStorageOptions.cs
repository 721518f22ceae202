// Stand-in for the Hangfire.MySql.Core package (see MySqlStorage.cs): the options ApplicationModule sets.
using System;
using System.Data;

namespace Hangfire.MySql.Core
{
    /// <summary>
    /// The stub's MySqlStorage ignores these options. Here every property starts at its type's
    /// default (zero, false or null), unlike the package's class, which sets non-zero defaults in
    /// its constructor.
    /// </summary>
    public class MySqlStorageOptions
    {
        public IsolationLevel? TransactionIsolationLevel { get; set; }
        public TimeSpan QueuePollInterval { get; set; }
        public TimeSpan JobExpirationCheckInterval { get; set; }
        public TimeSpan CountersAggregateInterval { get; set; }
        public bool PrepareSchemaIfNecessary { get; set; }
        public int? DashboardJobListLimit { get; set; }
        public TimeSpan TransactionTimeout { get; set; }
        public string TablePrefix { get; set; }
    }
}
