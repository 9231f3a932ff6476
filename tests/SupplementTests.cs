// Job J43: the supplement section (today's plan, products) and a supplement's details, driven on the device.
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace TelriRel.Tests
{
	/// <summary>
	/// Shares the "Backend" collection with the other device tests, so it does not run in parallel
	/// with them.
	/// </summary>
	[Collection("Backend")]
	public class SupplementTests
	{
		private readonly BackendFixture backend;

		public SupplementTests(BackendFixture backend)
		{
			this.backend = backend;
		}

		/// <summary>
		/// A fresh address per test, so accounts in the shared store never collide.
		/// </summary>
		private static string NewEmail() => Guid.NewGuid().ToString("N") + "@supplement.test";

		[Fact]
		public async Task SectionShowsTodaysPlanInTheBackendsOrderThenTheProducts()
		{
			var (device, _) = await HomeTests.SignInSetUpUserAsync(backend, NewEmail());
			try
			{
				device.Run("tap MenuButton");
				// The first menu entry opens the supplement section on today's plan.
				var plan = device.Run("tap MenuButton#1");
				Assert.Contains("activity: SupplementSectionActivity", plan);
				// The expected order is the seed sorted by OrderIndex.
				var supplements = backend.Store.Seed.Supplements.OrderBy(s => s.OrderIndex).ToList();
				// Each supplement gives three lines, title, subtitle with the daily quantity, and
				// note.
				var expected = string.Join("\n", supplements.Select(s => $"title \"{s.Name}\"\nsubtitle \"{s.QuantityPerDay}X/DAY\"\nnote \"{s.Note}\""));
				// Keeps only the title, subtitle and note lines, trims them and drops the
				// "TextView " prefix. Both the order and the text must then match exactly.
				var shown = string.Join("\n", plan.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("TextView title ") || l.StartsWith("TextView subtitle ") || l.StartsWith("TextView note ")).Select(l => l.Substring("TextView ".Length)));
				Assert.Equal(expected, shown);

				var products = device.Run("tap TabButton#2");
				// The products tab shows no plan rows.
				Assert.DoesNotContain("TextView title ", products);
				var names = products.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("TextView product_name ")).ToList();
				Assert.Equal(supplements.Select(s => $"TextView product_name \"{s.Name}\""), names);
				// One product image per supplement.
				Assert.Equal(supplements.Count, products.Split('\n').Count(l => l.Contains("ImageView product_image image=bitmap")));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task ProductOpensItsDetails()
		{
			var (device, _) = await HomeTests.SignInSetUpUserAsync(backend, NewEmail());
			try
			{
				device.Run("tap MenuButton");
				device.Run("tap MenuButton#1");
				device.Run("tap TabButton#2");
				// ElementAt(2) is the third supplement by OrderIndex, matching item_layout#3, as
				// the item numbers count from 1.
				var supplement = backend.Store.Seed.Supplements.OrderBy(s => s.OrderIndex).ElementAt(2);
				var details = device.Run("tap item_layout#3");
				Assert.Contains("activity: SupplementDetailsActivity", details);
				Assert.Contains($"SupplementName \"{supplement.Name}\"", details);
				Assert.Contains($"Description \"{supplement.Description}\"", details);
				Assert.Contains($"DailyUsage \"{supplement.QuantityPerDay}X/DAY\"", details);
				Assert.Contains($"UsageNotes \"{supplement.Note}\"", details);
				Assert.Contains("HeaderImage image=bitmap", details);
				// Back returns to the section.
				Assert.Contains("activity: SupplementSectionActivity", device.Run("back"));
			}
			finally
			{
				device.Stop();
			}
		}
	}
}
