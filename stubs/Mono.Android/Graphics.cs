// Stand-in for Android.Graphics and Android.Graphics.Drawables: the drawing calls hand on to SkiaSharp.
using System;
using System.Globalization;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly uint argb;

        public Color(uint argb)
        {
            this.argb = argb;
        }

        internal SKColor Sk => new SKColor(argb);

        public static Color ParseColor(string colorString)
        {
            var hex = colorString.TrimStart('#');
            var value = uint.Parse(hex, NumberStyles.HexNumber);
            // Only hex with an optional # is read here, and anything else fails in uint.Parse,
            // while Android's parseColor also takes names such as red and throws
            // IllegalArgumentException for an unknown color.
            return new Color(hex.Length == 6 ? 0xFF000000 | value : value);
        }

        public static Color Black => new Color(0xFF000000);
        public static Color White => new Color(0xFFFFFFFF);
        public static Color Red => new Color(0xFFFF0000);
        public static Color Green => new Color(0xFF00FF00);
        public static Color LightGray => new Color(0xFFD3D3D3);
        public static Color DarkRed => new Color(0xFF8B0000);
        public static Color Transparent => new Color(0);
    }

    public class Point
    {
        public int X;
        public int Y;

        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public class Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
        public int CenterX() => (Left + Right) / 2;
        internal SKRect Sk => new SKRect(Left, Top, Right, Bottom);
    }

    public class RectF
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        internal SKRect Sk => new SKRect(Left, Top, Right, Bottom);
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1
    }

    public class Typeface
    {
        internal readonly SKTypeface Sk;

        private Typeface(SKTypeface typeface)
        {
            Sk = typeface;
        }

        /// <summary>
        /// A fixed family stands for the default here, DejaVu Sans where it is installed, not the
        /// device's own system font.
        /// </summary>
        public static Typeface Default { get; } = new Typeface(SKTypeface.FromFamilyName("DejaVu Sans") ?? SKTypeface.Default);

        public static Typeface Create(Typeface family, TypefaceStyle style) =>
            new Typeface(SKTypeface.FromFamilyName(family.Sk.FamilyName, style == TypefaceStyle.Bold ? SKFontStyle.Bold : SKFontStyle.Normal) ?? family.Sk);
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1
    }

    public class Paint
    {
        internal readonly SKPaint Sk = new SKPaint();
        private Typeface typeface = Typeface.Default;

        public enum Style
        {
            Fill,
            Stroke
        }

        public enum Align
        {
            Left,
            Center,
            Right
        }

        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            AntiAlias = flags.HasFlag(PaintFlags.AntiAlias);
        }

        public Color Color
        {
            get => new Color((uint)Sk.Color);
            set => Sk.Color = value.Sk;
        }

        public bool AntiAlias
        {
            get => Sk.IsAntialias;
            set => Sk.IsAntialias = value;
        }

        public float StrokeWidth
        {
            get => Sk.StrokeWidth;
            set => Sk.StrokeWidth = value;
        }

        public float TextSize { get; set; } = 12;
        public Align TextAlign { get; set; } = Align.Left;

        internal SKFont Font => new SKFont(typeface.Sk, TextSize);
        internal SKTextAlign SkAlign => TextAlign == Align.Center ? SKTextAlign.Center : TextAlign == Align.Right ? SKTextAlign.Right : SKTextAlign.Left;

        public void SetStyle(Style style)
        {
            Sk.Style = style == Style.Stroke ? SKPaintStyle.Stroke : SKPaintStyle.Fill;
        }

        public Typeface SetTypeface(Typeface typeface)
        {
            this.typeface = typeface;
            return typeface;
        }

        public void SetShadowLayer(float radius, float dx, float dy, Color shadowColor)
        {
            Sk.ImageFilter = radius <= 0 ? null : SKImageFilter.CreateDropShadow(dx, dy, radius / 2, radius / 2, shadowColor.Sk);
        }

        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            Font.MeasureText(text.Substring(start, end - start), out var measured, Sk);
            bounds.Left = (int)Math.Floor(measured.Left);
            bounds.Top = (int)Math.Floor(measured.Top);
            bounds.Right = (int)Math.Ceiling(measured.Right);
            bounds.Bottom = (int)Math.Ceiling(measured.Bottom);
        }

        public void GetTextBounds(char[] text, int index, int count, Rect bounds) => GetTextBounds(new string(text, index, count), 0, count, bounds);
    }

    public class Path
    {
        internal readonly SKPath Sk = new SKPath();

        public void AddArc(float left, float top, float right, float bottom, float startAngle, float sweepAngle)
        {
            Sk.AddArc(new SKRect(left, top, right, bottom), startAngle, sweepAngle);
        }
    }

    public class Canvas
    {
        internal readonly SKCanvas Sk;

        public Canvas(SKCanvas canvas)
        {
            Sk = canvas;
        }

        public void DrawPaint(Paint paint) => Sk.DrawPaint(paint.Sk);

        /// <summary>
        /// Null text draws nothing here, whereas Android's drawText throws a NullPointerException.
        /// </summary>
        public void DrawText(string text, float x, float y, Paint paint) => Sk.DrawText(text ?? "", x, y, paint.SkAlign, paint.Font, paint.Sk);

        public void DrawTextOnPath(string text, Path path, float hOffset, float vOffset, Paint paint) =>
            Sk.DrawTextOnPath(text ?? "", path.Sk, hOffset, vOffset, paint.SkAlign, paint.Font, paint.Sk);

        public void DrawRect(Rect rect, Paint paint) => Sk.DrawRect(rect.Sk, paint.Sk);

        public void DrawOval(RectF oval, Paint paint) => Sk.DrawOval(oval.Sk, paint.Sk);

        public void DrawCircle(float cx, float cy, float radius, Paint paint) => Sk.DrawCircle(cx, cy, radius, paint.Sk);

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) => Sk.DrawLine(startX, startY, stopX, stopY, paint.Sk);

        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) =>
            Sk.DrawArc(oval.Sk, startAngle, sweepAngle, useCenter, paint.Sk);

        public void DrawArc(float left, float top, float right, float bottom, float startAngle, float sweepAngle, bool useCenter, Paint paint) =>
            Sk.DrawArc(new SKRect(left, top, right, bottom), startAngle, sweepAngle, useCenter, paint.Sk);
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable
    {
        public Rect Bounds { get; } = new Rect();

        public void SetBounds(int left, int top, int right, int bottom)
        {
            Bounds.Left = left;
            Bounds.Top = top;
            Bounds.Right = right;
            Bounds.Bottom = bottom;
        }

        public abstract void Draw(Canvas canvas);
    }

    public class BitmapDrawable : Drawable
    {
        private readonly SKBitmap bitmap;

        public BitmapDrawable(SKBitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        public override void Draw(Canvas canvas)
        {
            if (bitmap != null)
            {
                canvas.Sk.DrawBitmap(bitmap, Bounds.Sk);
            }
        }
    }
}
