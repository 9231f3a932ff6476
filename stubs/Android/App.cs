// Stand-in for Mono.Android's Android.App (Activity, Application, the attributes, dialogs, the platform
// Fragment/DialogFragment) and the support library's Android.Support.V4.App (Fragment, FragmentActivity,
// FragmentManager, FragmentTransaction) and Android.Support.V7.App (AppCompatActivity). Activities are
// created, stacked, resumed and finished by the device (StandIn.Device); fragments are added on the UI
// thread after Commit, as on Android.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
        }

        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
    }

    /// <summary>Marks the app's Application subclass, which the device creates before the first activity.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public class Application : ContextWrapper
    {
        public static Context Context { get; internal set; }

        public virtual void OnCreate()
        {
        }
    }

    public class Activity : ContextThemeWrapper
    {
        FrameLayout decor;
        LayoutInflater inflater;
        FragmentManager fragmentManager;
        internal bool Finished;

        public Intent Intent { get; internal set; }

        public Window Window { get; } = new Window();

        public LayoutInflater LayoutInflater => inflater ??= new LayoutInflater(this);

        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);

        /// <summary>The window's root: the content view goes into it.</summary>
        internal FrameLayout Decor => decor ??= new DecorView(this);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void SetContentView(int layoutResID)
        {
            Decor.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Decor, true);
        }

        public T FindViewById<T>(int id) where T : View => Decor.FindViewById<T>(id);

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Device.Current.StartActivity(intent, this, requestCode);
        }

        public void Finish()
        {
            Device.Current.Finish(this);
        }

        public void FinishAffinity()
        {
            Device.Current.FinishAffinity(this);
        }

        /// <summary>
        /// Finishes at once in this stub, unlike Android, which first plays the activity's exit
        /// transition.
        /// </summary>
        public void FinishAfterTransition()
        {
            Finish();
        }

        /// <summary>
        /// Ignored in this stub, so no animation is set, unlike Android, which uses the two
        /// animations for the next activity transition.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        /// <summary>
        /// Always passes a null bundle, so saved state is never restored in this stub, unlike
        /// Android, which passes the saved state when it recreates an activity.
        /// </summary>
        internal void PerformCreate() => OnCreate(null);

        internal void PerformResume()
        {
            OnResume();
            ResumeFragments();
        }

        internal virtual void ResumeFragments()
        {
        }

        internal void PerformResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    public class Dialog : Java.Lang.Object
    {
        internal readonly Context Owner;
        internal View ContentView;

        public Dialog(Context context)
        {
            Owner = context;
        }

        public void Show()
        {
            Device.Current.ShowDialog(this);
        }

        public void Hide()
        {
            Device.Current.HideDialog(this);
        }

        /// <summary>What the screen shows after "dialog:" for a dialog without a view.</summary>
        internal virtual string Describe() => "";
    }

    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public void SetView(View view)
        {
            ContentView = view;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;

            public Builder(Context context)
            {
                this.context = context;
            }

            public AlertDialog Create() => new AlertDialog(context);
        }
    }

    /// <summary>Answered by the device's "date Y-M-D" command; the month given to OnDateSet is 0-based.</summary>
    public class DatePickerDialog : AlertDialog
    {
        readonly IOnDateSetListener listener;
        readonly int year, month, day;

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context)
        {
            this.listener = listener;
            this.year = year;
            this.month = month;
            day = dayOfMonth;
        }

        internal void Answer(int year, int month, int dayOfMonth)
        {
            Hide();
            listener?.OnDateSet(new DatePicker(Owner), year, month, dayOfMonth);
        }

        internal override string Describe() => $" date picker {year:D4}-{month + 1:D2}-{day:D2}";

        public interface IOnDateSetListener
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }
    }

    /// <summary>Answered by the device's "time H:M" command.</summary>
    public class TimePickerDialog : AlertDialog
    {
        readonly IOnTimeSetListener listener;
        readonly int hour, minute;

        /// <summary>
        /// The is24HourView argument is ignored in this stub; on Android it chooses between the
        /// 24-hour and 12-hour clock.
        /// </summary>
        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            this.listener = listener;
            hour = hourOfDay;
            this.minute = minute;
        }

        internal void Answer(int hourOfDay, int minute)
        {
            Hide();
            listener?.OnTimeSet(new TimePicker(Owner), hourOfDay, minute);
        }

        internal override string Describe() => $" time picker {hour:D2}:{minute:D2}";

        public interface IOnTimeSetListener
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }
    }

    public class Fragment : Java.Lang.Object
    {
        public Activity Activity { get; internal set; }
    }

    public class DialogFragment : Fragment
    {
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        /// <summary>
        /// The tag is ignored and the fragment is never added to the manager in this stub, unlike
        /// Android, where Show adds it under that tag in a fragment transaction.
        /// </summary>
        public void Show(FragmentManager manager, string tag)
        {
            Device.Current.Post(() =>
            {
                Activity = manager.Activity;
                OnCreateDialog(null)?.Show();
            });
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly Activity Activity;

        internal FragmentManager(Activity activity)
        {
            Activity = activity;
        }
    }
}

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        internal View CreatedView;
        internal int ContainerId;

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnResume()
        {
        }

        /// <summary>Called when a replaced fragment's view is taken out, before it leaves the container.</summary>
        public virtual void OnDestroyView()
        {
        }

        public FragmentActivity Activity { get; internal set; }

        public bool IsAdded { get; internal set; }

        public bool IsDetached => false;

        /// <summary>The host activity; a fragment that was never added (the activities' helper instance) gets the application.</summary>
        public Context Context => (Context)Activity ?? Android.App.Application.Context;

        public Android.Content.Res.Resources Resources => Context.Resources;

        public LayoutInflater LayoutInflater => Activity?.LayoutInflater ?? new LayoutInflater(Context);

        public string GetText(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent)
        {
            Context.StartActivity(intent);
        }

        /// <summary>
        /// Always false in this stub, whereas Android gives true for a permission the user has
        /// denied before.
        /// </summary>
        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        /// <summary>Every permission is granted: nothing to ask.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager supportFragmentManager;

        public FragmentManager SupportFragmentManager => supportFragmentManager ??= new FragmentManager(this);

        internal override void ResumeFragments()
        {
            foreach (var fragment in SupportFragmentManager.Added.ToList())
                fragment.OnResume();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentActivity Activity;
        internal readonly List<Fragment> Added = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity)
        {
            Activity = activity;
        }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(bool replace, int containerId, Fragment fragment)> operations = new List<(bool, int, Fragment)>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            operations.Add((true, containerViewId, fragment));
            return this;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            operations.Add((false, containerViewId, fragment));
            return this;
        }

        /// <summary>A fragment without a view (no container).</summary>
        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            operations.Add((false, 0, fragment));
            return this;
        }

        /// <summary>Runs on the UI thread after the current work, as on Android.</summary>
        public int Commit()
        {
            Device.Current.Post(Execute);
            // Always 0 in this stub; Android returns the back stack entry's identifier, or a
            // negative number when the transaction was not added to the back stack.
            return 0;
        }

        public void CommitNow()
        {
            Execute();
        }

        void Execute()
        {
            var activity = manager.Activity;
            foreach (var (replace, containerId, fragment) in operations)
            {
                var container = containerId == 0 ? null : activity.FindViewById<ViewGroup>(containerId)
                    ?? throw new InvalidOperationException("No view found for id 0x" + containerId.ToString("x") + " for fragment " + fragment.GetType().Name);
                if (replace)
                {
                    foreach (var old in manager.Added.Where(f => f.ContainerId == containerId).ToList())
                    {
                        old.OnDestroyView();
                        if (old.CreatedView != null)
                            container.RemoveView(old.CreatedView);
                        manager.Added.Remove(old);
                        old.IsAdded = false;
                        old.Activity = null;
                    }
                }
                manager.Added.Add(fragment);
                fragment.Activity = activity;
                fragment.ContainerId = containerId;
                fragment.IsAdded = true;
                fragment.OnCreate(null);
                fragment.CreatedView = fragment.OnCreateView(activity.LayoutInflater, container, null);
                if (fragment.CreatedView != null && container != null)
                    container.AddView(fragment.CreatedView);
                if (Device.Current.IsResumed(activity))
                    fragment.OnResume();
            }
        }
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
    }
}
