/*
 * Applies rounded corners through two attached properties. Whenever either one changes, OnChanged
 * adds a RoundCornersEffect to that view unless one is already there. The platform effect,
 * resolved by name under Constants.EffectsNamespace, then reads the radius and mask from the view.
 */
using System.Linq;
using Loop.App.Utilities;
using Xamarin.Forms;

namespace Loop.App.Effects
{
    /// <summary>
    /// Rounds the corners named by CornerMask with CornerRadius. Setting either attached property
    /// adds the effect to the view, so the platform draws the rounded outline.
    /// </summary>
    public class RoundCornersEffect : RoutingEffect
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(int), typeof(RoundCornersEffect), 0, propertyChanged: OnChanged);

        public static readonly BindableProperty CornerMaskProperty =
            BindableProperty.CreateAttached("CornerMask", typeof(CornerMask), typeof(RoundCornersEffect), CornerMask.All, propertyChanged: OnChanged);

        public RoundCornersEffect() : base($"{Constants.EffectsNamespace}.{nameof(RoundCornersEffect)}")
        {
        }

        public static int GetCornerRadius(BindableObject view) => (int)view.GetValue(CornerRadiusProperty);

        public static void SetCornerRadius(BindableObject view, int value) => view.SetValue(CornerRadiusProperty, value);

        public static CornerMask GetCornerMask(BindableObject view) => (CornerMask)view.GetValue(CornerMaskProperty);

        public static void SetCornerMask(BindableObject view, CornerMask value) => view.SetValue(CornerMaskProperty, value);

        private static void OnChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The type check stops duplicates, so setting both properties, or changing one
            // repeatedly, leaves a single effect on the view. A bindable that is not a visual
            // element gets no effect.
            if (bindable is VisualElement element && !element.Effects.OfType<RoundCornersEffect>().Any())
            {
                element.Effects.Add(new RoundCornersEffect());
            }
        }
    }
}
