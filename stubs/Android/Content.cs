// Stand-in for Mono.Android's Android.Content (Context, Intent, ContentResolver), Android.Content.PM,
// Android.Content.Res, Android.Net, Android.OS, Android.Provider, Android.Runtime, Android.Manifest,
// Android.Util and Android.Text.Format: plain classes that hand their work to the device
// (StandIn.Device). Intents are a string map plus action, data, type, package and target class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using StandIn;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";

        /// <summary>Every permission is granted on the device.</summary>
        public Android.Content.PM.Permission CheckSelfPermission(string permission) => Android.Content.PM.Permission.Granted;

        public Java.Lang.Object GetSystemService(string name)
        {
            // Any service name other than connectivity gives null in this stub, unlike Android,
            // which returns a manager for each system service it knows.
            return name == ConnectivityService ? new Android.Net.ConnectivityManager() : null;
        }

        public AssetManager Assets => Device.Current.Assets;

        public ContentResolver ContentResolver { get; } = new ContentResolver();

        public Resources Resources => Device.Current.Resources;

        public PackageManager PackageManager { get; } = new PackageManager();

        public Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(Device.Current.DataFolder, "files")).FullName);

        public Java.IO.File CacheDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(Device.Current.DataFolder, "cache")).FullName);

        public void StartActivity(Intent intent)
        {
            Device.Current.StartActivity(intent, this as Android.App.Activity, -1);
        }

        public string GetText(int resId) => Resources.GetString(resId);

        public string GetString(int resId) => Resources.GetString(resId);
    }

    public class ContextWrapper : Context
    {
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string ExtraStream = "android.intent.extra.STREAM";
        internal const string ActionMain = "android.intent.action.MAIN";
        internal const string ActionChooser = "android.intent.action.CHOOSER";

        internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();
        internal string Action;
        internal string Package;
        internal string MimeType;
        internal Type Component;
        internal Intent Target;
        internal string Title;

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Android.Net.Uri Data { get; private set; }

        public static Intent CreateChooser(Intent target, string title)
        {
            return new Intent(ActionChooser) { Target = target, Title = title };
        }

        public string GetStringExtra(string name) => Extras.TryGetValue(name, out var value) ? value as string : null;

        public bool HasExtra(string name) => Extras.ContainsKey(name);

        public Intent PutExtra(string name, string value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent SetType(string type)
        {
            MimeType = type;
            return this;
        }

        /// <summary>The intent the user would see handled: a chooser's target.</summary>
        internal Intent Effective => Target?.Effective ?? this;

        /// <summary>One line for the screen: action, data, type, package, extras.</summary>
        public override string ToString()
        {
            if (Target != null)
                return "chooser \"" + Title + "\": " + Target;
            var parts = new List<string> { Action ?? Component?.Name ?? "(no action)" };
            if (Data != null)
                parts.Add(Data.ToString());
            if (MimeType != null)
                parts.Add("type=" + MimeType);
            if (Package != null)
                parts.Add("package=" + Package);
            parts.AddRange(Extras.Select(e => e.Key + "=" + e.Value));
            return string.Join(" ", parts);
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
        internal ContentResolver()
        {
        }

        /// <summary>
        /// Opens the URI's path as a local file whatever its scheme, whereas Android resolves a
        /// content URI through the content provider behind it.
        /// </summary>
        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(uri.Path);
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        LayoutDirection = 0x2000
    }

    [Flags]
    public enum PackageInfoFlags
    {
        MatchDefaultOnly = 0x10000
    }

    public class ResolveInfo : Java.Lang.Object
    {
    }

    /// <summary>The device has an app for every intent (browser, store, share, camera, gallery).</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager()
        {
        }

        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            return new List<ResolveInfo> { new ResolveInfo() };
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal Resources()
        {
        }

        public int GetDimensionPixelSize(int id) => Device.Current.GetDimensionPixelSize(id);

        public string GetString(int id) => Device.Current.GetString(id);

        public Configuration Configuration { get; } = new Configuration();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        /// <summary>
        /// Does nothing in this stub, whereas Android applies the new configuration, such as a
        /// changed locale, to the resources.
        /// </summary>
        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics)
        {
        }
    }

    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale { get; private set; } = Java.Util.Locale.Default;

        public void SetLocale(Java.Util.Locale locale)
        {
            Locale = locale;
        }
    }

    public class AssetManager : Java.Lang.Object
    {
        internal readonly string Root;

        internal AssetManager(string root)
        {
            Root = root;
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, IParcelable
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Path
        {
            get
            {
                if (System.Uri.TryCreate(text, UriKind.Absolute, out var uri))
                    return System.Uri.UnescapeDataString(uri.AbsolutePath);
                return text.Split('?', '#')[0];
            }
        }

        public override string ToString() => text;
    }

    /// <summary>Reports the machine's own interfaces: connected when any interface other than loopback is up.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager()
        {
        }

        public NetworkInfo ActiveNetworkInfo => NetworkInterface.GetAllNetworkInterfaces()
            .Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            ? new NetworkInfo()
            : null;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo()
        {
        }

        /// <summary>
        /// Always true here, whereas Android reports whether the network is actually connected; in
        /// this stub a NetworkInfo exists only while some non-loopback interface is up.
        /// </summary>
        public bool IsConnected => true;
    }
}

namespace Android.OS
{
    public interface IParcelable
    {
    }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public void PutString(string key, string value)
        {
            Values[key] = value;
        }

        public override string ToString() => string.Join(", ", Values.Select(v => v.Key + "=" + v.Value));
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class Images
        {
            public static class Media
            {
                /// <summary>Stores the bitmap's bytes as a file under the device's folder and returns its file URI.</summary>
                public static string InsertImage(ContentResolver cr, Android.Graphics.Bitmap source, string title, string description)
                {
                    var folder = Directory.CreateDirectory(Path.Combine(Device.Current.DataFolder, "pictures")).FullName;
                    var path = Path.Combine(folder, title + ".jpg");
                    // Android's InsertImage returns a content URI string from the media store
                    // rather than a file URI.
                    File.WriteAllBytes(path, source.Bytes ?? Array.Empty<byte>());
                    return "file://" + path;
                }
            }
        }
    }

    public static class Settings
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Util
{
    public enum LogPriority
    {
        Debug = 3
    }

    public static class Log
    {
        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            // Android returns the number of bytes written to the system log; this stub writes to
            // standard error and always returns 0.
            Console.Error.WriteLine(priority + "/" + tag + ": " + msg);
            return 0;
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
    }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
        /// <summary>
        /// Always true here, whereas Android follows the user's 12 or 24 hour clock setting.
        /// </summary>
        public static bool Is24HourFormat(Context context) => true;
    }
}
