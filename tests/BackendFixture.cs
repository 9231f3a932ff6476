// Starts the backend stand-in (stubs/Backend) in-process on 127.0.0.1 at a free port and points the services at it:
// TELRADOR_API_URL for RestConfig, AWS_ENDPOINT_URL_S3 for StorageService's S3 client. Test classes that use it join
// the "Backend" collection and share the one server, its Store and the local database.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Telrador.Backend;
using Telrador.Common.Data.Context;
using Telrador.Common.Models.Users;
using Xunit;

// The services share one local database and take their addresses from the environment, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelriRel.Tests
{
	public class BackendFixture : IAsyncLifetime
	{
		public WebApplication App { get; private set; }
		public ApplicationDbContext Database { get; private set; }
		public Store Store { get; private set; }
		public string Url { get; private set; }

		public async Task InitializeAsync()
		{
			App = Program.Create(new[] { "--urls", "http://127.0.0.1:0" });
			await App.StartAsync();
			Url = App.Urls.First() + "/";
			Store = App.Services.GetRequiredService<Store>();
			Environment.SetEnvironmentVariable("TELRADOR_API_URL", Url);
			Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", Url);
			Database = await LibraryTests.LocalDatabaseAsync();
		}

		public async Task DisposeAsync()
		{
			await App.DisposeAsync();
		}
	}

	[CollectionDefinition("Backend")]
	public class BackendCollection : ICollectionFixture<BackendFixture>
	{
	}
}
