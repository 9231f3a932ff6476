// Jobs J36-J39, the motivation section (today, messages, favourites, details), driven on the device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Telrador.Backend;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Media;
using Telrador.Common.Models.MotivationalMessages;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Users;
using Xunit;

namespace TelriRel.Tests
{
	/// <summary>
	/// Tests in the "Backend" collection share one BackendFixture, and xUnit runs them one after
	/// another. Each test may change the shared store, provided its finally block undoes the
	/// change.
	/// </summary>
	[Collection("Backend")]
	public class MotivationTests
	{
		/// <summary>
		/// The fixture's Store holds the data the device reads through the backend. Tests seed it
		/// before signing in and assert on it after taps.
		/// </summary>
		private readonly BackendFixture backend;

		public MotivationTests(BackendFixture backend)
		{
			this.backend = backend;
		}

		/// <summary>
		/// A set-up account signed in on a fresh device, on the motivation section (sign-in lands on Home, whose bottom
		/// toolbar opens it).
		/// </summary>
		private async Task<(StandIn.Device, Account)> OpenMotivationAsync()
		{
			// A fresh GUID address gives each test its own account, so the favourites and feedback
			// asserted with Single below belong to this test alone.
			var email = Guid.NewGuid().ToString("N") + "@motivation.test";
			var account = AppDevice.SetUpAccount(backend, email, programStarted: true);
			var device = await AppDevice.SignInAsync(backend, email);
			device.Run("tap ToolbarLayout#4");
			return (device, account);
		}

		private List<MotivationalMessageDTO> AddMessages(string text, int count)
		{
			// Each message gets numbered text, for example "Paged quote 1" to "Paged quote 25",
			// and an image media file. The returned list lets the caller remove exactly these
			// entries afterwards.
			var messages = Enumerable.Range(1, count).Select(i => new MotivationalMessageDTO
			{
				MotivationalMessage = new MotivationalMessage { Id = Guid.NewGuid(), Text = text + " " + i },
				MediaFile = new MediaFile { Id = Guid.NewGuid(), FileName = "demo", FileExtension = ".png", Type = MediaType.Image }
			}).ToList();
			backend.Store.Seed.MotivationalMessages.AddRange(messages);
			return messages;
		}

		private static int Cards(string screen)
		{
			// Counts occurrences of "content_text" in the screen dump: n occurrences split it into
			// n + 1 pieces, so a screen with three cards gives 4 - 1 = 3. Any id that contains
			// that text is counted too.
			return screen.Split("content_text").Length - 1;
		}

		[Fact]
		public async Task TodaysQuoteCardOpensItsDetailsWithSourceFavouriteAndRating()
		{
			var (device, account) = await OpenMotivationAsync();
			MotivationalMessage message = null;
			try
			{
				var screen = device.Screen;
				Assert.Contains("activity: MotivationSectionActivity", screen);
				Assert.Equal(3, Cards(screen));
				// The first content_text line is today's quote. The capture runs up to the last
				// quote mark on that line, and Single below fails if no seeded message, or more
				// than one, has that text.
				var text = Regex.Match(screen, "content_text \"(.*)\"").Groups[1].Value;
				message = backend.Store.Seed.MotivationalMessages.Select(m => m.MotivationalMessage).Single(m => m.Text == text);
				// The line break and indent in the expected text follow the nesting of the screen
				// dump, so the source label must sit directly under the author.
				Assert.Contains("quote_card_author \"" + message.Author + "\"\n          TextView content_source \"Source\"", screen);

				screen = device.Run("tap content_card_button#1");
				Assert.Contains("activity: MotivationDetailsActivity", screen);
				Assert.Contains("heading_image image=bitmap", screen);
				Assert.Contains("motivation_text \"" + text + "\"\n    TextView author \"" + message.Author + "\"", screen);
				// Tapping the source button must hand a VIEW intent carrying the message's Source
				// to an app outside this one.
				Assert.Contains("outside: android.intent.action.VIEW " + message.Source, device.Run("tap sourceButton"));

				Assert.Contains("toast: Added to favourites", device.Run("tap favorite_button"));
				Assert.Equal(ReferenceType.MotivationalMessage, account.Favorites.Single(f => f.ReferenceId == message.Id).Type);
				screen = device.Run("tap rating_star_3");
				Assert.Contains("rating_star_3 image=ic_rating_star_active_3", screen);
				// This is read after the tap, so the top button must show the average the backend
				// stored on this same seed object, cut down to a whole star.
				Assert.Contains("details_top_rate_button image=ic_rating_star_active_" + (int)message.AverageRating, screen);
				var feedback = backend.Store.Feedback.Single(f => f.UserId == account.User.Id);
				Assert.Equal((message.Id, FeedbackRating.Neutral, FeedbackType.MotivationalMessage), (feedback.ReferenceId, feedback.Rating, feedback.Type));
			}
			finally
			{
				device.Stop();
				// The seeded message is shared with other tests, so once this user's feedback is
				// removed its average is put back to no rating. Nothing is reset if the test
				// failed before it found the message.
				if (message != null && backend.Store.Feedback.RemoveAll(f => f.UserId == account.User.Id) > 0)
				{
					message.AverageRating = AverageRating.NoRating;
				}
			}
		}

