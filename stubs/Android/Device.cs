// Stand-in for the Android device itself (not an Android API): one UI thread, the activity stack, the
// app's resources, the screen as text and the commands a user types.
//
// Using it (the start program and the tests, in-process; one device per process at a time):
//   var device = StandIn.Device.Start(appAssembly, appFolder, dataFolder);
//       appAssembly: the app (holds TelriRel.Droid.Resource and the activities);
//       appFolder: the folder holding Resources/ (layout/NAME.xml, values/strings.xml) and Assets/;
//       dataFolder: the device's storage (Context.FilesDir is dataFolder/files, pictures go to dataFolder/pictures).
//       Start creates the [Application] subclass of Android.App.Application if the app has one (else a plain
//       Application), sets Application.Context, calls its OnCreate, starts the [Activity(MainLauncher = true)]
//       activity and waits until the app is idle.
//   string screen = device.Run("tap signInButton");   posts the command to the UI thread, waits until the app is
//       idle (at most 30 s) and returns the screen. "quit" stops the device and returns "".
//   device.Screen, device.TopActivity, device.OutsideIntents (every intent sent outside the app),
//   device.Errors (every exception that reached the UI thread), device.Stop().
//
// Commands (ID is a view's android:id name; ID#n is the n-th visible view with that id in screen order, from 1):
//   tap ID          the view's Click (or its nearest clickable parent's); a disabled view does nothing
//   type ID TEXT    sets the Text;  enter ID   raises EditorAction (the keyboard's action key)
//   select ID N     spinner item N (from 0);  seek ID N   seek bar progress;  check ID   toggles a Switch and clicks it
//   swipe ID left|right   a fling on the view's (or its parent's) touch listener; left = the finger moves to smaller X
//   scroll ID       scrolls a ScrollView to its end and calls its scroll-changed listeners
//   date Y-M-D / time H:M   answers the open date or time picker
//   photo PATH      answers the open camera request (copies PATH to its output URI) or gallery request (data = PATH)
//   back            cancels an open camera/gallery request, else closes the open dialog, else OnBackPressed
//   screen, quit
// While a dialog is open, commands reach only its views; while a camera/gallery request is open, only photo and back.
//
// The screen: "activity: NAME", then the visible views one a line, indented two spaces a level:
//   type, id name, "text", state (checked/unchecked, progress=N/MAX, selected="ITEM", image=NAME, video=URL playing,
//   enabled=false);
// then "dialog:" with the open dialog's views, "toast: TEXT" and "outside: INTENT" for what happened during the
// last command, the lines of Device.ScreenLines (e.g. "topics: ..." from the Firebase stand-in), "waiting for
// result: INTENT" for an open camera/gallery request, "error: ..." for exceptions during the last command, and
// "! ..." for a command that could not be done.
//
// Layouts: Resources/layout/NAME.xml, NAME being the Resource.Layout field's name; element (last dotted segment)
// -> LinearLayout, RelativeLayout, FrameLayout, ScrollView, CardView, TextView, EditText, Button, ImageView,
// ImageButton, VideoView, ProgressBar, SeekBar, Switch, Spinner, DatePicker, TimePicker, else ViewGroup/View;
// <include layout="@layout/NAME"/> inserts that layout. Attributes read: android:id (Resource.Id field of that
// name), android:text (@string/NAME from values/strings.xml, or literal), android:visibility, android:background
// (only makes View.Background non-null). A missing layout or string throws; a missing id gives null.
// Dimensions: values/dimens.xml, in dp (at a density of 1.5, so 200dp is 300 px) or px.
// After a camera/gallery answer the requesting activity gets OnActivityResult, then OnResume.
//
// Idle means: no queued UI work, none running, no async void method unfinished (one waiting for an open
// camera/gallery request excepted), no HTTP request in flight, no thread-pool work queued, for 100 ms.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Diagnostics.Metrics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Provider;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace StandIn
{
    public sealed class Device
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly TimeSpan Settle = TimeSpan.FromMilliseconds(100), Cap = TimeSpan.FromSeconds(30);

        internal static Device Current { get; private set; }

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;
        readonly MeterListener meter = new MeterListener();
        readonly Assembly app;
        readonly Dictionary<string, Dictionary<string, int>> resourceIds = new Dictionary<string, Dictionary<string, int>>();
        readonly Dictionary<string, string> strings = new Dictionary<string, string>(), dimens = new Dictionary<string, string>();
        readonly List<Activity> stack = new List<Activity>();
        readonly List<Dialog> dialogs = new List<Dialog>();
        readonly List<string> toasts = new List<string>(), recentErrors = new List<string>(), errors = new List<string>();
        readonly List<Intent> outside = new List<Intent>();
        int running, working, httpRequests, outsideMark;
        long ticks;
        Activity resumed;
        (Activity activity, int requestCode, Intent intent)? pending;

        internal readonly string AppFolder, DataFolder;
        internal readonly Resources Resources = new Resources();
        internal readonly AssetManager Assets;

        Device(Assembly app, string appFolder, string dataFolder)
        {
            this.app = app;
            AppFolder = Path.GetFullPath(appFolder);
            DataFolder = Directory.CreateDirectory(dataFolder).FullName;
            Assets = new AssetManager(Path.Combine(AppFolder, "Assets"));
            var resource = app.GetType("TelriRel.Droid.Resource") ?? throw new InvalidOperationException("The app has no TelriRel.Droid.Resource class");
            foreach (var kind in resource.GetNestedTypes())
                resourceIds[kind.Name] = kind.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => f.FieldType == typeof(int))
                    .ToDictionary(f => f.Name, f => (int)f.GetValue(null));
            foreach (var s in Values("strings.xml", "string"))
                strings[(string)s.Attribute("name")] = Unescape(s.Value);
            foreach (var d in Values("dimens.xml", "dimen"))
                dimens[(string)d.Attribute("name")] = d.Value.Trim();
            meter.InstrumentPublished = (instrument, listener) =>
            {
                if (instrument.Meter.Name == "System.Net.Http" && instrument.Name == "http.client.active_requests")
                    listener.EnableMeasurementEvents(instrument);
            };
            meter.SetMeasurementEventCallback<long>((instrument, value, tags, state) => Interlocked.Add(ref httpRequests, (int)value));
            meter.Start();
            thread = new Thread(Loop) { IsBackground = true, Name = "UI thread" };
        }

        /// <summary>The elements of one file of the app's Resources/values, none if it has no such file.</summary>
        IEnumerable<XElement> Values(string file, string element)
        {
            var path = Path.Combine(AppFolder, "Resources", "values", file);
            return File.Exists(path) ? XDocument.Load(path).Root.Elements(element) : Enumerable.Empty<XElement>();
        }

        public static Device Start(Assembly app, string appFolder, string dataFolder)
        {
            var device = new Device(app, appFolder, dataFolder);
            Current = device;
            device.thread.Start();
            device.Post(() =>
            {
                var type = app.GetTypes().FirstOrDefault(t => t.IsSubclassOf(typeof(Application)) && t.IsDefined(typeof(ApplicationAttribute)));
                var application = type == null ? new Application() : (Application)Create(type);
                Application.Context = application;
                application.OnCreate();
            });
            device.Post(() =>
            {
                var main = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                    ?? throw new InvalidOperationException("The app has no MainLauncher activity");
                device.Launch(new Intent(Intent.ActionMain) { Component = main });
            });
            device.WaitIdle();
            return device;
        }

        public Activity TopActivity => stack.LastOrDefault();

        public IReadOnlyList<Intent> OutsideIntents => outside;

        public IReadOnlyList<string> Errors => errors;

        public string Screen => Render(null);

        /// <summary>Extra lines for the screen, after the outside intents, from other stand-ins (one line each, null for none).</summary>
        public static readonly List<Func<string>> ScreenLines = new List<Func<string>>();

        public string Run(string command)
        {
            command = (command ?? "").Trim();
            if (command == "quit")
            {
                Stop();
                return "";
            }
            if (command != "screen")
            {
                lock (toasts)
                {
                    toasts.Clear();
                    recentErrors.Clear();
                    outsideMark = outside.Count;
                }
            }
            string note = null;
            Post(() => note = Execute(command));
            if (!WaitIdle())
                note = (note == null ? "" : note + "; ") + "still busy after " + Cap.TotalSeconds + " s";
            return Render(note);
        }

        public void Stop()
        {
            queue.CompleteAdding();
            meter.Dispose();
            thread.Join(TimeSpan.FromSeconds(5));
            if (Current == this)
                Current = null;
        }

        // ---- the UI thread ----

        internal void Post(Action work)
        {
            Interlocked.Increment(ref ticks);
            try
            {
                queue.Add(work);
            }
            catch (InvalidOperationException)
            {
                // The device was stopped: late work is dropped.
            }
        }

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext(this));
            foreach (var work in queue.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref working);
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    if (e is TargetInvocationException && e.InnerException != null)
                        e = e.InnerException;
                    Console.Error.WriteLine("device: unhandled exception on the UI thread: " + e);
                    lock (toasts)
                    {
                        recentErrors.Add(e.GetType().Name + ": " + e.Message);
                        errors.Add(e.ToString());
                    }
                }
                finally
                {
                    Interlocked.Increment(ref ticks);
                    Interlocked.Decrement(ref working);
                }
            }
        }

        bool Idle => queue.Count == 0 && Volatile.Read(ref working) == 0 && Volatile.Read(ref httpRequests) <= 0
            && Volatile.Read(ref running) - (pending != null ? 1 : 0) <= 0 && ThreadPool.PendingWorkItemCount == 0;

        bool WaitIdle()
        {
            var clock = Stopwatch.StartNew();
            var quietSince = TimeSpan.Zero;
            long seen = -1;
            while (clock.Elapsed < Cap)
            {
                var now = Interlocked.Read(ref ticks);
                if (!Idle || now != seen)
                {
                    seen = now;
                    quietSince = clock.Elapsed;
                }
                else if (clock.Elapsed - quietSince >= Settle)
                {
                    return true;
                }
                Thread.Sleep(5);
            }
            return false;
        }

        sealed class UiContext : SynchronizationContext
        {
            readonly Device device;

            public UiContext(Device device)
            {
                this.device = device;
            }

            public override void Post(SendOrPostCallback d, object state) => device.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == device.thread)
                {
                    d(state);
                    return;
                }
                using var done = new ManualResetEventSlim();
                device.Post(() =>
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }

            public override void OperationStarted() => Interlocked.Increment(ref device.running);

            public override void OperationCompleted() => Interlocked.Decrement(ref device.running);

            public override SynchronizationContext CreateCopy() => this;
        }

        static object Create(Type type)
        {
            try
            {
                return Activator.CreateInstance(type);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // ---- activities, dialogs, toasts, outside intents ----

        internal void StartActivity(Intent intent, Activity from, int requestCode)
        {
            if (intent.Component != null && intent.Component.IsSubclassOf(typeof(Activity)))
            {
                Post(() => Launch(intent));
                return;
            }
            lock (toasts)
                outside.Add(intent);
            if (from != null && requestCode >= 0)
                pending = (from, requestCode, intent);
        }

        void Launch(Intent intent)
        {
            var attribute = intent.Component.GetCustomAttribute<ActivityAttribute>();
            var below = TopActivity;
            if (attribute?.LaunchMode == LaunchMode.SingleTop && below?.GetType() == intent.Component)
                return;
            var activity = (Activity)Create(intent.Component);
            activity.Intent = intent;
            stack.Add(activity);
            activity.PerformCreate();
            ResumeTop();
            if (below != null && below.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                below.Finish();
        }

        internal void Finish(Activity activity)
        {
            if (activity.Finished)
                return;
            activity.Finished = true;
            stack.Remove(activity);
            dialogs.RemoveAll(d => d.Owner == activity);
            if (pending?.activity == activity)
                pending = null;
            Post(ResumeTop);
        }

        internal void FinishAffinity(Activity activity)
        {
            var index = stack.IndexOf(activity);
            foreach (var below in stack.Take(index + 1).Reverse().ToList())
                Finish(below);
        }

        /// <summary>OnResume for the top activity whenever it becomes top.</summary>
        void ResumeTop()
        {
            var top = TopActivity;
            if (top == resumed)
                return;
            resumed = top;
            top?.PerformResume();
        }

        internal bool IsResumed(Activity activity) => resumed == activity;

        internal void ShowDialog(Dialog dialog)
        {
            dialogs.Remove(dialog);
            dialogs.Add(dialog);
        }

        internal void HideDialog(Dialog dialog) => dialogs.Remove(dialog);

        internal void ShowToast(string text)
        {
            lock (toasts)
                toasts.Add(text);
        }

        /// <summary>The open dialogs of the top activity (and of no activity), the last one on top.</summary>
        List<Dialog> OpenDialogs => dialogs.Where(d => !(d.Owner is Activity a) || a == TopActivity).ToList();

        // ---- resources ----

        int? ResourceId(string kind, string name) =>
            resourceIds.TryGetValue(kind, out var ids) && ids.TryGetValue(name, out var id) ? id : null;

        string ResourceName(string kind, int id) =>
            resourceIds.TryGetValue(kind, out var ids) ? ids.FirstOrDefault(p => p.Value == id).Key : null;

        internal string ImageName(int id) => ResourceName("Drawable", id) ?? ResourceName("Mipmap", id) ?? "0x" + id.ToString("x");

        internal string GetString(int id)
        {
            var name = ResourceName("String", id);
            if (name == null || !strings.TryGetValue(name, out var text))
                throw new InvalidOperationException("Resources.NotFoundException: String resource ID #0x" + id.ToString("x") + (name == null ? "" : " (" + name + ")"));
            return text;
        }

        internal int GetDimensionPixelSize(int id)
        {
            var name = ResourceName("Dimension", id);
            if (name == null || !dimens.TryGetValue(name, out var value))
                throw new InvalidOperationException("Resources.NotFoundException: Dimension resource ID #0x" + id.ToString("x") + (name == null ? "" : " (" + name + ")"));
            var number = float.Parse(value.TrimEnd('d', 'p', 'x'), System.Globalization.CultureInfo.InvariantCulture);
            return (int)Math.Round(value.EndsWith("dp") ? number * 1.5f : number);
        }

        string Text(string value)
        {
            if (value == null || !value.StartsWith("@string/"))
                return Unescape(value);
            var name = value.Substring("@string/".Length);
            return strings.TryGetValue(name, out var text) ? text : throw new InvalidOperationException("No string resource " + name + " in strings.xml");
        }

        // Outer spaces are trimmed, as Android's resource compiler does; a value in double quotes keeps what stands
        // inside them.
        static string Unescape(string text)
        {
            if (text == null)
                return null;
            text = text.Trim();
            if (text.Length > 1 && text[0] == '"' && text[^1] == '"')
                text = text.Substring(1, text.Length - 2);
            return Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value);
        }

        internal View Inflate(int layoutId, Context context)
        {
            var name = ResourceName("Layout", layoutId)
                ?? throw new InvalidOperationException("Resources.NotFoundException: Resource ID #0x" + layoutId.ToString("x") + " is not a layout");
            return Inflate(name, context);
        }

        View Inflate(string name, Context context)
        {
            var file = Path.Combine(AppFolder, "Resources", "layout", name + ".xml");
            if (!File.Exists(file))
                throw new InvalidOperationException("Resources.NotFoundException: no layout file " + file);
            return Build(XDocument.Load(file).Root, context);
        }

        View Build(XElement element, Context context)
        {
            var tag = element.Name.LocalName;
            tag = tag.Substring(tag.LastIndexOf('.') + 1);
            View view = tag switch
            {
                "include" => Inflate(((string)element.Attribute("layout")).Split('/').Last(), context),
                "LinearLayout" => new LinearLayout(context),
                "RelativeLayout" => new RelativeLayout(context),
                "FrameLayout" => new FrameLayout(context),
                "ScrollView" => new ScrollView(context),
                "CardView" => new CardView(context),
                "TextView" => new TextView(context),
                "EditText" => new EditText(context),
                "Button" => new Button(context),
                "ImageView" => new ImageView(context),
                "ImageButton" => new ImageButton(context),
                "VideoView" => new VideoView(context),
                "ProgressBar" => new ProgressBar(context),
                "SeekBar" => new SeekBar(context),
                "Switch" => new Switch(context),
                "Spinner" => new Spinner(context),
                "DatePicker" => new DatePicker(context),
                "TimePicker" => new TimePicker(context),
                _ => element.HasElements ? new ViewGroup(context) : new View(context)
            };
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
            {
                view.IdName = id.Substring(id.IndexOf('/') + 1);
                view.Id = ResourceId("Id", view.IdName) ?? -1;
            }
            var text = (string)element.Attribute(AndroidNs + "text");
            if (text != null && view is TextView textView)
                textView.Text = Text(text);
            var visibility = (string)element.Attribute(AndroidNs + "visibility");
            if (visibility != null)
                view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (element.Attribute(AndroidNs + "background") != null)
                view.Background = new Drawable();
            if (tag != "include" && view is ViewGroup group)
                foreach (var child in element.Elements())
                    group.AddView(Build(child, context));
            return view;
        }

        // ---- commands ----

        string Execute(string command)
        {
            var words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var verb = words.Length > 0 ? words[0] : "screen";
            var arg = words.Length > 2 ? words[2] : "";
            switch (verb)
            {
                case "screen":
                    return null;
                case "back":
                    return Back();
                case "date":
                case "time":
                    return Pick(verb, words.Length > 1 ? words[1] : "");
                case "photo":
                    return Photo(command.Substring(5).Trim());
            }
            if (words.Length < 2)
                return "unknown command: " + command;
            if (pending != null)
                return "the camera or gallery is open: answer with photo PATH or back";
            var view = FindOnScreen(words[1]);
            if (view == null)
                return "no view " + words[1] + " on the screen";
            switch (verb)
            {
                case "tap":
                    var target = view;
                    while (target != null && !target.Clickable)
                        target = target.ParentGroup;
                    if (target == null)
                        return words[1] + " is not clickable";
                    if (!target.Enabled)
                        return words[1] + " is disabled";
                    target.PerformClick();
                    return null;
                case "type" when view is TextView textView:
                    if (!view.Enabled)
                        return words[1] + " is disabled";
                    textView.Text = arg;
                    return null;
                case "enter" when view is TextView textView:
                    textView.RaiseEditorAction();
                    return null;
                case "select" when view is AbsSpinner spinner && int.TryParse(arg, out var item):
                    if (item < 0 || spinner.Adapter == null || item >= spinner.Adapter.Count)
                        return words[1] + " has no item " + arg;
                    spinner.Selection = item;
                    spinner.ReportSelection();
                    return null;
                case "seek" when view is SeekBar seekBar && int.TryParse(arg, out var progress):
                    seekBar.SetProgress(progress, true);
                    return null;
                case "check" when view is CompoundButton button:
                    if (!view.Enabled)
                        return words[1] + " is disabled";
                    button.PerformClick();
                    return null;
                case "swipe" when arg == "left" || arg == "right":
                    var touched = view;
                    while (touched != null && touched.TouchListener == null)
                        touched = touched.ParentGroup;
                    if (touched == null)
                        return words[1] + " has no touch listener";
                    var startX = arg == "left" ? 800f : 200f;
                    touched.TouchListener.OnTouch(touched, new MotionEvent(true, startX));
                    touched.TouchListener.OnTouch(touched, new MotionEvent(false, 1000f - startX));
                    return null;
                case "scroll" when view is ScrollView scrollView:
                    scrollView.ScrollY = Math.Max(0, (scrollView.GetChildAt(0)?.Bottom ?? 0) - scrollView.Height);
                    foreach (var listener in scrollView.ViewTreeObserver.ScrollListeners.ToList())
                        listener.OnScrollChanged();
                    return null;
            }
            return "cannot " + command;
        }

        string Back()
        {
            if (pending is { } request)
            {
                var (activity, requestCode, _) = request;
                pending = null;
                activity.PerformResult(requestCode, Result.Canceled, null);
                if (activity == TopActivity)
                    activity.PerformResume();
                return null;
            }
            var dialog = OpenDialogs.LastOrDefault();
            if (dialog != null)
            {
                dialog.Hide();
                return null;
            }
            var top = TopActivity;
            if (top == null)
                return "no activity";
            top.OnBackPressed();
            return null;
        }

        string Pick(string verb, string value)
        {
            var parts = value.Split(verb == "date" ? '-' : ':').Select(p => int.TryParse(p, out var n) ? n : -1).ToArray();
            var dialog = OpenDialogs.LastOrDefault();
            if (verb == "date" && dialog is DatePickerDialog datePicker && parts.Length == 3)
                datePicker.Answer(parts[0], parts[1] - 1, parts[2]);
            else if (verb == "time" && dialog is TimePickerDialog timePicker && parts.Length == 2)
                timePicker.Answer(parts[0], parts[1]);
            else
                return "no " + verb + " picker open for " + verb + " " + value;
            return null;
        }

        string Photo(string path)
        {
            if (!(pending is { } open))
                return "no camera or gallery request is open";
            var (activity, requestCode, intent) = open;
            path = Path.GetFullPath(path);
            if (!File.Exists(path))
                return "no file " + path;
            var request = intent.Effective;
            var data = new Intent();
            if (request.Action == MediaStore.ActionImageCapture && request.Extras.TryGetValue(MediaStore.ExtraOutput, out var output) && output is Android.Net.Uri uri)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(uri.Path));
                File.Copy(path, uri.Path, true);
            }
            else
            {
                data.SetData(Android.Net.Uri.Parse("file://" + path));
            }
            pending = null;
            activity.PerformResult(requestCode, Result.Ok, data);
            if (activity == TopActivity)
                activity.PerformResume();
            return null;
        }

        /// <summary>The visible views under root in screen order, with their depth.</summary>
        static IEnumerable<(View view, int depth)> Visible(View root, int depth)
        {
            if (root == null || root.Visibility != ViewStates.Visible)
                yield break;
            yield return (root, depth);
            if (root is ViewGroup group)
                foreach (var child in group.Children.ToList())
                    foreach (var item in Visible(child, depth + 1))
                        yield return item;
        }

        View FindOnScreen(string spec)
        {
            var parts = spec.Split('#');
            var index = parts.Length > 1 && int.TryParse(parts[1], out var n) ? n : 1;
            var open = OpenDialogs;
            var root = open.Count > 0 ? open.Last().ContentView : TopActivity?.Decor;
            return Visible(root, 0).Select(v => v.view).Where(v => v.IdName == parts[0]).Skip(index - 1).FirstOrDefault();
        }

        // ---- the screen ----

        string Render(string note)
        {
            var screen = new StringBuilder();
            if (note != null)
                screen.Append("! ").AppendLine(note);
            var top = TopActivity;
            screen.AppendLine("activity: " + (top?.GetType().Name ?? "none"));
            if (top != null)
                AppendViews(screen, top.Decor, -1);
            foreach (var dialog in OpenDialogs)
            {
                screen.AppendLine("dialog:" + dialog.Describe());
                AppendViews(screen, dialog.ContentView, 1);
            }
            lock (toasts)
            {
                foreach (var toast in toasts)
                    screen.AppendLine("toast: " + toast);
                foreach (var intent in outside.Skip(outsideMark))
                    screen.AppendLine("outside: " + intent);
                foreach (var line in ScreenLines.Select(provider => provider()).Where(line => line != null))
                    screen.AppendLine(line);
                if (pending is { } open)
                    screen.AppendLine("waiting for result: " + open.intent);
                foreach (var error in recentErrors)
                    screen.AppendLine("error: " + error);
            }
            return screen.ToString();
        }

        static void AppendViews(StringBuilder screen, View root, int depth)
        {
            foreach (var (view, level) in Visible(root, depth).Where(v => v.depth >= 0))
            {
                screen.Append(' ', level * 2).Append(view.GetType().Name);
                if (view.IdName != null)
                    screen.Append(' ').Append(view.IdName);
                screen.Append(view.Describe());
                if (!view.Enabled)
                    screen.Append(" enabled=false");
                screen.AppendLine();
            }
        }
    }
}
