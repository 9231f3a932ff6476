// Stand-in for Mono.Android's Android.Views (View, ViewGroup, LayoutInflater, touch and gesture types,
// ViewTreeObserver, Window) and Android.Views.Animations. Views are plain objects in a tree; there is no
// drawing. Sizes follow a simple rule so the app's scroll arithmetic works: every visible view is
// ScreenWidth wide, a view without children is LineHeight high, a group is as high as its children
// stacked, a ScrollView shows ViewportHeight of its content and the window is ScreenHeight high.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views.Animations;
using StandIn;

namespace Android.Views
{
    public class ContextThemeWrapper : ContextWrapper
    {
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public class View : Java.Lang.Object
    {
        internal const int ScreenWidth = 1080, ScreenHeight = 1920, LineHeight = 100, ViewportHeight = 1000;

        internal readonly Context Owner;
        internal ViewGroup ParentGroup;
        internal string IdName;
        internal IOnTouchListener TouchListener;
        EventHandler click;
        ViewTreeObserver observer;

        public View(Context context)
        {
            Owner = context;
        }

        public event EventHandler Click
        {
            add
            {
                click += value;
                Clickable = true;
            }
            remove
            {
                click -= value;
            }
        }

        public int Id { get; internal set; } = -1;

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Clickable { get; set; }

        public int Width => Visibility == ViewStates.Gone ? 0 : ScreenWidth;

        public virtual int Height => Visibility == ViewStates.Gone ? 0 : LineHeight;

        public int Bottom => (ParentGroup?.TopOf(this) ?? 0) + Height;

        public int ScrollY { get; set; }

        public View RootView => ParentGroup?.RootView ?? this;

        public Drawable Background { get; set; }

        public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver();

        public bool DrawingCacheEnabled { get; set; }

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        /// <summary>
        /// AutoScale and DrawingCacheEnabled are ignored, and the bitmap holds no rendered image,
        /// only the view's size with each side at least 1.
        /// </summary>
        public Bitmap GetDrawingCache(bool autoScale) => new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1), null);

        public virtual bool PerformClick()
        {
            if (click == null)
                return false;
            click(this, EventArgs.Empty);
            return true;
        }

        public void SetBackgroundResource(int resid)
        {
            // The resource id is ignored; every call sets a new empty drawable rather than loading
            // the resource.
            Background = new Drawable();
        }

        public void SetOnTouchListener(IOnTouchListener l)
        {
            TouchListener = l;
        }

        /// <summary>
        /// The animation is not run, unlike on Android.
        /// </summary>
        public void StartAnimation(Animation animation)
        {
        }

        /// <summary>The view's text and state as the screen shows them after its type and id; a view whose class
        /// gives its own ToString (a library's view, such as the chart) shows that.</summary>
        internal virtual string Describe() => GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType == typeof(object) ? "" : " " + ToString();

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public override int Height => Visibility == ViewStates.Gone ? 0 : Children.Sum(c => c.Height);

        public int ChildCount => Children.Count;

        public void AddView(View child)
        {
            if (child.ParentGroup != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.ParentGroup = this;
            Children.Add(child);
        }

        public void RemoveAllViews()
        {
            foreach (var child in Children)
                child.ParentGroup = null;
            Children.Clear();
        }

        public void RemoveView(View view)
        {
            if (Children.Remove(view))
                view.ParentGroup = null;
        }

        public View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;

        internal virtual int TopOf(View child) => Children.TakeWhile(c => c != child).Sum(c => c.Height);

        internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    /// <summary>An activity window's root view.</summary>
    internal sealed class DecorView : Android.Widget.FrameLayout
    {
        public DecorView(Context context) : base(context)
        {
        }

        public override int Height => ScreenHeight;
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        /// <summary>Builds the views of the app's Resources/layout/NAME.xml; with attachToRoot the root gets them and is returned.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Device.Current.Inflate(resource, context);
            if (root == null || !attachToRoot)
                return view;
            root.AddView(view);
            return root;
        }

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x;
        internal readonly bool Down;

        internal MotionEvent(bool down, float x)
        {
            Down = down;
            this.x = x;
        }

        public float GetX() => x;
    }

    /// <summary>Turns a down and an up event into OnDown and then OnFling (or OnSingleTapUp for a short move).</summary>
    public class GestureDetector : Java.Lang.Object
    {
        readonly IOnGestureListener listener;
        MotionEvent down;

        public GestureDetector(IOnGestureListener listener)
        {
            this.listener = listener;
        }

        public bool OnTouchEvent(MotionEvent ev)
        {
            if (ev.Down)
            {
                down = ev;
                return listener.OnDown(ev);
            }
            if (down == null)
                return false;
            var start = down;
            down = null;
            var distance = ev.GetX() - start.GetX();
            // A fling is any horizontal move over 50 units, with velocity four times the distance
            // and zero vertically, where Android uses touch slop and measured velocity. For
            // example, moving from 100 to 200 calls OnFling with 400. OnScroll, OnShowPress and
            // OnLongPress are never called here.
            return Math.Abs(distance) > 50 ? listener.OnFling(start, ev, distance * 4, 0) : listener.OnSingleTapUp(ev);
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        internal readonly List<IOnScrollChangedListener> ScrollListeners = new List<IOnScrollChangedListener>();

        internal ViewTreeObserver()
        {
        }

        public void AddOnScrollChangedListener(IOnScrollChangedListener listener)
        {
            ScrollListeners.Add(listener);
        }

        public void RemoveOnScrollChangedListener(IOnScrollChangedListener listener)
        {
            ScrollListeners.Remove(listener);
        }

        public interface IOnScrollChangedListener
        {
            void OnScrollChanged();
        }
    }

    [Flags]
    public enum WindowManagerFlags
    {
        LayoutInScreen = 0x100,
        Fullscreen = 0x400
    }

    public class Window : Java.Lang.Object
    {
        internal WindowManagerFlags Flags;

        internal Window()
        {
        }

        public void AddFlags(WindowManagerFlags flags)
        {
            Flags |= flags;
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
            Flags &= ~flags;
        }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
    }

    public static class AnimationUtils
    {
        /// <summary>
        /// The resource id is ignored and an empty animation is returned.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }
}
