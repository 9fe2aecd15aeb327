// Stand-in for Android.Graphics.Drawables: what a view's background and icons are made of.
using Android.Graphics.Drawables.Shapes;

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public int IntrinsicWidth { get; set; } = -1;

        public int IntrinsicHeight { get; set; } = -1;

        public Rect Bounds { get; private set; } = new Rect(0, 0, 0, 0);

        public ColorFilter ColorFilter { get; private set; }

        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);

        public void SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        public virtual void Draw(Canvas canvas)
        {
        }

        public void InvalidateSelf()
        {
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public override void Draw(Canvas canvas) => canvas.DrawColor(Color);
    }

    /// <summary>
    /// Here GradientDrawable and ShapeDrawable keep their radii, shape and paint but draw nothing,
    /// and RoundRectShape drops its inset and inner radii; on Android these paint their shapes.
    /// </summary>
    public class GradientDrawable : Drawable
    {
        public float[] CornerRadii { get; private set; }

        public void SetCornerRadii(float[] radii) => CornerRadii = radii;
    }

    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Shape shape)
        {
            Shape = shape;
        }

        public Shape Shape { get; }

        public Paint Paint { get; } = new Paint();
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public class Shape : Java.Lang.Object
    {
    }

    public class RoundRectShape : Shape
    {
        public RoundRectShape(float[] outerRadii, RectF inset, float[] innerRadii)
        {
            OuterRadii = outerRadii;
        }

        public float[] OuterRadii { get; }
    }
}
