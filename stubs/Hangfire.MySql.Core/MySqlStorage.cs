// Stand-in for the Hangfire.MySql.Core package, which NuGet does not serve: it keeps the jobs in memory
// by handing all of its work on to Hangfire.InMemory's storage, not in MySQL. Only what ApplicationModule calls.
using Hangfire;
using Hangfire.InMemory;
using Hangfire.Storage;

namespace Hangfire.MySql.Core
{
    public class MySqlStorage : JobStorage
    {
        private readonly InMemoryStorage _storage = new InMemoryStorage();

        public MySqlStorage(string connectionString, MySqlStorageOptions options)
        {
        }

        public override IMonitoringApi GetMonitoringApi() => _storage.GetMonitoringApi();

        public override IStorageConnection GetConnection() => _storage.GetConnection();

        public override bool LinearizableReads => _storage.LinearizableReads;

        public override bool HasFeature(string featureId) => _storage.HasFeature(featureId);
    }
}
