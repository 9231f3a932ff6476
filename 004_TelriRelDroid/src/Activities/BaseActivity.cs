/*
 * Base class for the app's screens. OnCreate registers process-wide handlers for network failures
 * and invalid bearer tokens. Each subclass then calls AttachComponentsLoader before it touches
 * _base. A screen sets the static currentActivity before building its toolbars: the header reads
 * it to choose the section's tabs, and the footer reads it to disable its own section's button.
 * The modals share CreateModal, which wires only the refuse button and hands the accept button
 * back so each caller attaches its own action. The network handler and SplashActivity share the
 * static ConnectionErrorHandled flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using TelriRel.Droid.Fragments;
using TelriRel.Droid.Helpers;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// Base of the app's screens: the shared helpers of BaseFragment through _base, the toolbars,
    /// the shared modals and the handlers for network and bearer errors.
    /// </summary>
    public class BaseActivity : AppCompatActivity
    {
        /// <summary>
        /// The section the toolbars highlight; set by each screen before its toolbars are built.
        /// </summary>
        public static ActionName currentActivity;

        /// <summary>
        /// Set once the connection screen is open, so a second failing call doesn't open it again.
        /// </summary>
        public static bool ConnectionErrorHandled { get; set; }

        /// <summary>
        /// Null until AttachComponentsLoader runs. The screens here call that right after
        /// base.OnCreate, before any _base helper.
        /// </summary>
        protected BaseFragment _base;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Both handlers are process-wide; the network one is cleared after each call.
            RestServiceExtensions.SetOnNetworkErrorHandler(OnNetworkError);
            // These are re-registered each time a screen is created. Both are static methods, so
            // the handlers keep no reference to any activity instance.
            RestServiceExtensions.SetOnBearerTokenInvalidHandler(OnBearerTokenInvalid);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Every result, whatever its request code, is passed on to ExternalImagePicker after
            // the base handling.
            ExternalImagePicker.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// A static entry point, so code with no BaseFragment instance at hand can still report an
        /// exception.
        /// </summary>
        public static void SendToAppCenterCrashes(Exception e)
        {
            BaseFragment.SendToAppCenterCrashes(e);
        }

        /// <summary>
        /// Binds a BaseFragment to this activity, so its helpers have the activity's context.
        /// </summary>
        public void AttachComponentsLoader()
        {
            _base = new BaseFragment();
            // The fragment has no container, so it adds no UI. CommitNow attaches it
            // synchronously, so _base has the activity as its context as soon as this returns. A
            // plain Commit would only queue the add, and the helpers called next in OnCreate would
            // run on a detached fragment.
            SupportFragmentManager.BeginTransaction().Add(_base, "components").CommitNow();
        }

        public bool CheckConnection()
        {
            var connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
            // ActiveNetworkInfo is null when there is no network, which gives false. A true result
            // only means a network is connected, not that the server is reachable.
            return connectivityManager.ActiveNetworkInfo?.IsConnected ?? false;
        }

        public void LoadFragment(Android.Support.V4.App.Fragment fragment)
        {
            // Replace swaps out whatever fragment the container holds. Nothing is added to the
            // back stack, so Back leaves the activity rather than returning to the previous tab.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragmentContainer, fragment).Commit();
        }

        /// <summary>
        /// Stores the application settings, allergens, diet phases and reasons the screens read locally.
        /// </summary>
        public async Task StoreApplicationData()
        {
            // The four stores run one after another. If one throws, the ones after it are not
            // stored.
            var userService = TinyIoCContainer.Current.Resolve<IUserService>();
            await userService.StoreApplicationSettingsAsync();
            await userService.StoreAllAllergensAsync();
            await userService.StoreAllDietPhasesAsync();
            await userService.StoreTelradorReasonsAsync();
        }

        /// <summary>
        /// The menu button and one tab for each screen of the current section.
        /// </summary>
        public void AddHeaderToolbar(RelativeLayout mainLayout)
        {
            // Inflated with attachToRoot false, so the header joins mainLayout only at the end,
            // once its tabs are filled.
            var header = LayoutInflater.Inflate(Resource.Layout.Component_LabelsButton_Header, mainLayout, false);
            var tabs = header.FindViewById<LinearLayout>(Resource.Id.TabsLayout);
            header.FindViewById<ImageButton>(Resource.Id.MenuButton).Click += (sender, e) =>
            {
                StartActivity(new Intent(this, typeof(MenuActivity)));
            };

            // A section with no entry in SectionTabs, such as Home, gets an empty list, so its
            // header shows only the menu button.
            foreach (var (title, createFragment) in SectionTabs())
            {
                var tab = (Button)LayoutInflater.Inflate(Resource.Layout.Component_Toolbar_Tab, tabs, false);
                tab.Text = GetText(title);
                // The factory runs on every tap, so each tap loads a new fragment instance rather
                // than reusing one.
                tab.Click += (sender, e) => LoadFragment(createFragment());
                tabs.AddView(tab);
            }
            mainLayout.AddView(header);
        }

        public void AddBottomToolbar(LinearLayout footer, LayoutInflater inflater)
        {
            // The order of this list is the order of the buttons. Supplements has tabs in
            // SectionTabs but no button here.
            var sections = new List<(ActionName, int, Type)>
            {
                (ActionName.Home, Resource.String.header_title_home, typeof(HomeActivity)),
                (ActionName.Nutrition, Resource.String.header_title_nutrition, typeof(NutritionSectionActivity)),
                (ActionName.Workout, Resource.String.header_title_workout, typeof(WorkoutSectionActivity)),
                (ActionName.Motivation, Resource.String.header_title_inspiration, typeof(MotivationSectionActivity)),
                (ActionName.Profile, Resource.String.header_title_profile, typeof(ProfileSectionActivity)),
            };
            foreach (var (section, title, activityType) in sections)
            {
                var button = (Button)inflater.Inflate(Resource.Layout.Component_Toolbar_Button, footer, false);
                button.Text = GetText(title);
                // The current section's button does nothing.
                button.Enabled = section != currentActivity;
                button.Click += (sender, e) =>
                {
                    // Finish closes the current section, so moving between sections doesn't pile
                    // screens up on the back stack.
                    StartActivity(new Intent(this, activityType));
                    Finish();
                };
                footer.AddView(button);
            }
        }

        /// <summary>
        /// Asks before leaving a screen with unsaved changes; leaving goes to backActivity when
        /// one is given.
        /// </summary>
        public void CreateDiscardChangesModal(Type backActivity = null)
        {
            var (modal, accept) = CreateModal(GetText(Resource.String.heading_discardchanges), GetText(Resource.String.discard_text),
                GetText(Resource.String.button_discard), GetText(Resource.String.button_cancel));
            accept.Click += delegate
            {
                modal.Hide();
                // With no backActivity, only Finish runs, and the user returns to whatever screen
                // is below this one.
                if (backActivity != null)
                {
                    StartActivity(new Intent(this, backActivity));
                }
                Finish();
            };
            modal.Show();
        }

        public void CreateCongratulationsModal(User user)
        {
            // If UserProfile is null, the null name concatenates as empty, and the heading is just
            // the suffix. The null refuse text hides the second button, leaving one button.
            var (modal, accept) = CreateModal(user.UserProfile?.FullName + GetText(Resource.String.heading_congratulations_suffix),
                GetText(Resource.String.congratulations_text_prefix) + GetText(Resource.String.congratulations_text_suffix),
                GetText(Resource.String.button_awesome), null);
            accept.Click += delegate
            {
                modal.Hide();
            };
            modal.Show();
        }

        /// <summary>
        /// The refuse button always just hides the dialog. The accept button is returned unwired,
        /// so each caller decides what accepting does.
        /// </summary>
        private (AlertDialog, Button) CreateModal(string heading, string subline, string acceptText, string refuseText)
        {
            var modal = new AlertDialog.Builder(this).Create();
            var modalView = LayoutInflater.Inflate(Resource.Layout.modal, null);
            var refuseButton = modalView.FindViewById<Button>(Resource.Id.btnModalRefuse);
            var acceptButton = modalView.FindViewById<Button>(Resource.Id.btnModalAccept);
            var modalSubline = modalView.FindViewById<TextView>(Resource.Id.textViewModalSubline);
            modalView.FindViewById<TextView>(Resource.Id.textViewModalHeading).Text = heading;
            modalSubline.Text = subline;
            modalSubline.Visibility = ViewStates.Visible;
            acceptButton.Text = acceptText;
            refuseButton.Text = refuseText;
            // Passing null hides the refuse button completely, which gives a single-button modal.
            refuseButton.Visibility = refuseText == null ? ViewStates.Gone : ViewStates.Visible;
            refuseButton.Click += delegate
            {
                modal.Hide();
            };
            modal.SetView(modalView);
            return (modal, acceptButton);
        }

        private List<(int, Func<Android.Support.V4.App.Fragment>)> SectionTabs()
        {
            // Each entry pairs a string resource for the tab title with a fragment factory. Tabs
            // appear in list order.
            switch (currentActivity)
            {
                case ActionName.Nutrition:
                    return new List<(int, Func<Android.Support.V4.App.Fragment>)>
                    {
                        (Resource.String.tab_todaysplan, () => new NutritionTodaysPlanFragment()),
                        (Resource.String.tab_all, () => new NutritionRecipeFragment()),
                        (Resource.String.tab_favorites, () => new NutritionFavoritesFragment()),
                        (Resource.String.subheading_ingredients, () => new NutritionIngredientFragment()),
                        (Resource.String.subheading_elements, () => new NutritionElementFragment()),
                    };
                case ActionName.Motivation:
                    return new List<(int, Func<Android.Support.V4.App.Fragment>)>
                    {
                        (Resource.String.tab_inspiration_today, () => new MotivationTodaysPlanFragment()),
                        (Resource.String.tab_all, () => new MotivationMessagesFragment()),
                        (Resource.String.tab_favorites, () => new MotivationFavoritesFragment()),
                    };
                case ActionName.Workout:
                    return new List<(int, Func<Android.Support.V4.App.Fragment>)>
                    {
                        (Resource.String.tab_todaysplan, () => new WorkoutTodaysPlanFragment()),
                        (Resource.String.subheading_exercises, () => new WorkoutExercisesFragment()),
                    };
                case ActionName.Profile:
                    return new List<(int, Func<Android.Support.V4.App.Fragment>)>
                    {
                        (Resource.String.tab_profile_overview, () => new ProfileOverviewFragment()),
                        (Resource.String.tab_profile_progress, () => new ProfileProgressFragment()),
                    };
                case ActionName.Supplements:
                    return new List<(int, Func<Android.Support.V4.App.Fragment>)>
                    {
                        (Resource.String.tab_todaysplan, () => new SupplementTodaysPlanFragment()),
                        (Resource.String.tab_supplement_products, () => new SupplementProductsFragment()),
                    };
            }
            // Home, and any other value not handled above, gets no tabs.
            return new List<(int, Func<Android.Support.V4.App.Fragment>)>();
        }

        private static void OnNetworkError(Exception e)
        {
            // Only the first failure opens the connection screen. Nothing here resets the flag,
            // and SplashActivity compares it before and after its own server call.
            if (!ConnectionErrorHandled)
            {
                ConnectionErrorHandled = true;
                Application.Context.StartActivity(new Intent(Application.Context, typeof(CheckConnectionActivity)));
            }
        }

        private static void OnBearerTokenInvalid()
        {
            // Unlike the network handler, there is no guard here: every invalid-token report
            // starts SignInActivity.
            Application.Context.StartActivity(new Intent(Application.Context, typeof(SignInActivity)));
        }
    }
}
