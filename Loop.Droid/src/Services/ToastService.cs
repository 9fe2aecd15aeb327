/*
 * Shows a long Android toast with the given text and, on versions before Android 11 (R), tints its
 * background red.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Loop.Presentation.Services;

namespace Loop.Droid.Services
{
    public class ToastService : IToastService
    {
        public void OpenToast(string text)
        {
            var toast = Toast.MakeText(Application.Context, text, ToastLength.Long);

            if (Build.VERSION.SdkInt < BuildVersionCodes.R)
            {
                var color = Color.Red;
                // Each color row keeps only its constant column, so every pixel becomes red (255,
                // 0, 0) while the alpha row keeps the original transparency.
                var cm = new ColorMatrix(new float[]
                {
                    0, 0, 0, 0, color.R,
                    0, 0, 0, 0, color.G,
                    0, 0, 0, 0, color.B,
                    0, 0, 0, 1, 0
                });

                var filter = new ColorMatrixColorFilter(cm);

                toast?.View?.Background?.SetColorFilter(filter);
            }

            toast?.Show();
        }
    }
}
