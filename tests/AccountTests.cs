// Jobs J02-J09 and registering, driven on the device: register, sign in, forgot password, check connection, force update.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Firebase.Analytics;
using Firebase.Messaging;
using Telrador.Common.Models.Coupons;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Settings;
using Telrador.Common.Models.Shared;
using Telrador.Core.QuestionsAndReasons;
using Telrador.Common.Services.Implementation;
using Telrador.Common.Services.Models;
using TelriRel.Droid.Activities;
using Xunit;

namespace TelriRel.Tests
{
	/// <summary>
	/// Tests in one xUnit collection never run in parallel with each other and share one
	/// BackendFixture. That matters here because these tests change the process-wide
	/// TELRADOR_API_URL variable, the static BaseActivity.ConnectionErrorHandled, the Firebase
	/// singletons and the shared seed.
	/// </summary>
	[Collection("Backend")]
	public class AccountTests
	{
		/// <summary>
		/// The fixture shared by the whole collection. Its Store holds the server's in-memory data,
		/// so tests read and change accounts, coupons and seed values on it directly.
		/// </summary>
		private readonly BackendFixture backend;

		public AccountTests(BackendFixture backend)
		{
			this.backend = backend;
		}

		/// <summary>
		/// Each test gets a fresh address, so accounts left in the shared store by other tests
		/// never clash with this one.
		/// </summary>
		private static string NewEmail() => Guid.NewGuid().ToString("N") + "@account.test";

		/// <summary>
		/// An address on this machine where nothing listens.
		/// </summary>
		internal static string ClosedUrl()
		{
			// Port 0 lets the system pick a free port. Stopping the listener right after reading
			// the port leaves that port with nothing listening, so requests to the URL fail to
			// connect.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return "http://127.0.0.1:" + closedPort + "/";
		}

		private Coupon NewCoupon()
		{
			// The code is "C" plus the first eight hex digits of a new Guid, upper-cased. The
			// coupon is added to the seed so the backend can find it, and each test redeems its
			// own coupon.
			var coupon = new Coupon { Id = Guid.NewGuid(), CouponCode = "C" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), CreatedDate = DateTimeOffset.UtcNow };
			backend.Store.Seed.Coupons.Add(coupon);
			return coupon;
		}

