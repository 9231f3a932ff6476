using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Telrador.Common.Models.Domain.QuestionsAndReasons;
using Telrador.Common.Models.Enum;
using Telrador.Common.Services.Implementation;
using Telrador.Common.Services.Models;
using Xunit;

namespace TelriRel.Tests
{
	[Collection("Backend")]
	public class BackendTests
	{
		private readonly BackendFixture _backend;

		public BackendTests(BackendFixture backend)
		{
			_backend = backend;
		}

		/// <summary>
		/// Registers a new account and signs it in as the sign-in screen does: token, then the user stored locally.
		/// </summary>
		private async Task<UserService> SignInAsync()
		{
			var users = new UserService(_backend.Database);
			var email = Guid.NewGuid().ToString("N") + "@example.org";
			await users.DestroyLocalDataAsync();
			Assert.True(await users.RegisterUserAsync(new RegisterDTO { Email = email, Password = "secret" }));
			Assert.NotNull(await users.AuthenticateAsync(email, "secret"));
			Assert.True(await users.StoreUserAsync(await users.GetUserByEmailAsync(email)));
			return users;
		}

		[Fact]
		public async Task SignInNeedsTheRightPasswordAndOpensAuthedCalls()
		{
			var users = new UserService(_backend.Database);
			await users.DestroyLocalDataAsync();
			Assert.True(await users.RegisterUserAsync(new RegisterDTO { Email = "ann@example.org", Password = "secret" }));
			Assert.False(await users.RegisterUserAsync(new RegisterDTO { Email = "ann@example.org", Password = "other" }));

			Assert.Null(await users.AuthenticateAsync("ann@example.org", "wrong"));
			Assert.NotNull(await users.AuthenticateAsync("ann@example.org", "secret"));
			Assert.Equal("ann@example.org", (await users.GetUserByEmailAsync("ann@example.org")).Email);

			using (var client = new HttpClient())
			{
				Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync(_backend.Url + "v1/accounts/ann@example.org/email")).StatusCode);
			}
		}

		[Fact]
		public async Task RecipeNameFilterPages()
		{
			await SignInAsync();
			var recipes = new RecipeService(_backend.Database);

			var first = await recipes.FilterByNameAsync(new PagingParamsDTO { Filter = "rice" });
			Assert.Equal(new[] { "Salmon with rice", "Rice bowl with egg" }, first.ModelList.Select(r => r.Name));
			Assert.Equal(10, first.PagingInfo.RequestedCount);

			var second = await recipes.FilterByNameAsync(new PagingParamsDTO { Filter = "RICE", Page = 2, Take = 1 });
			Assert.Equal(2, second.PagingInfo.TotalCount);
			Assert.Equal("Rice bowl with egg", Assert.Single(second.ModelList).Name);
		}

		[Fact]
		public async Task QuestionAnswersUpsertReturnsTheFullSet()
		{
			var users = await SignInAsync();
			var questions = await users.GetAllQuestionsAsync();
			Assert.True(await users.SaveUserQuestionAnswersAsync(questions.Select(q => new UserAnswerBindingDTO { ReferenceId = q.Id }).ToList()));
			Assert.True(await users.SaveUserQuestionAnswersAsync(new List<UserAnswerBindingDTO> { new UserAnswerBindingDTO { ReferenceId = questions[1].Id, Answer = true } }));

			var answers = await users.GetStoredQuestionAnswersAsync();
			Assert.Equal(questions.Count, answers.Count);
			Assert.Equal(questions[1].Id, Assert.Single(answers, a => a.Answer).QuestionId);
		}

		[Fact]
		public async Task UploadThroughStorageServiceIsServedAtTheImageUrl()
		{
			var users = new UserService(_backend.Database);
			Assert.True(await users.StoreApplicationSettingsAsync());
			var settings = await users.GetStoredApplicationSettingsAsync();
			var name = Guid.NewGuid().ToString();
			var bytes = new byte[] { 0xFF, 0xD8, 1, 2, 3 };

			Assert.Equal(name, await new StorageService(_backend.Database).UploadStreamAsync(new MemoryStream(bytes), name, ".jpg", MediaType.Image));
			using (var client = new HttpClient())
			{
				Assert.Equal(bytes, await client.GetByteArrayAsync(settings.S3BucketUrl + settings.S3UrlImages + name + ".jpg"));
			}
		}
	}
}
