/*
 * Runs once when the app process starts. It points the data layer at a database file in the app's
 * private files folder and creates one database context. It registers that context, the services
 * and a force-update view model in the global TinyIoC container, then creates the User table. The
 * activities resolve their services from this container in their constructors, so the
 * registrations must be in place before any activity is created.
 */
using System;
using System.IO;
using Android.App;
using Telrador.Common.Data.Config;
using Telrador.Common.Data.Context;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Implementation;
using Telrador.Common.Services.Interfaces;
using Telrador.ViewModels;
using TinyIoC;

namespace TelriRel.Droid
{
    /// <summary>
    /// Created before the first activity: the database, its tables and the services.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        public override async void OnCreate()
        {
            base.OnCreate();
            SettingsHelper.SetResolveDatabasePathFunction(() => Path.Combine(FilesDir.AbsolutePath, "telrador.db3"));
            var dbContext = new ApplicationDbContext();

            var container = TinyIoCContainer.Current;
            container.Register(dbContext);
            container.Register<IUserService, UserService>();
            container.Register<INotificationService, NotificationService>();
            container.Register<ILocalSettingsService, LocalSettingsService>();
            container.Register<IMotivationService, MotivationService>();
            container.Register<IIngredientService, IngredientService>();
            container.Register<IRecipeService, RecipeService>();
            container.Register<IExerciseService, ExerciseService>();
            container.Register<ISupplementService, SupplementService>();
            container.Register<INutrientService, NutrientService>();
            container.Register<IStorageService, StorageService>();
            container.Register<IMediaService, MediaService>();
            container.Register<ICouponService, CouponService>();
            container.Register<IRemoteConfigurationService>(new RemoteConfigurationService(GetType().Assembly.GetName().Version.ToString(3)));
            container.Register(new ForceUpdateViewModel());

            // Nothing awaits an async void OnCreate, so the platform carries on once this await
            // starts; the registrations above are complete by then, but the table may not exist
            // yet.
            await dbContext.CreateTablesAsync(typeof(User));
        }
    }
}
