// Starts the app on the device stand-in as the start program does, against the backend of BackendFixture, with
// the local data of an earlier test cleared; and the steps that many job tests share.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using StandIn;
using Telrador.Backend;
using Telrador.Common.Models.Domain.QuestionsAndReasons;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Implementation;
using Telrador.Common.Services.Models;
using Xunit;

namespace TelriRel.Tests
{
	public static class AppDevice
	{
		public static string AppFolder => Path.Combine(SourceFolder(), "..", "004_TelriRelDroid", "src");

		private static string SourceFolder([CallerFilePath] string path = "") => Path.GetDirectoryName(path);

		public static async Task<Device> StartAsync(BackendFixture backend)
		{
			await new UserService(backend.Database).DestroyLocalDataAsync();
			var data = Path.Combine(Path.GetTempPath(), "telrirel-device-" + Guid.NewGuid().ToString("N"));
			return Device.Start(typeof(TelriRel.Droid.Resource).Assembly, AppFolder, data);
		}

		/// <summary>
		/// A new account on the backend, signed in on a freshly started device.
		/// </summary>
		public static async Task<Device> SignInNewUserAsync(BackendFixture backend, string email, string password = "secret12")
		{
			backend.Store.Register(new RegisterDTO { Email = email, Password = password });
			return await SignInAsync(backend, email, password);
		}

		/// <summary>
		/// Signs in through the sign-in screen of a freshly started device.
		/// </summary>
		public static async Task<Device> SignInAsync(BackendFixture backend, string email, string password = "secret12")
		{
			var device = await StartAsync(backend);
			device.Run("tap SignIn");
			device.Run("type email " + email);
			device.Run("type password " + password);
			device.Run("tap signInButton");
			return device;
		}

		/// <summary>
		/// A new account with a complete profile (70 kg, target 65), a phase (the first, or the one named), the first
		/// reason and every question answered (the first yes), so that sign-in routes it to Home.
		/// </summary>
		public static Account SetUpAccount(BackendFixture backend, string email, string phase = null, bool programStarted = false)
		{
			var store = backend.Store;
			store.Register(new RegisterDTO { Email = email, Password = "secret12" });
			var account = store.ByEmail(email);
			store.UpdateProfile(account, new UserProfile { FullName = "Kim", Height = 170, Weight = 70, TargetWeight = 65, DateOfBirth = new DateTime(1990, 1, 1), Gender = 1, ProgramStarted = programStarted });
			store.ChangePhase(account, phase == null ? null : store.Seed.DietPhases.First(p => p.Abrv == phase));
			store.SaveReasons(account, new List<UserReason> { new UserReason { Id = Guid.NewGuid(), ReasonId = store.Seed.Reasons[0].Id, Answer = true } });
			store.SaveAnswers(account, store.Seed.Questions.Select((q, i) => new UserAnswerBindingDTO { ReferenceId = q.Id, Answer = i == 0 }).ToList());
			return account;
		}
	}

	[Collection("Backend")]
	public class StartTests
	{
		private readonly BackendFixture backend;

		public StartTests(BackendFixture backend)
		{
			this.backend = backend;
		}

		[Fact]
		public async Task FreshDeviceShowsTheLandingScreen()
		{
			var device = await AppDevice.StartAsync(backend);
			try
			{
				Assert.Contains("activity: LandingActivity", device.Screen);
				Assert.Contains("activity: SignInActivity", device.Run("tap SignIn"));
			}
			finally
			{
				device.Stop();
			}
		}
	}
}
