// Starts the app on the device stand-in as the start program does, against the backend of BackendFixture, with
// the local data of an earlier test cleared; and the steps that many job tests share.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using StandIn;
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
			var device = await StartAsync(backend);
			device.Run("tap SignIn");
			device.Run("type email " + email);
			device.Run("type password " + password);
			device.Run("tap signInButton");
			return device;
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
