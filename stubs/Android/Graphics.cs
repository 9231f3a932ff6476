// Stand-in for Mono.Android's Android.Graphics, Android.Graphics.Drawables, Android.Media and the support
// library's Android.Support.V4.Graphics.Drawable. No pixels are drawn: a bitmap is a width, a height and
// the bytes of the image it came from. Sizes are read from PNG and JPEG headers, the EXIF orientation from
// a JPEG's APP1 segment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Android.Content.Res;

namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1
    }

    public class Typeface : Java.Lang.Object
    {
        Typeface()
        {
        }

        /// <summary>Fails as on Android when the font file is not in the app's Assets folder.</summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            if (!File.Exists(Path.Combine(mgr.Root, path)))
                throw new InvalidOperationException("Font asset not found " + path);
            return new Typeface();
        }
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height, byte[] bytes)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException("width and height must be > 0");
            Width = width;
            Height = height;
            Bytes = bytes;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>The bytes of the image file the bitmap was decoded from, if any.</summary>
        internal byte[] Bytes { get; }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight, src.Bytes);

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            // Only a rotation by an odd multiple of 90 degrees is applied, which swaps width and
            // height; x, y, filter and any scale are ignored. Android instead sizes the result
            // from the matrix-mapped bounds, so other angles and scales also change the size.
            return m != null && m.Turned ? new Bitmap(height, width, source.Bytes) : new Bitmap(width, height, source.Bytes);
        }

        public static Bitmap CreateBitmap(Bitmap src) => new Bitmap(src.Width, src.Height, src.Bytes);

        /// <summary>Writes a JPEG header (start, frame with the bitmap's size, end): enough for BitmapFactory to read the size back.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            // Format and quality are ignored here, and a quality outside 0 to 100 is not rejected
            // as it is on Android.
            stream.Write(new byte[]
            {
                0xFF, 0xD8, 0xFF, 0xC0, 0, 17, 8, (byte)(Height >> 8), (byte)Height, (byte)(Width >> 8), (byte)Width,
                3, 1, 0x22, 0, 2, 0x11, 1, 3, 0x11, 1, 0xFF, 0xD9
            });
            return true;
        }

        public enum CompressFormat
        {
            Jpeg = 0
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName))
                return null;
            // Any sample size divides the size as given, whereas Android rounds it down to a power
            // of two. For example, 3 on a 300 by 300 image gives 100 by 100 here and 150 by 150 on
            // Android.
            var bitmap = Decode(File.ReadAllBytes(pathName), Math.Max(1, opts?.InSampleSize ?? 1));
            // Android fills the options' out-width and out-height when decoding bounds only; this
            // stub records nothing.
            return opts != null && opts.InJustDecodeBounds ? null : bitmap;
        }

        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length)
        {
            return Task.FromResult(Decode(data.AsSpan(offset, length).ToArray(), 1));
        }

        /// <summary>Null when the bytes are not a PNG or JPEG image, as on Android.</summary>
        static Bitmap Decode(byte[] bytes, int sampleSize)
        {
            var size = PngSize(bytes) ?? JpegSize(bytes);
            if (size == null)
                return null;
            return new Bitmap(Math.Max(1, size.Value.width / sampleSize), Math.Max(1, size.Value.height / sampleSize), bytes);
        }

        static (int width, int height)? PngSize(byte[] b)
        {
            if (b.Length < 24 || b[0] != 0x89 || b[1] != 'P' || b[2] != 'N' || b[3] != 'G')
                return null;
            return ((b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19], (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]);
        }

        static (int width, int height)? JpegSize(byte[] b)
        {
            if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8)
                return null;
            var p = 2;
            while (p + 9 < b.Length && b[p] == 0xFF)
            {
                int marker = b[p + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    return ((b[p + 7] << 8) | b[p + 8], (b[p + 5] << 8) | b[p + 6]);
                p += 2 + ((b[p + 2] << 8) | b[p + 3]);
            }
            return null;
        }

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int InSampleSize { get; set; }
        }
    }

    public class Matrix : Java.Lang.Object
    {
        float degrees;

        public bool PreRotate(float degrees)
        {
            this.degrees += degrees;
            return true;
        }

        public bool PostScale(float sx, float sy)
        {
            // The scale is ignored, unlike Android.
            return true;
        }

        /// <summary>True when the rotation swaps width and height.</summary>
        internal bool Turned => (int)Math.Round(degrees / 90) % 2 != 0;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        /// <summary>
        /// Does nothing here; on Android it sets the drawable's alpha.
        /// </summary>
        public void SetAlpha(int alpha)
        {
        }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        internal Bitmap Bitmap { get; }
    }
}

namespace Android.Support.V4.Graphics.Drawable
{
    public class RoundedBitmapDrawable : global::Android.Graphics.Drawables.Drawable
    {
        internal RoundedBitmapDrawable(global::Android.Graphics.Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        internal global::Android.Graphics.Bitmap Bitmap { get; }

        public float CornerRadius { get; set; }
    }

    public static class RoundedBitmapDrawableFactory
    {
        public static RoundedBitmapDrawable Create(Resources res, global::Android.Graphics.Bitmap bitmap) => new RoundedBitmapDrawable(bitmap);
    }
}

namespace Android.Media
{
    public enum Orientation
    {
        Normal = 1
    }

    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        readonly int orientation;

        public ExifInterface(Stream inputStream)
        {
            var bytes = new MemoryStream();
            inputStream.CopyTo(bytes);
            try
            {
                orientation = ReadOrientation(bytes.ToArray());
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Only the orientation tag is read; every other tag yields the default.
        /// </summary>
        public int GetAttributeInt(string tag, int defaultValue) => tag == TagOrientation && orientation > 0 ? orientation : defaultValue;

        /// <summary>The orientation tag (0x0112) of IFD0 in a JPEG's Exif segment, or 0.</summary>
        static int ReadOrientation(byte[] b)
        {
            if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8)
                return 0;
            var p = 2;
            while (p + 4 < b.Length && b[p] == 0xFF && b[p + 1] != 0xDA)
            {
                var length = (b[p + 2] << 8) | b[p + 3];
                if (b[p + 1] == 0xE1 && Encoding.ASCII.GetString(b, p + 4, 4) == "Exif")
                {
                    var tiff = p + 10;
                    var little = b[tiff] == 'I';
                    int U16(int o) => little ? b[o] | (b[o + 1] << 8) : (b[o] << 8) | b[o + 1];
                    int U32(int o) => little ? U16(o) | (U16(o + 2) << 16) : (U16(o) << 16) | U16(o + 2);
                    var ifd = tiff + U32(tiff + 4);
                    for (int i = 0, count = U16(ifd); i < count; i++)
                    {
                        var entry = ifd + 2 + i * 12;
                        if (U16(entry) == 0x0112)
                            return U16(entry + 8);
                    }
                    return 0;
                }
                p += 2 + length;
            }
            return 0;
        }
    }

    public class MediaMetadataRetriever : Java.Lang.Object
    {
        public void SetDataSource(string uri, IDictionary<string, string> headers)
        {
        }

        /// <summary>
        /// Always a 96 by 54 bitmap with no bytes, whatever the source and time; Android decodes
        /// the frame and can return null.
        /// </summary>
        public Android.Graphics.Bitmap GetFrameAtTime(long timeUs) => new Android.Graphics.Bitmap(96, 54, null);

        public void Release()
        {
        }
    }
}