		[Fact]
		public async Task MessageSearchAndFavouritesPageOnScroll()
		{
			var messages = AddMessages("Paged quote", 25);
			var (device, account) = await OpenMotivationAsync();
			// All 25 messages are favourites, so the search cards show the active star and the
			// favourites tab pages through all of them.
			account.Favorites.AddRange(messages.Select(m => new UserFavorite { Id = Guid.NewGuid(), UserId = account.User.Id, ReferenceId = m.MotivationalMessage.Id, Type = ReferenceType.MotivationalMessage }));
			try
			{
				device.Run("tap TabButton#2");
				device.Run("type searchField paged quote");
				var screen = device.Run("tap search_button");
				// Pages hold ten cards, so 25 matches load as 10, then 20, then the partial 25.
				Assert.Equal(10, Cards(screen));
				Assert.Contains("content_text \"Paged quote 10\"", screen);
				Assert.Contains("quote_card_favorite_button image=ic_star_active", screen);
				Assert.Equal(20, Cards(device.Run("scroll scrollview")));
				// The last, partial page is loaded too.
				screen = device.Run("scroll scrollview");
				Assert.Equal(25, Cards(screen));
				Assert.Contains("content_text \"Paged quote 25\"", screen);
				Assert.DoesNotContain("error:", screen);

				screen = device.Run("tap TabButton#3");
				// The favourites tab pages the same way from its own first page.
				Assert.Equal(10, Cards(screen));
				Assert.Equal(20, Cards(device.Run("scroll scrollView")));
				Assert.Equal(25, Cards(device.Run("scroll scrollView")));
				// A search after scrolling starts over at the first page and pages on.
				device.Run("type searchField paged quote");
				Assert.Equal(10, Cards(device.Run("tap searchButton")));
				screen = device.Run("scroll scrollView");
				Assert.Equal(20, Cards(screen));
				Assert.DoesNotContain("error:", screen);
			}
			finally
			{
				device.Stop();
				backend.Store.Seed.MotivationalMessages.RemoveAll(messages.Contains);
			}
		}

		[Fact]
		public async Task UnknownMessageShowsTheErrorPopUp()
		{
			var messages = AddMessages("Vanishing quote", 1);
			// A message without a media file opens its details too.
			messages[0].MediaFile = null;
			var (device, account) = await OpenMotivationAsync();
			try
			{
				device.Run("tap TabButton#2");
				device.Run("type searchField vanishing quote");
				Assert.Equal(1, Cards(device.Run("tap search_button")));
				// The message is removed only after its card is on screen, so the details screen
				// asks for an id the backend no longer has.
				backend.Store.Seed.MotivationalMessages.RemoveAll(messages.Contains);
				var screen = device.Run("tap content_card_button#1");
				Assert.Contains("activity: MotivationDetailsActivity", screen);
				Assert.Contains("Something went wrong", screen);
			}
			finally
			{
				device.Stop();
				// Removing again does nothing if the step above already ran, and it cleans up if
				// an assertion failed before that step.
				backend.Store.Seed.MotivationalMessages.RemoveAll(messages.Contains);
			}
		}
	}
}
