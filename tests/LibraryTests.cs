/*
 * Exercises the shared library directly, without a device. LocalDatabaseAsync is the one place a
 * database context is opened, and BackendFixture uses it as well, so every test in the process
 * works on the same file. The other tests check, each on its own: short-Guid conversion,
 * metric-prefix formatting, the generic repository's add, update, find and delete, bearer-token
 * expiry in CouponService, and the left axis of the progress chart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using OxyPlot.Axes;
using Telrador.Common.Data.Config;
using Telrador.Common.Data.Context;
using Telrador.Common.Data.Helpers;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Exercises;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Supplements;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Implementation;
using Telrador.Common.Services.UiComponents;
using Xunit;

namespace TelriRel.Tests
{
	public class LibraryTests
	{
		/// <summary>
		/// The connection and its path are process-wide, so every test shares one database file.
		/// </summary>
		public static async Task<ApplicationDbContext> LocalDatabaseAsync()
		{
			// The process id in the name separates concurrent runs. Within one run the file
			// persists between tests, so a test cannot assume empty tables.
			var path = Path.Combine(Path.GetTempPath(), "telrirel-tests-" + Environment.ProcessId + ".db3");
			SettingsHelper.SetResolveDatabasePathFunction(() => path);
			var context = new ApplicationDbContext();
			// Only the User table is created here. RepositoryAddsUpdatesFindsAndDeletes touches
			// its other tables before relying on them.
			await context.CreateTablesAsync(typeof(User));
			return context;
		}

		[Fact]
		public void ShortGuidRoundTripsAndAcceptsTheCanonicalForm()
		{
			var guid = Guid.Parse("ca755344-374f-4426-a8a8-8288bac75650");
			// Both directions are checked, and ToGuid also accepts the 36-character hyphenated
			// form as well as the 22-character short form.
			Assert.Equal("RFN1yk83JkSoqIKIusdWUA", guid.ToShortGuid());
			Assert.Equal(guid, "RFN1yk83JkSoqIKIusdWUA".ToGuid());
			Assert.Equal(guid, "ca755344-374f-4426-a8a8-8288bac75650".ToGuid());
			Assert.Equal("AAAAAAAAAAAAAAAAAAAAAA", Guid.Empty.ToShortGuid());
		}

		[Theory]
		[InlineData(1534f, "g", "1.5 kg")]
		[InlineData(0.5f, "g", "500.0 mg")]
		[InlineData(3.6f, "g", "3.6 g")]
		[InlineData(0f, "", "0.0 ")]
		public void MetricPrefixScalesAndTruncates(float value, string unit, string expected)
		{
			// Swapping the comma for a point keeps the expectation independent of the culture's
			// decimal separator. For example, 1534 g becomes 1.534 kg, which is cut to one decimal
			// as "1.5 kg", and 0.5 g becomes "500.0 mg".
			Assert.Equal(expected, value.WithMetricPrefix(unit).Replace(',', '.'));
		}

		[Fact]
		public async Task RepositoryAddsUpdatesFindsAndDeletes()
		{
			var context = await LocalDatabaseAsync();
			// Models that hold other models get their tables too.
			await Task.WhenAll(context.GetDb<Exercise>().GetAllAsync(), context.GetDb<Ingredient>().GetAllAsync(), context.GetDb<IngredientAllergen>().GetAllAsync(),
				context.GetDb<Supplement>().GetAllAsync(), context.GetDb<Reminder>().GetAllAsync(), context.GetDb<DietPhaseMealPercentage>().GetAllAsync(), context.GetDb<UserPhasePhoto>().GetAllAsync());
			var repo = context.GetDb<NewsletterUser>();
			var item = new NewsletterUser { Email = "a@example.org" };
			Assert.True(await repo.AddAsync(item));
			// AddAsync gives the item a fresh Id when it is added with none.
			Assert.NotEqual(Guid.Empty, item.Id);

			item.Email = "b@example.org";
			Assert.True(await repo.UpdateAsync(item));
			Assert.Equal("b@example.org", (await repo.GetByIdAsync(item.Id)).Email);
			Assert.Single(await repo.GetAllAsync(), w => w.Id == item.Id);

			// This clears every newsletter row, including any left by other tests in the shared
			// file, which is why the table can then be asserted empty.
			Assert.True(await repo.DeleteAllAsync());
			Assert.Empty(await repo.GetAllAsync());
		}

		[Fact]
		public async Task BearerTokenExpiry()
		{
			var service = new CouponService(await LocalDatabaseAsync());
			// ExpiresIn is in seconds, so "3600" is one hour. A token received now is still valid;
			// one received two hours ago has run out.
			Assert.False(await service.IsBearerTokenExpiredAsync(new OAuthToken { DateReceived = DateTimeOffset.Now, ExpiresIn = "3600" }));
			Assert.True(await service.IsBearerTokenExpiredAsync(new OAuthToken { DateReceived = DateTimeOffset.Now.AddHours(-2), ExpiresIn = "3600" }));
			// A token of over two days runs out at the last 3 am before its end, passed here: it ends at the next full
			// hour, or a second before when that is 3 am.
			var end = DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour + 1);
			// Example: at 14:20 UTC the end is 15:00, and today's 3 am has passed, so the token
			// counts as expired. At 02:20 the end would be exactly 03:00, so it is moved to
			// 02:59:59, and the last 3 am before it is yesterday's, also already passed.
			end = end.Hour == 3 ? end.AddSeconds(-1) : end;
			Assert.True(await service.IsBearerTokenExpiredAsync(new OAuthToken { DateReceived = new DateTimeOffset(end, TimeSpan.Zero).AddDays(-3), ExpiresIn = "259200" }));
			await service.DestroyBearerTokenAsync();
			// After DestroyBearerTokenAsync no token is stored, so the parameterless overload
			// reports expired.
			Assert.True(await service.IsBearerTokenExpiredAsync());
		}

		[Fact]
		public void ProgressChartShowsATargetAboveTheWeights()
		{
			var user = new User { UserProfile = new UserProfile { Weight = 60, TargetWeight = 70 }, UserWeightHistory = new List<UserWeight>() };
			var axis = ProgressGraph.GenerateProgressChartPlotModel(user).Axes.OfType<LinearAxis>().Single(a => a.Position == AxisPosition.Left);
			// With an empty history, the target of 70 lies above the only weight of 60. The left
			// axis must still reach past 70 so that the target stays on the chart.
			Assert.True(axis.Maximum > 70);
		}
	}
}
