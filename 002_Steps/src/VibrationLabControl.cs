/*
 * Hour-only dial with four lines of instruction text above it. Dragging rotates a 24-item ruler;
 * the chosen hour is shown below the centre with an OK button further down. Rotation, rounding to
 * the top item and label placement follow the same arithmetic as the time picker. The selected
 * index always goes into currentHour, and OK raises OnNewTimeSelected with that hour as an int.
 * OnSizeChanged sizes the text lines and rectangles from the view's width and height and creates
 * the button, so it has to run before OnDraw.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Steps.Controls
{
    public class VibrationLabControl : View
    {
        /// <summary>
        /// Math angle where the selected hour is drawn. 90 is straight above the centre because
        /// item y subtracts the sine.
        /// </summary>
        private int SELECTED_ITEM_ANGLE = 90;
        private Color RULER_OUTER_COLOR = Color.ParseColor("#64B5F6");
        /// <summary>
        /// The four lines are public and are measured in OnSizeChanged. Drawing centres each line
        /// on circleX and uses its stored bottom, so a changed text keeps the old line's vertical
        /// position until the next size change.
        /// </summary>
        public string Line1 = "1 long beep - 3 hours";
        public string Line2 = "2 short beeps - 1 hour";
        /// <summary>
        /// Vertical positions and text sizes are fractions of the view height.
        /// </summary>
        private double Line1YPercent = 0.2;
        private double Line2YPercent = 0.25;
        private double Line1And2TextSizePercent = 0.045;
        public string Line3 = "select hour to get";
        public string Line4 = "vibration notification";
        private double Line3YPercent = 0.345;
        private double Line4YPercent = 0.413;
        private double Line3And4TextSizePercent = 0.06;
        private double CURRENT_TIME_TEXT_SIZE_PERCENT = 0.1;
        private Color CURRENT_TIME_TEXT_COLOR = Color.LightGray;
        private Color CURRENT_TIME_SELECTED_TEXT_COLOR = Color.White;
        private double RULER_WIDTH_PERCENT = 0.15;
        private Color RULER_TEXT_COLOR = Color.ParseColor("#e6efff");
        private Color RULER_TEXT_SELECTED_COLOR = Color.White;
        private float RULER_TEXT_SIZE = 20f;
        private float RULER_TEXT_SELECTED_SIZE = 40f;
        private Color okButtonShapeColor = Color.ParseColor("#2196f3");
        private Rect currentTimePartBounds = new Rect();
        private Paint Line1and2Paint;
        private Paint Line3and4Paint;
        private Rect line1Rect;
        private Rect line2Rect;
        private Rect line3Rect;
        private Rect line4Rect;
        private Paint currentTimeTextPaint;
        private Paint currentTimeSelectedTextPaint;
        private Paint rulerTimeTextPaint;
        private Paint rulerTimeSelectedPaint;
        private Paint rulerPaint;
        private Paint mainBackgroundPaint;
        private Paint okButtonShapeBrush;
        private DateTime currentTime = DateTime.Now;
        private int currentHour;
        private int circleX;
        private int circleY;
        private int timeRulerRadius;
        /// <summary>
        /// Rotation in degrees, growing on anticlockwise drags. The selected hour is this value
        /// divided by 15 and rounded.
        /// </summary>
        private int userRotationAngle;
        private int rulerTextYAdjustment;
        private int rulerTextSelectedYAdjustment;
        private bool isDrawing = false;
        private float initialMotionX = 0;
        private float initialMotionY = 0;
        private Rect currentTimeHourRect;
        private RoundButton okButton;
        private int HOURS_COUNT = 24;
        private int currentlySelectedItem;
        private int renderedItem;
        private Paint itemBrush;
        private int itemTextYAdjustment;
        private int firstItemAngle;
        private int itemAngle;
        private double itemAngleInRadians;
        private bool isItemInSelectionSector;
        private float itemX;
        private float itemY;
        /// <summary>
        /// Public so a caller can swap the icon. It is read only when OnSizeChanged builds the
        /// button, so a change applies from the next size change.
        /// </summary>
        public Drawable OkIcon;

        public VibrationLabControl(Context context) : base(context)
        {
            Initialize();
        }

        public VibrationLabControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public VibrationLabControl(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Write-only. A different value resets the hour, rebuilds the rotation and redraws.
        /// Minutes play no part.
        /// </summary>
        public DateTime CurrentTime
        {
            set
            {
                if (currentTime != value)
                {
                    currentTime = value;
                    currentHour = value.Hour;
                    RecalculateAngles();
                    Invalidate();
                }
            }
        }

        public event EventHandler<int> OnNewTimeSelected;

        private void Initialize()
        {
            // The OK button paint uses a shadow layer, which the hardware renderer can ignore for
            // shapes, so drawing goes through a software layer.
            SetLayerType(LayerType.Software, null);

            mainBackgroundPaint = new Paint();
            mainBackgroundPaint.SetStyle(Paint.Style.Fill);
            mainBackgroundPaint.Color = Color.ParseColor("#1565C0");

            Line1and2Paint = new Paint(PaintFlags.AntiAlias);
            Line1and2Paint.Color = Color.ParseColor("#e3f2fd");
            Line1and2Paint.TextAlign = Paint.Align.Center;

            Line3and4Paint = new Paint(PaintFlags.AntiAlias);
            Line3and4Paint.Color = Color.ParseColor("#e3f2fd");
            Line3and4Paint.TextAlign = Paint.Align.Center;

            currentTimeTextPaint = new Paint(PaintFlags.AntiAlias);
            currentTimeTextPaint.Color = CURRENT_TIME_TEXT_COLOR;
            currentTimeTextPaint.TextAlign = Paint.Align.Center;

            currentTimeSelectedTextPaint = new Paint(PaintFlags.AntiAlias);
            currentTimeSelectedTextPaint.Color = CURRENT_TIME_SELECTED_TEXT_COLOR;
            currentTimeSelectedTextPaint.TextAlign = Paint.Align.Center;

            var rect = new Rect();
            currentTimeTextPaint.GetTextBounds("0".ToCharArray(), 0, 1, rect);

            rulerTimeTextPaint = new Paint(PaintFlags.AntiAlias);
            rulerTimeTextPaint.Color = RULER_TEXT_COLOR;
            rulerTimeTextPaint.TextSize = RULER_TEXT_SIZE;
            rulerTimeTextPaint.TextAlign = Paint.Align.Center;
            rulerTimeTextPaint.GetTextBounds("0".ToCharArray(), 0, 1, rect);
            // Half a digit's height, added to each label's baseline to centre it vertically on the
            // circle.
            rulerTextYAdjustment = rect.Height() / 2;

            rulerTimeSelectedPaint = new Paint(PaintFlags.AntiAlias);
            rulerTimeSelectedPaint.Color = RULER_TEXT_SELECTED_COLOR;
            rulerTimeSelectedPaint.TextSize = RULER_TEXT_SELECTED_SIZE;
            rulerTimeSelectedPaint.TextAlign = Paint.Align.Center;
            rulerTimeSelectedPaint.SetTypeface(Typeface.Create(Typeface.Default, TypefaceStyle.Bold));
            rulerTimeSelectedPaint.GetTextBounds("0".ToCharArray(), 0, 1, rect);
            rulerTextSelectedYAdjustment = rect.Height() / 2;

            rulerPaint = new Paint(PaintFlags.AntiAlias);
            rulerPaint.Color = RULER_OUTER_COLOR;
            rulerPaint.SetStyle(Paint.Style.Stroke);

            okButtonShapeBrush = new Paint(PaintFlags.AntiAlias);
            okButtonShapeBrush.Color = okButtonShapeColor;
            okButtonShapeBrush.SetStyle(Paint.Style.Fill);
            okButtonShapeBrush.SetShadowLayer(3, 0, 2, Color.ParseColor("#333333"));

            // Object initializers run after the constructor, so OkIcon is still unassigned here
            // and the resource icon is loaded.
            if (OkIcon is null)
            {
                OkIcon = Resources.GetDrawable(Resource.Drawable.done, null);
            }
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            circleX = w / 2;
            circleY = h / 2;

            var rulerWidth = (float)(w * RULER_WIDTH_PERCENT);
            // The stroke is centred on the path, so half its width is subtracted. For w=400,
            // h=800: centre (200,400), stroke 60, radius 170.
            timeRulerRadius = Math.Min(circleX, circleY) - ((int)rulerWidth / 2);

            currentTimeTextPaint.TextSize = (float)CURRENT_TIME_TEXT_SIZE_PERCENT * w;
            currentTimeTextPaint.GetTextBounds("00".ToCharArray(), 0, 2, currentTimePartBounds);
            currentTimeSelectedTextPaint.TextSize = (float)CURRENT_TIME_TEXT_SIZE_PERCENT * w;
            // The hour box is centred horizontally. Its top is 2.5% of the height below the
            // centre, and its bottom, which is the baseline, is one text height lower. With h=800
            // the top is at 420.
            currentTimeHourRect = new Rect(
                circleX - (currentTimePartBounds.Width() / 2),
                circleY + (int)(0.025 * Height),
                circleX + (currentTimePartBounds.Width() / 2),
                circleY + (int)(0.025 * Height) + currentTimePartBounds.Height());

            // The button centre sits 22.5% of the width below the dial centre: 90 pixels for
            // w=400, with radius 40.
            var okButtonOffset = (int)(w * 0.225);
            var okButtonRadius = (int)(w * 0.1);
            okButton = new RoundButton(circleX, circleY + okButtonOffset, okButtonRadius, OkIcon);
            okButton.ButtonPaint = okButtonShapeBrush;

            rulerPaint.StrokeWidth = rulerWidth;

            // With h=800, the first two lines get text size 36 and the last two get 48.
            Line1and2Paint.TextSize = (float)(Height * Line1And2TextSizePercent);
            Line3and4Paint.TextSize = (float)(Height * Line3And4TextSizePercent);

            var textBounds = new Rect();
            Line1and2Paint.GetTextBounds(Line1, 0, Line1.Length, textBounds);
            // Each rectangle starts at its fraction of the height and is as tall as the measured
            // text, so the drawn baseline is that fraction plus the text height. Only the
            // rectangle's centre x is used when drawing, and it always equals circleX.
            line1Rect = new Rect(
                circleX - (textBounds.Width() / 2),
                (int)(Height * Line1YPercent),
                circleX + (textBounds.Width() / 2),
                (int)(Height * Line1YPercent) + textBounds.Height());

            Line1and2Paint.GetTextBounds(Line2, 0, Line2.Length, textBounds);
            line2Rect = new Rect(
                circleX - (textBounds.Width() / 2),
                (int)(Height * Line2YPercent),
                circleX + (textBounds.Width() / 2),
                (int)(Height * Line2YPercent) + textBounds.Height());

            Line3and4Paint.GetTextBounds(Line3, 0, Line3.Length, textBounds);
            line3Rect = new Rect(
                circleX - (textBounds.Width() / 2),
                (int)(Height * Line3YPercent),
                circleX + (textBounds.Width() / 2),
                (int)(Height * Line3YPercent) + textBounds.Height());

            Line3and4Paint.GetTextBounds(Line4, 0, Line4.Length, textBounds);
            line4Rect = new Rect(
                circleX - (textBounds.Width() / 2),
                (int)(Height * Line4YPercent),
                circleX + (textBounds.Width() / 2),
                (int)(Height * Line4YPercent) + textBounds.Height());

            base.OnSizeChanged(w, h, oldw, oldh);
        }

        private void RecalculateAngles()
        {
            // For example, hour 7 gives 105 degrees, which the rounding maps back to 7.
            userRotationAngle = currentHour * AngleBetweenItems;
            UpdateSelectedItemAndFirstItemAngle();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Draw background
            canvas.DrawPaint(mainBackgroundPaint);

            // Draw clock circle, rules
            canvas.DrawCircle(circleX, circleY, timeRulerRadius, rulerPaint);
            // All 24 hours are drawn, 15 degrees apart.
            DrawRuler(canvas, HOURS_COUNT);

            DrawTimeLabel(canvas);

            DrawText(canvas);

            okButton.Draw(canvas);
        }

        private void DrawText(Canvas canvas)
        {
            // Each line goes through the rectangle helper, which uses the rectangle's centre x and
            // its bottom as the baseline.
            canvas.DrawText(Line1, line1Rect, Line1and2Paint);
            canvas.DrawText(Line2, line2Rect, Line1and2Paint);
            canvas.DrawText(Line3, line3Rect, Line3and4Paint);
            canvas.DrawText(Line4, line4Rect, Line3and4Paint);

        }

        private void DrawTimeLabel(Canvas canvas)
        {
            canvas.DrawText(currentHour.ToString("D2"), currentTimeHourRect, currentTimeSelectedTextPaint);
        }

        private int TotalItemsCount
        {
            get
            {
                return HOURS_COUNT;
            }
        }

        private int AngleBetweenItems
        {
            get
            {
                return 360 / HOURS_COUNT;
            }
        }

        /// <summary>
        /// Render ruler with hour values
        /// </summary>
        private void DrawRuler(Canvas canvas, int itemsCount, int rulerScale = 1)
        {
            renderedItem = 0;

            while (renderedItem < itemsCount)
            {
                // Labels step clockwise from firstItemAngle, so the hour at index rotation/15
                // lands at the top.
                itemAngle = firstItemAngle - (renderedItem * AngleBetweenItems);
                itemAngleInRadians = DegreeToRadian(itemAngle);
                // Only the label equal to the selection gets the larger bold paint and its own
                // vertical offset.
                isItemInSelectionSector = renderedItem == currentlySelectedItem;
                itemBrush = isItemInSelectionSector ? rulerTimeSelectedPaint : rulerTimeTextPaint;
                itemTextYAdjustment = isItemInSelectionSector ? rulerTextSelectedYAdjustment : rulerTextYAdjustment;

                itemX = circleX + ((float)(timeRulerRadius * Math.Cos(itemAngleInRadians)));
                itemY = circleY - ((float)(timeRulerRadius * Math.Sin(itemAngleInRadians))) + itemTextYAdjustment;

                canvas.DrawText(renderedItem.ToString("D2"), itemX, itemY, itemBrush);

                renderedItem += rulerScale;
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                initialMotionX = e.GetX();
                initialMotionY = e.GetY();

                // Only the OK button reacts to a tap. The hour is sent without a date, and nothing
                // happens when no handler is attached.
                if (okButton.IsCoordinatesInsideButton((int)initialMotionX, (int)initialMotionY))
                {
                    OnNewTimeSelected?.Invoke(this, currentHour);
                }
            }
            else if ((e.Action == MotionEventActions.Move) && !isDrawing)
            {
                isDrawing = true;

                // Compares the last recorded point with the current one about the dial centre.
                MovementDirection movementDirection = e.GetMovementDirection(initialMotionX, initialMotionY, circleX, circleY);
                // The larger pixel offset is used as degrees, so a 12-pixel drag turns the ruler
                // 12 degrees.
                int delta = (int)GetMovementDelta(e);
                // Anticlockwise raises the rotation. Clockwise and None both lower it, so a purely
                // radial drag turns the ruler clockwise.
                if (movementDirection == MovementDirection.AntiClockwise)
                {
                    userRotationAngle += delta;

                    // A single turn is removed or added, which keeps the value within one turn
                    // while each move stays under 360 degrees.
                    if (userRotationAngle >= 360) { userRotationAngle -= 360; }
                }
                else
                {
                    userRotationAngle -= delta;
                    if (userRotationAngle <= -360) { userRotationAngle += 360; }
                }

                UpdateSelectedItemAndFirstItemAngle();

                // Resetting the start point makes each move measure only the step since the
                // previous event.
                initialMotionX = e.GetX();
                initialMotionY = e.GetY();

                Invalidate();
                isDrawing = false;
            }

            // Returning true keeps move events arriving after the down event.
            return true;
        }

        private void UpdateSelectedItemAndFirstItemAngle()
        {
            UpdateFirstItemAngle();

            // Rounds the rotation to the nearest hour, with the remainder taking the rotation's
            // sign. With a 15-degree step and half step 7: 52 gives 3 rem 7, kept as 3; 53 gives
            // rem 8, so 4; -20 gives -1 rem -5, kept as -1.
            var restDiv = userRotationAngle / AngleBetweenItems; // integer division
            var ofSelectedItemAngle = userRotationAngle - (restDiv * AngleBetweenItems);

            var index = ofSelectedItemAngle > (AngleBetweenItems / 2) ? restDiv + 1 : ofSelectedItemAngle < -(AngleBetweenItems / 2) ? restDiv - 1 : restDiv;
            // Adding 24 before the modulo keeps the index in 0..23: -1 becomes 23 and 24 becomes
            // 0.
            currentlySelectedItem = (index + TotalItemsCount) % TotalItemsCount;

            currentHour = currentlySelectedItem;
        }

        private void UpdateFirstItemAngle()
        {
            // Item 0 is drawn at this angle and item k at k*15 degrees less.
            firstItemAngle = SELECTED_ITEM_ANGLE + userRotationAngle;
        }

        private float GetMovementDelta(MotionEvent e)
        {
            float deltaX = Math.Abs(initialMotionX - e.GetX());
            float deltaY = Math.Abs(initialMotionY - e.GetY());

            // Uses the larger axis offset rather than the straight-line distance.
            return Math.Max(deltaY, deltaX);
        }

        /// <summary>
        /// Convert from degree to radian
        /// </summary>
        private double DegreeToRadian(double angle)
        {
            return (Math.PI * angle) / 180.0;
        }
    }
}
