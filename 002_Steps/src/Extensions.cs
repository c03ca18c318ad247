/*
 * Drawing and touch helpers for the circular dial controls. DrawText anchors text to a rectangle
 * and DrawArcWithBoundaries draws a pie wedge, each with an optional outline. GetMovementDirection
 * turns a drag step around a centre into a rotation sense, which the controls read on each move
 * event using the previous touch point.
 */
using System;
using Android.Graphics;

namespace Steps.Controls
{
    public static class CanvasExtensions
    {
        /// <summary>
        /// Uses rect.CenterX as x and rect.Bottom as the baseline, so the text is only centred in
        /// the rectangle when the paint's TextAlign is Center. The optional red stroke shows the
        /// rectangle itself.
        /// </summary>
        public static void DrawText(
            this Canvas canvas,
            string text,
            Rect rect,
            Paint paint,
            bool drawBounds = false)
        {
            canvas.DrawText(text, rect.CenterX(), rect.Bottom, paint);

            if (drawBounds)
            {
                var boundsPaint = new Paint();
                boundsPaint.Color = Color.Red;
                boundsPaint.SetStyle(Paint.Style.Stroke);
                boundsPaint.StrokeWidth = 2;

                canvas.DrawRect(rect, boundsPaint);
            }
        }

        public static void DrawArcWithBoundaries(
            this Android.Graphics.Canvas canvas,
            Android.Graphics.RectF rect,
            int startAngle,
            int endAngle,
            Android.Graphics.Paint paint,
            bool drawBounds = true)
        {
            // useCenter is true, so the arc is closed to the oval's centre and drawn as a wedge.
            // The green oval traces the whole ellipse the arc is cut from.
            canvas.DrawArc(rect, startAngle, endAngle, true, paint);

            if (drawBounds)
            {
                var boundsPaint = new Paint();
                boundsPaint.Color = Color.Green;
                boundsPaint.SetStyle(Paint.Style.Stroke);
                boundsPaint.StrokeWidth = 2;

                canvas.DrawOval(rect, boundsPaint);
            }
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// Determinate movement direction (clockwise/anticlockwise)
        /// </summary>
        /// <param name="e">Touch event.</param>
        /// <param name="oldX">Start X of movement.</param>
        /// <param name="oldY">Start Y of movement.</param>
        /// <param name="centerX">Center X axis of selected control.</param>
        /// <param name="centerY">Center Y axis of selected control.</param>
        /// <returns>Movement direction</returns>
        public static MovementDirection GetMovementDirection(
            this Android.Views.MotionEvent e,
            float oldX,
            float oldY,
            int centerX,
            int centerY)
        {
            var startPoint = new Android.Graphics.Point((int)oldX, (int)oldY);
            var endPoint = new Android.Graphics.Point((int)e.GetX(), (int)e.GetY());

            // Cross product of the vectors from the centre to the old and the new point. Because
            // screen y grows downward, a positive value means clockwise. For example, centre
            // (0,0), start (10,0) and end (0,10) give 10*10 - 0*0 = 100. The result is zero when
            // both points are collinear with the centre, which includes no movement at all.
            var det = (startPoint.X - centerX) * (endPoint.Y - centerY) -
                        (startPoint.Y - centerY) * (endPoint.X - centerX);

            if (det > 0)
            {
                return MovementDirection.Clockwise;
            }
            else if (det < 0)
            {
                return MovementDirection.AntiClockwise;
            }
            else
            {
                return MovementDirection.None;
            }
        }

        /// <summary>
        /// Convert from degree to radian
        /// </summary>
        public static double DegreeToRadian(this double angle)
        {
            // For example, 90 gives PI/2. The float and int overloads do the same arithmetic in
            // double.
            return (Math.PI * angle) / 180.0;
        }

        public static double DegreeToRadian(this float angle)
        {
            return (Math.PI * angle) / 180.0;
        }

        public static double DegreeToRadian(this int angle)
        {
            return (Math.PI * angle) / 180.0;
        }

        public static double RadianToDegree(this double angle)
        {
            return angle * 180.0 / Math.PI;
        }
    }
}
