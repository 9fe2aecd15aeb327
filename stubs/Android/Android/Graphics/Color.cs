// Stand-in for Android.Graphics.Color: an ARGB colour.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
        {
            A = (byte)(argb >> 24);
            R = (byte)(argb >> 16);
            G = (byte)(argb >> 8);
            B = (byte)argb;
        }

        public Color(byte r, byte g, byte b, byte a = 255)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;

        public static explicit operator int(Color color) => color.ToArgb();

        public static Color Transparent => new Color(0);

        public static Color White => new Color(255, 255, 255);

        public static Color Black => new Color(0, 0, 0);

        public static Color Red => new Color(255, 0, 0);

        public static Color DarkViolet => new Color(0x94, 0x00, 0xD3);

        /// <summary>Parses #RRGGBB or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            var hex = colorString.TrimStart('#');
            // Only the hex forms parse here, and a colour name such as "red" makes uint.Parse
            // throw FormatException; Android's ParseColor also accepts such names.
            var value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return hex.Length switch
            {
                6 => new Color((int)(0xFF000000 | value)),
                8 => new Color((int)value),
                _ => throw new ArgumentException("Unknown color", nameof(colorString)),
            };
        }

        public override string ToString() => $"#{ToArgb():X8}";
    }
}
