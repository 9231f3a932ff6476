// Stand-in for Mono.Android's Android.Widget and the support library's CardView
// (Android.Support.V7.Widget): plain views that keep their text and state, raise the app's events when
// the device's commands drive them, and describe themselves for the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using StandIn;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context)
        {
        }

        public string Text
        {
            get => text;
            set => text = value ?? "";
        }

        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>
        /// Both arguments are ignored, so the font and style never change in this stub. On Android,
        /// SetTypeface sets the typeface and style that the text is drawn with.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
        }

        internal void RaiseEditorAction() => EditorAction?.Invoke(this, new EditorActionEventArgs());

        internal override string Describe() => " \"" + text.Replace("\n", "\\n") + "\"";

        /// <summary>
        /// Carries no data in this stub, while Mono.Android's TextView.EditorActionEventArgs has
        /// ActionId, Event and Handled.
        /// </summary>
        public class EditorActionEventArgs : EventArgs
        {
            internal EditorActionEventArgs()
            {
            }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Clickable = true;
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Clickable = true;
        }
    }

    /// <summary>A click toggles Checked before the Click handlers run, as on Android.</summary>
    public class CompoundButton : Button
    {
        public CompoundButton(Context context) : base(context)
        {
        }

        public bool Checked { get; set; }

        public override bool PerformClick()
        {
            Checked = !Checked;
            return base.PerformClick();
        }

        internal override string Describe() => base.Describe() + (Checked ? " checked" : " unchecked");
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }
    }

    /// <summary>Remembers what it shows: a resource (shown by its Resource.Drawable/Mipmap name), a bitmap or a drawable.</summary>
    public class ImageView : View
    {
        string shows;

        public ImageView(Context context) : base(context)
        {
        }

        public void SetImageResource(int resId)
        {
            shows = Device.Current.ImageName(resId);
        }

        public void SetImageDrawable(Drawable drawable)
        {
            shows = drawable == null ? null : "drawable";
            if (drawable is Android.Support.V4.Graphics.Drawable.RoundedBitmapDrawable rounded)
                SetImageBitmap(rounded.Bitmap);
        }

        public void SetImageBitmap(Bitmap bm)
        {
            shows = bm == null ? null : "bitmap " + bm.Width + "x" + bm.Height;
        }

        internal override string Describe() => shows == null ? "" : " image=" + shows;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
            Clickable = true;
        }
    }

    /// <summary>Remembers the video it was given and whether it was started.</summary>
    public class VideoView : View
    {
        string video;
        bool playing;

        public VideoView(Context context) : base(context)
        {
        }

        public void SetVideoURI(Android.Net.Uri uri)
        {
            video = uri?.ToString();
        }

        /// <summary>
        /// Only records that playback was asked for and plays nothing, unlike Android's VideoView,
        /// which starts the video.
        /// </summary>
        public void Start()
        {
            playing = true;
        }

        internal override string Describe() => video == null ? "" : " video=" + video + (playing ? " playing" : "");
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public float WeightSum { get; set; }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    /// <summary>Shows ViewportHeight of its content; the device's "scroll" command moves ScrollY to the end.</summary>
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public override int Height => Visibility == ViewStates.Gone ? 0 : ViewportHeight;
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context)
        {
        }
    }

    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context)
        {
        }
    }

    public class ProgressBar : View
    {
        int progress, max = 100;

        public ProgressBar(Context context) : base(context)
        {
        }

        public int Progress
        {
            get => progress;
            set => SetProgress(value, false);
        }

        public int Max
        {
            get => max;
            set
            {
                max = Math.Max(0, value);
                progress = Math.Min(progress, max);
            }
        }

        public void IncrementProgressBy(int diff) => SetProgress(progress + diff, false);

        /// <summary>Clamps to 0..Max; a change raises ProgressChanged on a SeekBar, as a change made in code does on Android.</summary>
        internal void SetProgress(int value, bool fromUser)
        {
            value = Math.Clamp(value, 0, max);
            if (value == progress)
                return;
            progress = value;
            OnProgressChanged(fromUser);
        }

        internal virtual void OnProgressChanged(bool fromUser)
        {
        }

        internal override string Describe() => " progress=" + progress + "/" + max;
    }

    public class AbsSeekBar : ProgressBar
    {
        public AbsSeekBar(Context context) : base(context)
        {
        }
    }

    public class SeekBar : AbsSeekBar
    {
        public SeekBar(Context context) : base(context)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// The fromUser flag is dropped, and the args carry only Progress. Mono.Android's
        /// SeekBar.ProgressChangedEventArgs also has SeekBar and FromUser.
        /// </summary>
        internal override void OnProgressChanged(bool fromUser) => ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(Progress));

        public class ProgressChangedEventArgs : EventArgs
        {
            internal ProgressChangedEventArgs(int progress)
            {
                Progress = progress;
            }

            public int Progress { get; }
        }
    }

    public interface ISpinnerAdapter
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);
    }

    public abstract class BaseAdapter : Java.Lang.Object, ISpinnerAdapter
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);
    }

    public class ArrayAdapter : BaseAdapter
    {
        readonly List<string> items;

        internal ArrayAdapter(IEnumerable<string> items)
        {
            this.items = items.ToList();
        }

        public override int Count => items.Count;

        public override Java.Lang.Object GetItem(int position) => new Item(items[position]);

        sealed class Item : Java.Lang.Object
        {
            readonly string text;

            public Item(string text)
            {
                this.text = text;
            }

            public override string ToString() => text;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        /// <summary>
        /// Context and textViewResourceId are ignored, and only each object's string form is kept.
        /// On Android the resource id names the layout that each item is shown with.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(objects.Select(o => o?.ToString()))
        {
        }
    }

    /// <summary>
    /// Holds the selection. As on Android, the listener hears of a selection (also the first one, once a
    /// listener is set) after the current UI work, and only when it differs from the last one reported.
    /// </summary>
    public class AdapterView : ViewGroup
    {
        internal ISpinnerAdapter ItemAdapter;
        internal int Selection = -1;
        int reported = -1;
        IOnItemSelectedListener listener;

        public AdapterView(Context context) : base(context)
        {
        }

        public Java.Lang.Object SelectedItem => ItemAdapter != null && Selection >= 0 && Selection < ItemAdapter.Count ? ItemAdapter.GetItem(Selection) : null;

        public IOnItemSelectedListener OnItemSelectedListener
        {
            get => listener;
            set
            {
                listener = value;
                Device.Current.Post(ReportSelection);
            }
        }

        internal void ReportSelection()
        {
            if (listener == null || Selection == reported || SelectedItem == null)
                return;
            reported = Selection;
            // Passes the AdapterView itself as the view argument, where Android passes the child
            // view of the selected item. This stub never calls OnNothingSelected, which Android
            // calls when the selection goes away.
            listener.OnItemSelected(this, this, Selection, Selection);
        }

        internal override string Describe() => SelectedItem == null ? "" : " selected=\"" + SelectedItem + "\"";

        public interface IOnItemSelectedListener
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);
            void OnNothingSelected(AdapterView parent);
        }
    }

    public class AbsSpinner : AdapterView
    {
        public AbsSpinner(Context context) : base(context)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get => ItemAdapter;
            set
            {
                ItemAdapter = value;
                Selection = value != null && value.Count > 0 ? 0 : -1;
                Device.Current.Post(ReportSelection);
            }
        }

        public void SetSelection(int position)
        {
            Selection = position;
            Device.Current.Post(ReportSelection);
        }
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context)
        {
            Clickable = true;
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    /// <summary>A shown toast appears on the screen after the command during which it was shown.</summary>
    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Context and duration are ignored here, while on Android Long keeps the toast on screen
        /// longer than Short.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            Device.Current.ShowToast(text);
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class CardView : Android.Widget.FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }
    }
}
