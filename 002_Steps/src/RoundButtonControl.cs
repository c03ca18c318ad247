/*
 * Draws a round button whose centre, size and paints come from a RoundButtonTheme, with an
 * optional icon centred in it, and raises OnClick for a tap. A press inside the circle switches to
 * the pressed paint. Releasing inside the circle within 5 pixels of the press point fires OnClick,
 * and releasing anywhere clears the pressed state. The centre is not derived from the view size:
 * it comes from the theme, which defaults to (0, 0), and the icon bounds are set from it only when
 * the view's size changes.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Math = System.Math;

namespace Steps.Controls
{
    public class RoundButtonControl : View
    {
        public int IconSize { get; set; } = 42;

        public EventHandler OnClick;

        public RoundButtonControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public RoundButtonControl(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        public Drawable Icon { get; set; }

        private float initialX;
        private float initialY;

        private RoundButtonTheme theme = new RoundButtonTheme();
        private bool isButtonPressed;

        private void Initialize()
        {
            // A software layer makes the theme's shadow layer on the circle paint render.
            SetLayerType(LayerType.Software, null);
        }

        public void SetTheme(RoundButtonTheme theme)
        {
            this.theme = theme;
            Invalidate();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            // A square IconSize pixels wide, centred on the theme centre; IconSize 42 gives 21
            // pixels on each side of the centre.
            Icon?.SetBounds(
                theme.CenterX - IconSize / 2,
                theme.CenterY - IconSize / 2,
                theme.CenterX + IconSize / 2,
                theme.CenterY + IconSize / 2);
        }

        protected override void OnDraw(Canvas canvas)
        {
            canvas.DrawCircle(theme.CenterX, theme.CenterY, theme.Radius, isButtonPressed ? theme.PressedPaint : theme.Paint);
            Icon?.Draw(canvas);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            int x = (int)e.GetX();
            int y = (int)e.GetY();

            // Outside the circle the event is not consumed, except that a release there still
            // clears the pressed look.
            if (IsCoordinatesInsideButton(x, y))
            {
                if (e.Action == MotionEventActions.Down)
                {
                    initialX = x;
                    initialY = y;
                    isButtonPressed = true;
                    Invalidate();
                }
                else if (e.Action == MotionEventActions.Up)
                {
                    isButtonPressed = false;

                    // Only a release near the press point counts as a click, so a drag that ends
                    // inside the circle does not fire OnClick.
                    if (IsClick(initialX, initialY, x, y))
                    {
                        OnClick?.Invoke(this, null);
                    }

                    Invalidate();
                }

                return true;
            }
            else
            {
                if (e.Action == MotionEventActions.Up)
                {
                    isButtonPressed = false;
                    Invalidate();
                }
                return false;
            }
        }

        /// <summary>
        /// Both axes must move at most 5 pixels: a press at (10, 10) and a release at (14, 16)
        /// differ by 6 in y, so that is not a click.
        /// </summary>
        private bool IsClick(float oldX, float oldY, float newX, float newY)
        {
            var xMovementDelta = Math.Abs(oldX - newX);
            var yMovementDelta = Math.Abs(oldY - newY);
            return xMovementDelta <= 5 && yMovementDelta <= 5;
        }

        /// <summary>
        /// Compares the squared distance with the squared radius, which avoids a square root. The
        /// test is strict, so with Size 80 centred at (40, 40), the point (40, 80) is outside.
        /// </summary>
        public bool IsCoordinatesInsideButton(int x, int y)
        {
            var side1 = Math.Pow(x - theme.CenterX, 2);
            var side2 = Math.Pow(y - theme.CenterY, 2);

            var hypotenuse = Math.Pow(theme.Radius, 2);

            return side1 + side2 < hypotenuse;
        }
    }

    public class RoundButtonTheme
    {
        public int Size { get; set; }= 80;

        private Color _color = Color.ParseColor("#00695c");

        public RoundButtonTheme()
        {
            Paint = new Paint();
            Paint.AntiAlias = true;
            Paint.SetStyle(Paint.Style.Fill);
            Paint.Color = Color;

            PressedPaint = new Paint();
            PressedPaint.AntiAlias = true;
            PressedPaint.SetStyle(Paint.Style.Fill);
            PressedPaint.Color = Color;

            if (DropShadow)
            {
                Paint.SetShadowLayer(10, 6, 0, Color.ParseColor("#232323"));
            }
        }

        public int CenterX { get; set; }

        public int CenterY { get; set; }

        private bool _dropShadow;
        /// <summary>
        /// Only the normal paint carries the shadow; turning it off sets a zero-radius transparent
        /// shadow.
        /// </summary>
        public bool DropShadow
        {
            get { return _dropShadow; }
            set
            {
                _dropShadow = value;
                if (value)
                    Paint.SetShadowLayer(10, 6, 0, Color.ParseColor("#232323"));
                else
                    Paint.SetShadowLayer(0, 0, 0, Color.Transparent);
            }
        }

        internal Paint Paint { get; }

        /// <summary>
        /// Setting Color recolours both paints, so the pressed and normal looks stay the same
        /// unless PressedPaint is replaced.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                Paint.Color = _color;
                PressedPaint.Color = _color;
            }
        }

        public Paint PressedPaint { get; set; }

        /// <summary>
        /// Integer half of Size: 80 gives 40, and 81 also gives 40.
        /// </summary>
        internal int Radius { get { return Size / 2; } }
    }
}