		[Fact]
		public async Task RegisterRedeemsTheCouponAndOpensSignInWithTheEmail()
		{
			var email = NewEmail();
			var coupon = NewCoupon();
			var device = await AppDevice.StartAsync(backend);
			try
			{
				device.Run("tap Register");
				device.Run("type Email " + email);
				device.Run("type Password secret12");
				device.Run("type ConfirmPassword secret12");
				device.Run("type Coupon " + coupon.CouponCode);
				// The first "tap Register" moved from the start screen to the registration form;
				// this second one submits the form.
				var screen = device.Run("tap Register");

				Assert.Contains("activity: SignInActivity", screen);
				Assert.Contains("EditText email \"" + email + "\"", screen);
				var account = backend.Store.ByEmail(email);
				Assert.Equal("secret12", account.Password);
				// The backend links the redeemed coupon to the new user. The ?. turns a missing
				// link into a failed Equal instead of an exception.
				Assert.Equal(account.User.Id, coupon.UserCoupon?.UserId);
				// Registration took Landing's place and sign-in took its: back leads to Landing, then out of the app.
				Assert.Contains("activity: LandingActivity", device.Run("back"));
				Assert.Contains("activity: none", device.Run("back"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task RegisterRefusesOtherPasswordsAnUnknownCouponAndATakenEmail()
		{
			var email = NewEmail();
			var taken = NewEmail();
			backend.Store.Register(new RegisterDTO { Email = taken, Password = "secret12" });
			var coupon = NewCoupon();
			var device = await AppDevice.StartAsync(backend);
			try
			{
				// With the server out of reach, the coupon check opens the connection screen.
				Environment.SetEnvironmentVariable("TELRADOR_API_URL", ClosedUrl());
				device.Run("tap Register");
				device.Run("type Coupon " + coupon.CouponCode);
				var screen = device.Run("tap Register");
				Assert.Contains("activity: CheckConnectionActivity", screen);
				Assert.DoesNotContain("error:", screen);
				Environment.SetEnvironmentVariable("TELRADOR_API_URL", backend.Url);
				// The device is stopped while the URL is already restored, so nothing from the
				// unreachable start carries over.
				device.Stop();

				// A new start gets services that reach the server.
				BaseActivity.ConnectionErrorHandled = false;
				device = await AppDevice.StartAsync(backend);
				device.Run("tap Register");
				device.Run("type Email " + email);
				device.Run("type Password secret12");
				device.Run("type ConfirmPassword secret13");
				device.Run("type Coupon " + coupon.CouponCode);
				// The form is refused on the device before anything reaches the server, with the
				// toast as the only sign.
				Assert.Contains("toast: The passwords do not match.", device.Run("tap Register"));

				device.Run("type ConfirmPassword secret12");
				device.Run("type Coupon NOSUCHCOUPON");
				Assert.Contains("TextView CouponMessage \"This coupon code is not valid.\"", device.Run("tap Register"));
				// An unknown coupon stops registration before the account is created, so the store
				// has no account for this address.
				Assert.Null(backend.Store.ByEmail(email));

				device.Run("type Email " + taken);
				device.Run("type Coupon " + coupon.CouponCode);
				screen = device.Run("tap Register");
				Assert.Contains("toast: An account with this email address already exists.", screen);
				Assert.Contains("activity: RegistrationActivity", screen);
				Assert.DoesNotContain("CouponMessage", screen);
				// A taken email fails registration, and the coupon stays unredeemed even though
				// its code was valid.
				Assert.Null(coupon.UserCoupon);
			}
			finally
			{
				Environment.SetEnvironmentVariable("TELRADOR_API_URL", backend.Url);
				device.Stop();
			}
		}

		[Fact]
		public async Task SignInStoresTheUserSetsDefaultRemindersAndOpensGeneralInfo()
		{
			var email = NewEmail();
			// The analytics stub ignores the context and returns one shared instance, so null
			// works here. The count taken now lets the check at the end look only at events logged
			// by this sign-in.
			var events = FirebaseAnalytics.GetInstance(null).Events;
			var eventCount = events.Count;
			// The device's own settings survive sign-out; a newly installed app has none.
			await new LocalSettingsService(backend.Database).DeleteLocalSettingsAsync();
			// FirebaseMessaging.Instance lives for the whole process. Topics left by earlier tests
			// would break the exact list compared below.
			FirebaseMessaging.Instance.Topics.Clear();
			var device = await AppDevice.SignInNewUserAsync(backend, email);
			try
			{
				Assert.Contains("activity: ProfileEditGeneralInfoActivity", device.Screen);

				var users = new UserService(backend.Database);
				Assert.Equal(email, (await users.GetStoredUserAsync()).Email);
				Assert.NotNull(await users.GetStoredApplicationSettingsAsync());
				var localSettings = new LocalSettingsService(backend.Database);
				var settings = await localSettings.GetLocalSettingsServiceAsync();
				Assert.True(settings.DefaultReminderTimesSet);
				// Storing them again keeps them, every time.
				for (var i = 0; i < 50; i++)
				{
					Assert.True(await localSettings.UpdateLocalSettingsAsync(settings));
					Assert.NotNull(await localSettings.GetLocalSettingsServiceAsync());
				}

				var reminders = backend.Store.ByEmail(email).User.NotificationSettings;
				var workout = reminders.Single(r => r.ReminderType == ReminderType.Workout);
				var inspiration = reminders.Single(r => r.ReminderType == ReminderType.Inspiration);
				// Times are compared after conversion to local time. The defaults are 8:00 for the
				// workout reminder and 18:00 for inspiration.
				Assert.Equal(TimeSpan.FromHours(8), workout.Time.ToLocalTime().TimeOfDay);
				Assert.Equal(TimeSpan.FromHours(18), inspiration.Time.ToLocalTime().TimeOfDay);
				Assert.StartsWith("Workout", workout.FirebaseTopic);
				Assert.StartsWith("Inspiration", inspiration.FirebaseTopic);
				// The order is the order of subscription, with inspiration first.
				Assert.Equal(new[] { inspiration.FirebaseTopic, workout.FirebaseTopic }, FirebaseMessaging.Instance.Topics);

				// Exactly one event follows the earlier ones: the sign-in event with its one
				// string parameter.
				Assert.Equal(new[] { "CustomEvent event_type=Sign in" }, events.Skip(eventCount));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task SignInWithAWorkoutReminderAddsTheInspirationReminderAtSix()
		{
			var email = NewEmail();
			await new LocalSettingsService(backend.Database).DeleteLocalSettingsAsync();
			backend.Store.Register(new RegisterDTO { Email = email, Password = "secret12" });
			var user = backend.Store.ByEmail(email).User;
			((List<NotificationSettings>)user.NotificationSettings).Add(new NotificationSettings { Id = Guid.NewGuid(), UserId = user.Id, ReminderType = ReminderType.Workout, Time = DateTime.Today.AddHours(7), FirebaseTopic = "Workouten0700" });
			var device = await AppDevice.SignInAsync(backend, email);
			try
			{
				var inspiration = user.NotificationSettings.Single(r => r.ReminderType == ReminderType.Inspiration);
				Assert.Equal(TimeSpan.FromHours(18), inspiration.Time.ToLocalTime().TimeOfDay);
				// The existing workout reminder is kept as it is, and only the missing inspiration
				// reminder is added, giving two in all.
				Assert.Equal(2, user.NotificationSettings.Count);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task SignInRefusesAWrongPasswordAndAnUnknownEmailAndBringsTheButtonsBack()
		{
			var email = NewEmail();
			backend.Store.Register(new RegisterDTO { Email = email, Password = "secret12" });
			var device = await AppDevice.StartAsync(backend);
			try
			{
				device.Run("tap SignIn");
				device.Run("type email " + email);
				device.Run("type password wrong");
				var screen = device.Run("tap signInButton");
				Assert.Contains("TextView passwordMessage \"The password is not correct.\"", screen);
				// A wrong password marks only the password field, and both buttons come back so
				// the user can try again.
				Assert.DoesNotContain("emailMessage", screen);
				Assert.Contains("Button signInButton", screen);
				Assert.Contains("Button forgotPasswordButton", screen);

				device.Run("type email " + NewEmail());
				screen = device.Run("tap signInButton");
				Assert.Contains("TextView emailMessage \"There is no account with this email address.\"", screen);
				Assert.Contains("activity: SignInActivity", screen);
				Assert.Contains("Button signInButton", screen);
				Assert.Contains("Button forgotPasswordButton", screen);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task ForgotPasswordSetsANewPasswordThatSignsIn()
		{
			var email = NewEmail();
			backend.Store.Register(new RegisterDTO { Email = email, Password = "secret12" });
			var device = await AppDevice.StartAsync(backend);
			try
			{
				device.Run("tap SignIn");
				device.Run("tap forgotPasswordButton");
				device.Run("type Email " + email);
				Assert.Contains("activity: ForgotPasswordCodeActivity", device.Run("tap ResetPassword"));
				// The code is taken from the account's stored ResetCode and typed in lower case.
				// It is still accepted, since the next screen opens.
				device.Run("type code_field " + backend.Store.ByEmail(email).ResetCode.ToLower());
				Assert.Contains("activity: NewPasswordActivity", device.Run("tap submit"));
				device.Run("type Password newsecret");
				// The confirmation screen moves on to the start by itself after its delay.
				Assert.Contains("activity: LandingActivity", device.Run("tap SetPassword"));
				Assert.Equal("newsecret", backend.Store.ByEmail(email).Password);

				device.Run("tap SignIn");
				device.Run("type email " + email);
				device.Run("type password newsecret");
				Assert.Contains("activity: ProfileEditGeneralInfoActivity", device.Run("tap signInButton"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task ForgotPasswordRefusesAnUnknownEmailAndAWrongCode()
		{
			var email = NewEmail();
			backend.Store.Register(new RegisterDTO { Email = email, Password = "secret12" });
			var device = await AppDevice.StartAsync(backend);
			try
			{
				device.Run("tap SignIn");
				device.Run("tap forgotPasswordButton");
				device.Run("type Email " + NewEmail());
				var screen = device.Run("tap ResetPassword");
				Assert.Contains("activity: ForgotPasswordEmailActivity", screen);
				Assert.Contains("TextView EmailMessage \"There is no account with this email address.\"", screen);

				device.Run("type Email " + email);
				device.Run("tap ResetPassword");
				// A wrong code keeps the user on the code screen with a message, and the stored
				// password is unchanged.
				device.Run("type code_field WRONG1");
				screen = device.Run("tap submit");
				Assert.Contains("activity: ForgotPasswordCodeActivity", screen);
				Assert.Contains("TextView code_message \"The code is not correct.\"", screen);
				Assert.Equal("secret12", backend.Store.ByEmail(email).Password);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task AnUnreachableServerOpensTheConnectionScreenUntilItIsBack()
		{
			// The current URL is saved so the finally block can restore it for the tests that
			// follow.
			var url = Environment.GetEnvironmentVariable("TELRADOR_API_URL");
			Environment.SetEnvironmentVariable("TELRADOR_API_URL", ClosedUrl());
			// As in a freshly started app.
			BaseActivity.ConnectionErrorHandled = false;
			StandIn.Device device = null;
			try
			{
				device = await AppDevice.StartAsync(backend);
				Assert.Contains("activity: CheckConnectionActivity", device.Screen);
				// Signing in fails, and the cached allergens, reasons and phases stay.
				var users = new UserService(backend.Database);
				// With the server unreachable, authentication gives null instead of throwing.
				Assert.Null(await users.AuthenticateAsync(NewEmail(), "secret12"));
				await backend.Database.GetDb<Allergen>().AddAsync(new Allergen { Name = "Gluten" });
				await backend.Database.GetDb<TelradorReason>().AddAsync(new TelradorReason { Text = "Health" });
				await backend.Database.GetDb<DietPhase>().AddAsync(new DietPhase());
				Assert.False(await users.StoreAllAllergensAsync());
				Assert.False(await users.StoreTelradorReasonsAsync());
				Assert.Null(await users.StoreAllDietPhasesAsync());
				// Each store call failed (false or null), and the one local row added for each
				// type is still there, so a failed refresh does not clear cached data.
				Assert.Single(await backend.Database.GetDb<Allergen>().GetAllAsync());
				Assert.Single(await backend.Database.GetDb<TelradorReason>().GetAllAsync());
				Assert.Single(await backend.Database.GetDb<DietPhase>().GetAllAsync());
				// Retrying while the server is still out of reach stays on the connection screen.
				Assert.Contains("activity: CheckConnectionActivity", device.Run("tap retry_button"));

				Environment.SetEnvironmentVariable("TELRADOR_API_URL", url);
				Assert.Contains("activity: LandingActivity", device.Run("tap retry_button"));
				// Reaching the server again leads to the start screen and clears the flag, so a
				// later failure is handled again.
				Assert.False(BaseActivity.ConnectionErrorHandled);
			}
			finally
			{
				Environment.SetEnvironmentVariable("TELRADOR_API_URL", url);
				device?.Stop();
			}
		}

		[Fact]
		public async Task AnUnsupportedVersionOpensForceUpdateAndItsButtonTheStorePage()
		{
			var minimum = backend.Store.Seed.MinimumAppVersion;
			// The app is expected to fall below this minimum, which is why ForceUpdateActivity
			// opens on start.
			backend.Store.Seed.MinimumAppVersion = "1.0.1";
			StandIn.Device device = null;
			try
			{
				device = await AppDevice.StartAsync(backend);
				Assert.Contains("activity: ForceUpdateActivity", device.Screen);
				// The "outside:" line is the intent the device hands to the system: a VIEW of the
				// app's store page.
				Assert.Contains("outside: android.intent.action.VIEW https://play.google.com/store/apps/details?id=com.telrador.droid", device.Run("tap btn_update"));
			}
			finally
			{
				// The seed is shared by the whole collection, so the minimum is restored even when
				// an assertion fails.
				backend.Store.Seed.MinimumAppVersion = minimum;
				device?.Stop();
			}
		}
	}
}
