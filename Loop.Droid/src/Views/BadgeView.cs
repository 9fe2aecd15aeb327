/*
 * Shows a small, rounded, colored text label that overlays a target view as a badge. A badge is
 * created only through ForTarget or ForTargetLayout. ForTarget puts the target and the badge
 * together in a new FrameLayout that takes the target's old slot; ForTargetLayout adds the badge
 * beside the target in the target's existing parent. ApplyLayoutParams turns the chosen position
 * and margins into FrameLayout parameters, using gravity inside a wrapper and a center-based
 * offset otherwise. The Postion setter, SetMargins and Show all re-run it. The badge starts
 * hidden, and the Text setter fades it in or out as the text becomes non-empty or empty.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Core.View;

namespace Loop.Droid.Views
{
    public class BadgeView : TextView
    {
        #region Properties

        /// <summary>
        /// Stays null if the target had no ViewGroup parent, because both attach methods return
        /// before assigning it.
        /// </summary>
        public View Target { get; private set; }

        private App.Controls.TabBadge.BadgePosition _position;

        /// <summary>
        /// Re-applies layout only when the value actually changes; before any assignment it holds
        /// the enum's default value.
        /// </summary>
        public App.Controls.TabBadge.BadgePosition Postion
        {
            get => _position;
            set
            {
                if (_position == value)
                    return;

                _position = value;
                ApplyLayoutParams();
            }
        }

        /// <summary>
        /// Reads and writes the paint of the rounded background shape. InvalidateSelf is called so
        /// the new color is redrawn.
        /// </summary>
        public Color BadgeColor
        {
            get => _backgroundShape.Paint.Color;
            set
            {
                _backgroundShape.Paint.Color = value;
                Background.InvalidateSelf();
            }
        }

        /// <summary>
        /// Wraps the packed ARGB int returned by CurrentTextColor.
        /// </summary>
        public Color TextColor
        {
            get => new Color(CurrentTextColor);
            set => SetTextColor(value);
        }

        #endregion Properties

        #region Constants and fields

        private const int DefaultLrPaddingDip = 5;
        private const int DefaultCornerRadiusDip = 10;
        /// <summary>
        /// Read once in Init, so a change affects only badges created afterwards.
        /// </summary>
        public static int TextSizeDip { get; set; } = 11;

        private readonly Color _defaultBadgeColor = Color.ParseColor("#E35A5A");

        /// <summary>
        /// Static, and reassigned by every instance's Init, so all badges share the 200 ms fades
        /// built by the most recently created one.
        /// </summary>
        private static Animation _fadeInAnimation;

        private static Animation _fadeOutAnimation;

        private Context _context;

        private ShapeDrawable _backgroundShape;

        /// <summary>
        /// Margins in pixels, converted from dip by SetMargins; they start at zero.
        /// </summary>
        private int _badgeMarginL;
        private int _badgeMarginR;
        private int _badgeMarginT;
        private int _badgeMarginB;

        /// <summary>
        /// Set only by WrapTargetWithLayout; it picks which branch of ApplyLayoutParams positions
        /// the badge.
        /// </summary>
        private bool _hasWrappedLayout;

        #endregion Constants and fields

        /// <summary>
        /// Takes dip values. Example: at a density of 2.0, SetMargins(4, 2, 4, 2) stores 8, 4, 8
        /// and 4 pixels.
        /// </summary>
        public void SetMargins(float left, float top, float right, float bottom)
        {
            _badgeMarginL = DipToPixels(left);
            _badgeMarginT = DipToPixels(top);
            _badgeMarginR = DipToPixels(right);
            _badgeMarginB = DipToPixels(bottom);

            ApplyLayoutParams();
        }

        #region Constructor

        /// <summary>
        /// Private, so instances come only from ForTarget and ForTargetLayout, which pass the
        /// platform TextView style as defStyle.
        /// </summary>
        BadgeView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Init(context);
        }

        private void Init(Context context)
        {
            _context = context;

            // Visual defaults: bold text, 5 dip of padding on the left and right, white text, and
            // a size taken from TextSizeDip.
            Typeface = Typeface.DefaultBold;
            int paddingPixels = DipToPixels(DefaultLrPaddingDip);
            SetPadding(paddingPixels, 0, paddingPixels, 0);
            SetTextColor(Color.White);
            SetTextSize(ComplexUnitType.Dip, TextSizeDip);

            AlphaAnimation fadeInAnim = new AlphaAnimation(0, 1);
            fadeInAnim.Interpolator = new DecelerateInterpolator();
            fadeInAnim.Duration = 200;
            _fadeInAnimation = fadeInAnim;

            AlphaAnimation fadeOutAnim = new AlphaAnimation(1, 0);
            fadeOutAnim.Interpolator = new AccelerateInterpolator();
            fadeOutAnim.Duration = 200;
            _fadeOutAnimation = fadeOutAnim;

            // Order matters. The shape must become the background before BadgeColor is assigned,
            // because that setter writes the shape's paint and invalidates Background.
            _backgroundShape = CreateBackgroundShape();
            ViewCompat.SetBackground(this, _backgroundShape);
            BadgeColor = _defaultBadgeColor;

            // Badges begin hidden; the Text setter or Show makes them visible.
            Visibility = ViewStates.Gone;
        }

        private ShapeDrawable CreateBackgroundShape()
        {
            int cornerRadius = DipToPixels(DefaultCornerRadiusDip);
            // The eight values are x and y radii for each of the four corners. Null inset and
            // inner radii make a filled rounded rectangle.
            float[] radii = { cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius, cornerRadius, };
            return new ShapeDrawable(new RoundRectShape(radii, null, null));
        }

        #endregion Constructor

        #region Utility methods

        public static BadgeView ForTarget(Context context, View target)
        {
            var badgeView = new BadgeView(context, null, Android.Resource.Attribute.TextViewStyle);
            badgeView.WrapTargetWithLayout(target);
            return badgeView;
        }

        public static BadgeView ForTargetLayout(Context context, View target)
        {
            var badgeView = new BadgeView(context, null, Android.Resource.Attribute.TextViewStyle);
            badgeView.AddToTargetLayout(target);
            return badgeView;
        }

        /// <summary>
        /// Leaves the target where it is and appends the badge to the target's parent as its last
        /// child. Clipping is turned off so negative margins can push the badge outside the
        /// parent's bounds. The unwrapped branch of ApplyLayoutParams later casts the target's
        /// layout params to FrameLayout.LayoutParams, so this mode expects a FrameLayout-style
        /// parent.
        /// </summary>
        void AddToTargetLayout(View target)
        {
            var parent = target.Parent as ViewGroup;
#pragma warning disable S3257,S1205,S4136
            if (parent == null)
            {
                System.Console.WriteLine("Badge target parent has to be a view group");
                return;
            }
#pragma warning restore S3257,S1205,S4136

            parent.SetClipChildren(false);
            parent.SetClipToPadding(false);
            parent.AddView(this);
            Target = target;
        }

        /// <summary>
        /// Puts a new FrameLayout at the target's old index with the target's own layout params,
        /// moves the target inside it, and then adds the badge last so it draws on top.
        /// </summary>
        void WrapTargetWithLayout(View target)
        {
            var targetLayoutParams = target.LayoutParameters;
            var targetParent = target.Parent;

            var parent = targetParent as ViewGroup;
#pragma warning disable S3257,S1205,S4136
            if (parent == null)
            {
                System.Console.WriteLine("Badge target parent has to be a view group");
                return;
            }
#pragma warning restore S3257,S1205,S4136

            parent.SetClipChildren(false);
            parent.SetClipToPadding(false);

            FrameLayout badgeLayout = new FrameLayout(_context);

            // The index is read before RemoveView so the wrapper takes the same slot and siblings
            // keep their order.
            int indexInParent = parent.IndexOfChild(target);
            parent.RemoveView(target);
            parent.AddView(badgeLayout, indexInParent, targetLayoutParams);
            badgeLayout.AddView(target);
            parent.Invalidate();

            badgeLayout.AddView(this);
            Target = target;
            _hasWrappedLayout = true;
        }

        #endregion Utility methods

        #region Public methods

        public void Show()
        {
            Show(false, null);
        }

        public void Show(bool animate)
        {
            Show(animate, _fadeInAnimation);
        }

        public void Hide(bool animate)
        {
            Hide(animate, _fadeOutAnimation);
        }

        /// <summary>
        /// Layout is refreshed before the badge becomes visible so pending position or margin
        /// changes apply. The parameterless Show passes a null animation, which is never started
        /// because animate is false.
        /// </summary>
        void Show(bool animate, Animation anim)
        {
            ApplyLayoutParams();

            if (animate)
                StartAnimation(anim);

            Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Visibility becomes Gone before the fade-out is started.
        /// </summary>
        private void Hide(bool animate, Animation anim)
        {
            Visibility = ViewStates.Gone;
            if (animate)
                StartAnimation(anim);
        }

        #endregion Public methods

        private void ApplyLayoutParams()
        {
            FrameLayout.LayoutParams layoutParams = new FrameLayout.LayoutParams(
                ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            if (!_hasWrappedLayout)
            {
                // Requires the target's params to be FrameLayout.LayoutParams; the cast throws
                // otherwise.
                var targetLayoutParams = (FrameLayout.LayoutParams)Target.LayoutParameters;

                // Offsets are an eighth of the target's declared size, not its measured size.
                // Example: a width of 80 px and a height of 40 px give offsets of 10 and 5, so
                // TopRight with top and right margins of 4 and 8 px yields margins (0, -1, -2, 0).
                // WrapContent (-2) and MatchParent (-1) both divide to 0, which leaves the raw
                // margins.
                int badgeOffsetLeft = targetLayoutParams.Width / 8;
                int badgeOffsetTop = targetLayoutParams.Height / 8;

                // Each position is a shift away from the center of the shared parent. Only Center
                // uses the raw margins, and an unmatched value leaves zero margins.
                layoutParams.Gravity = GravityFlags.Center;
                switch (Postion)
                {
                    case App.Controls.TabBadge.BadgePosition.TopLeft:
                        layoutParams.SetMargins(_badgeMarginL - badgeOffsetLeft, _badgeMarginT - badgeOffsetTop, 0, 0);
                        break;
                    case App.Controls.TabBadge.BadgePosition.TopRight:
                        layoutParams.SetMargins(0, _badgeMarginT - badgeOffsetTop, _badgeMarginR - badgeOffsetLeft, 0);
                        break;
                    case App.Controls.TabBadge.BadgePosition.BottomLeft:
                        layoutParams.SetMargins(_badgeMarginL - badgeOffsetLeft, 0, 0, _badgeMarginB - badgeOffsetTop);
                        break;
                    case App.Controls.TabBadge.BadgePosition.BottomRight:
                        layoutParams.SetMargins(0, 0, _badgeMarginR - badgeOffsetLeft, _badgeMarginB - badgeOffsetTop);
                        break;
                    case App.Controls.TabBadge.BadgePosition.Center:
                        layoutParams.SetMargins(_badgeMarginL, _badgeMarginT, _badgeMarginR, _badgeMarginB);
                        break;
                    case App.Controls.TabBadge.BadgePosition.Top:
                        layoutParams.SetMargins(0, _badgeMarginT - badgeOffsetTop, 0, 0);
                        break;
                    case App.Controls.TabBadge.BadgePosition.Bottom:
                        layoutParams.SetMargins(0, 0, 0, _badgeMarginB - badgeOffsetTop);
                        break;
                    case App.Controls.TabBadge.BadgePosition.Left:
                        layoutParams.SetMargins(_badgeMarginL - badgeOffsetLeft, 0, 0, 0);
                        break;
                    case App.Controls.TabBadge.BadgePosition.Right:
                        layoutParams.SetMargins(0, 0, _badgeMarginR - badgeOffsetLeft, 0);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Inside the wrapper, gravity pins the badge to a corner or edge of the target's
                // frame, and the margins inset it from there; Center ignores the margins. A value
                // not listed gets no gravity and zero margins.
                switch (Postion)
                {
                    case App.Controls.TabBadge.BadgePosition.TopLeft:
                        layoutParams.Gravity = GravityFlags.Left | GravityFlags.Top;
                        layoutParams.SetMargins(_badgeMarginL, _badgeMarginT, 0, 0);
                        break;
                    case App.Controls.TabBadge.BadgePosition.TopRight:
                        layoutParams.Gravity = GravityFlags.Right | GravityFlags.Top;
                        layoutParams.SetMargins(0, _badgeMarginT, _badgeMarginR, 0);
                        break;
                    case App.Controls.TabBadge.BadgePosition.BottomLeft:
                        layoutParams.Gravity = GravityFlags.Left | GravityFlags.Bottom;
                        layoutParams.SetMargins(_badgeMarginL, 0, 0, _badgeMarginB);
                        break;
                    case App.Controls.TabBadge.BadgePosition.BottomRight:
                        layoutParams.Gravity = GravityFlags.Right | GravityFlags.Bottom;
                        layoutParams.SetMargins(0, 0, _badgeMarginR, _badgeMarginB);
                        break;
                    case App.Controls.TabBadge.BadgePosition.Center:
                        layoutParams.Gravity = GravityFlags.Center;
                        layoutParams.SetMargins(0, 0, 0, 0);
                        break;
                    case App.Controls.TabBadge.BadgePosition.Top:
                        layoutParams.Gravity = GravityFlags.CenterHorizontal | GravityFlags.Top;
                        layoutParams.SetMargins(0, _badgeMarginT, 0, 0);
                        break;
                    case App.Controls.TabBadge.BadgePosition.Bottom:
                        layoutParams.Gravity = GravityFlags.CenterHorizontal | GravityFlags.Bottom;
                        layoutParams.SetMargins(0, 0, 0, _badgeMarginB);
                        break;
                    case App.Controls.TabBadge.BadgePosition.Left:
                        layoutParams.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
                        layoutParams.SetMargins(_badgeMarginL, 0, 0, 0);
                        break;
                    case App.Controls.TabBadge.BadgePosition.Right:
                        layoutParams.Gravity = GravityFlags.CenterVertical | GravityFlags.Right;
                        layoutParams.SetMargins(0, 0, _badgeMarginR, 0);
                        break;
                }
            }

            // Assigning new LayoutParameters makes the view request a relayout.
            LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Truncates toward zero: 5 dip at density 2.625 is 13.125 pixels and becomes 13.
        /// </summary>
        int DipToPixels(float dip) => (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dip, Resources.DisplayMetrics);

        /// <summary>
        /// Hides TextView.Text, so the show/hide behaviour runs only when the property is set
        /// through a BadgeView-typed reference.
        /// </summary>
        public new string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;

                // Only two transitions act: Visible with null or empty text fades out, and Gone
                // with non-empty text fades in. Every other state, including Invisible, changes
                // just the text.
                switch (Visibility)
                {
                    case ViewStates.Visible when string.IsNullOrEmpty(value):
                        Hide(true);
                        break;

                    case ViewStates.Gone when !string.IsNullOrEmpty(value):
                        Show(true);
                        break;
                }
            }
        }
    }
}
