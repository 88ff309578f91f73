// Stand-in for Mono.Android (device, not rebuilt): views, widgets, graphics and drawables the renderers touch.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions Action { get; set; }
    }

    public interface IViewParent
    {
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public class View : Java.Lang.Object
    {
        public View(Context context) => Context = context;

        protected View(IntPtr javaReference, JniHandleOwnership transfer) { }

        public Context Context { get; }
        public Content.Res.Resources Resources => Context?.Resources ?? new Content.Res.Resources();
        public string ContentDescription { get; set; }
        public Drawable Background { get; set; } = new Drawable();
        public ViewStates Visibility { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public bool Focusable { get; set; } = true;
        public int Height { get; protected set; }
        public int MeasuredHeight { get; private set; }
        public IViewParent Parent { get; internal set; }

        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;

        /// <summary>
        /// Padding is discarded in this stub; Android stores it and applies it when laying out the
        /// content.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom) { }
        // Nothing is laid out on the stand-in: a view measures at the height it was given.
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => MeasuredHeight = Height;
        /// <summary>
        /// The resource id is ignored and a new blank drawable is set, even for 0, which on Android
        /// removes the background.
        /// </summary>
        public void SetBackgroundResource(int resid) => Background = new Drawable();
        public void SetBackgroundDrawable(Drawable d) => Background = d;
        public virtual void Invalidate() { }

        public class TouchEventArgs : EventArgs
        {
            public MotionEvent Event { get; set; }
            public bool Handled { get; set; }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly System.Collections.Generic.List<View> _children = new System.Collections.Generic.List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => _children.Count;
        public View GetChildAt(int index) => _children[index];

        public void AddView(View child)
        {
            _children.Add(child);
            child.Parent = this;
        }

        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }

            public int Width { get; }
            public int Height { get; }
        }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
    }
}

namespace Android.Widget
{
    using Android.Graphics;
    using Android.Views;

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        /// <summary>
        /// Setting Text raises no TextChanged here, and nothing in this stub raises Click, Touch or
        /// TextChanged, unlike Android, where typing and taps fire them.
        /// </summary>
        public string Text { get; set; }
        public string Hint { get; set; }
        public Typeface Typeface { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// Sets Height at once, whereas Android's setHeight fixes the minimum and maximum height
        /// and Height changes only after layout.
        /// </summary>
        public void SetHeight(int pixels) => Height = pixels;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context) : base(context) { }
    }

    public class CompoundButton : Button
    {
        public CompoundButton(Context context) : base(context) { }

        public bool Checked { get; set; }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public class CheckedChangeEventArgs : EventArgs
        {
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
    }

    public class SeekBar : View
    {
        public SeekBar(Context context) : base(context) { }

        public int Progress { get; set; }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public class ProgressChangedEventArgs : EventArgs
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void SetImageResource(int resId) => Invalidate();
        public void SetImageBitmap(Bitmap bm) => Invalidate();
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public static Color Transparent => new Color();
    }

    public class Typeface : Java.Lang.Object
    {
        /// <summary>
        /// Any path gives a new Typeface here, whereas Android throws when the font asset is
        /// missing.
        /// </summary>
        public static Typeface CreateFromAsset(Content.Res.AssetManager mgr, string path) => new Typeface();
    }

    public class Bitmap : Java.Lang.Object
    {
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public int Alpha { get; set; } = 255;

        public Drawable Mutate() => this;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { }
    }
}

namespace Android.Animation
{
    // Namespace named by the app's usings; nothing in it is called.
    internal class Placeholder { }
}

namespace Android.Media
{
    internal class Placeholder { }
}

namespace Android.Views.Accessibility
{
    internal class Placeholder { }
}
