/*
 * Draws a filled circle with an icon centred on it, and tests whether a touch point falls inside
 * the circle. Position, radius and icon bounds are fixed at construction, while each paint is
 * built on first read unless one is assigned.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Steps.Controls
{
    public class RoundButton
    {
        private readonly int centerX;
        private readonly int centerY;
        private readonly int radius;
        private readonly Drawable icon;
        private int labelY;
        private Paint buttonPaint;
        private Paint buttonLabelPaint;

        public Paint ButtonPaint
        {
            get
            {
                // Built on first read; assigning null through the setter makes the next read
                // rebuild the default green fill.
                if (buttonPaint == null)
                {
                    buttonPaint = new Paint();
                    buttonPaint.Color = Color.Green;
                    buttonPaint.SetStyle(Paint.Style.Fill);
                    buttonPaint.AntiAlias = true;
                }
                return buttonPaint;
            }
            set => buttonPaint = value;
        }

        public Paint LabelPaint
        {
            get
            {
                if (buttonLabelPaint == null)
                {
                    buttonLabelPaint = new Paint();
                    buttonLabelPaint.Color = Color.White;
                    buttonLabelPaint.AntiAlias = true;
                    buttonLabelPaint.TextAlign = Paint.Align.Center;
                    // Text size follows the circle radius, so radius 40 gives text size 40.
                    buttonLabelPaint.TextSize = radius;
                }
                return buttonLabelPaint;
            }
            set => buttonLabelPaint = value;
        }

        public int IconSize = 50;

        public RoundButton(int centerX, int centerY, int radius, Drawable icon)
        {
            this.radius = radius;
            this.icon = icon;
            this.centerY = centerY;
            this.centerX = centerX;
            // IconSize is still 50 here, because object initializers and later assignments run
            // after the constructor; centre (100,100) gives bounds 75 to 125 on each axis.
            this.icon.SetBounds(centerX - IconSize / 2, centerY - IconSize / 2, centerX + IconSize / 2, centerY + IconSize / 2);
        }

        public bool IsCoordinatesInsideButton(int x, int y)
        {
            // The strict comparison leaves the rim outside: radius 10 and point (110,100) give 100
            // < 100, which is false.
            return Math.Pow(x - centerX, 2) + Math.Pow(y - centerY, 2) < Math.Pow(radius, 2);
        }

        public void Draw(Canvas canvas)
        {
            // The circle is drawn first so that the icon paints over it.
            canvas.DrawCircle(centerX, centerY, radius, ButtonPaint);
            icon.Draw(canvas);
        }
    }
}
