// Stand-in for the Java types of Mono.Android that the app uses: Java.Lang.Object (the root of every
// Android type here), Java.Util.Locale (the device language is English) and Java.IO.File
// (Context.FilesDir).
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose()
        {
        }
    }
}

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        Locale(string language)
        {
            Language = language;
        }

        public static Locale English { get; } = new Locale("en");

        public static Locale German { get; } = new Locale("de");

        public static Locale Default => English;

        public string Language { get; }

        public override string ToString() => Language;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }

        public override string ToString() => AbsolutePath;
    }
}
