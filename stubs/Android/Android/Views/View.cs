// Stand-in for Android.Views.View and ViewGroup: the native view tree that renderers and the
// app's own views build. Nothing is drawn; the tree, its properties and its events are kept.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        Left = 0x3,
        Right = 0x5,
        Top = 0x30,
        Bottom = 0x50,
        CenterVertical = 0x10,
        CenterHorizontal = 0x1,
        Center = 0x11,
    }

    public interface IViewParent
    {
    }

    public class View : Java.Lang.Object
    {
        private ViewStates _visibility;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs, int defStyle) : this(context)
        {
        }

        public event EventHandler Click;

        public event EventHandler<TouchEventArgs> Touch;

        public Context Context { get; }

        public Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.System;

        public IViewParent Parent { get; internal set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public Drawable Background { get; set; }

        public virtual ViewStates Visibility
        {
            get => _visibility;
            set => _visibility = value;
        }

        /// <summary>
        /// These are settable here; Android sets a view's size only through layout.
        /// </summary>
        public int Width { get; set; }

        public int Height { get; set; }

        public bool IsFocused { get; private set; }

        /// <summary>
        /// This is non-null only while the view is focused, and each read gives a new token;
        /// Android gives the attached window's token whether or not the view has focus.
        /// </summary>
        public IBinder WindowToken => IsFocused ? new IBinder() : null;

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public Animations.Animation Animation { get; private set; }

        public void SetBackground(Drawable background) => Background = background;

        public void SetBackgroundColor(Android.Graphics.Color color) => Background = new ColorDrawable(color);

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void StartAnimation(Animations.Animation animation) => Animation = animation;

        public void Invalidate()
        {
        }

        /// <summary>
        /// This always succeeds here and no other view loses focus, so several views can be focused
        /// at once; Android keeps one focused view and refuses views that cannot take focus.
        /// </summary>
        public bool RequestFocus()
        {
            IsFocused = true;
            return true;
        }

        public void ClearFocus() => IsFocused = false;

        public virtual View FindFocus() => IsFocused ? this : null;

        internal bool HasClickListeners => Click != null;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        /// <summary>
        /// This returns true even with no Touch handler, and a ViewGroup never passes the event on
        /// to its children, unlike Android.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            var args = new TouchEventArgs(true, e);
            Touch?.Invoke(this, args);
            return args.Handled;
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => _children[index];

        public int IndexOfChild(View child) => _children.IndexOf(child);

        public void AddView(View child) => AddView(child, _children.Count, child.LayoutParameters);

        /// <summary>
        /// A child that already has a parent is moved here, whereas Android throws.
        /// </summary>
        public void AddView(View child, int index, LayoutParams layoutParams)
        {
            (child.Parent as ViewGroup)?.RemoveView(child);
            child.LayoutParameters = layoutParams ?? child.LayoutParameters;
            child.Parent = this;
            _children.Insert(index < 0 ? _children.Count : index, child);
        }

        public void RemoveView(View child)
        {
            if (_children.Remove(child))
            {
                child.Parent = null;
            }
        }

        public bool ClipChildren { get; private set; } = true;

        public bool ClipToPadding { get; private set; } = true;

        public void SetClipChildren(bool clip) => ClipChildren = clip;

        public void SetClipToPadding(bool clip) => ClipToPadding = clip;

        public override View FindFocus()
        {
            if (IsFocused)
            {
                return this;
            }
            foreach (var child in _children)
            {
                if (child.FindFocus() is View focused)
                {
                    return focused;
                }
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            /// <summary>
            /// A null source gives WrapContent for both sizes here, whereas Android fails on null.
            /// </summary>
            public LayoutParams(LayoutParams source) : this(source?.Width ?? WrapContent, source?.Height ?? WrapContent)
            {
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            /// <summary>
            /// A MarginLayoutParams source binds to this overload too, so its margins are not
            /// copied, unlike Android, which has an overload that copies them.
            /// </summary>
            public MarginLayoutParams(LayoutParams source) : base(source)
            {
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    /// <summary>Stand-in for Android.OS.IBinder as a window token.</summary>
    public sealed class IBinder : Java.Lang.Object
    {
    }
}
