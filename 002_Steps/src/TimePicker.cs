/*
 * Draws a dial whose ruler holds either 24 hour labels or 60 minute steps, with minutes labelled
 * every five. The current time is shown in the middle and an OK button below it. Each move event
 * adds a signed angle to userRotationAngle. UpdateSelectedItemAndFirstItemAngle rounds that angle
 * to the item at the top and stores it as the hour or minute, and OnDraw lays out every label from
 * firstItemAngle. Tapping the hour or minute text switches mode, and tapping OK raises
 * OnNewTimeSelected. OnSizeChanged must run before OnDraw, because it creates okButton and the
 * text rectangles.
 */
using System;
using Android.Annotation;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Steps.Controls
{
    public class TimePicker : View
    {

        /// <summary>
        /// Minute labels are drawn for every fifth item only. The ruler still has 60 steps of 6
        /// degrees, so minutes between two labels can be selected but show no highlighted label.
        /// </summary>
        private static int MINUTE_RULER_SCALE = 5;
        /// <summary>
        /// Math angle in degrees where the selected item is drawn. Item y is circleY minus the
        /// sine, so 90 puts the item straight above the centre.
        /// </summary>
        private int SELECTED_ITEM_ANGLE = 90;
        private Color RULER_OUTER_COLOR = Color.ParseColor("#64B5F6");
        private double CURRENT_TIME_TEXT_SIZE_PERCENT = 0.2;
        private Color CURRENT_TIME_TEXT_COLOR = Color.LightGray;
        private Color CURRENT_TIME_SELECTED_TEXT_COLOR = Color.White;
        private double RULER_WIDTH_PERCENT = 0.15;
        private Color RULER_TEXT_COLOR = Color.ParseColor("#e6efff");
        private Color RULER_TEXT_SELECTED_COLOR = Color.White;
        private float RULER_TEXT_SIZE = 20f;
        private float RULER_TEXT_SELECTED_SIZE = 40f;
        private Color okButtonShapeColor = Color.ParseColor("#2196f3");
        private Rect currentTimePartBounds = new Rect();
        private Paint currentTimeTextPaint;
        private Paint currentTimeSelectedTextPaint;
        private Paint rulerTimeTextPaint;
        private Paint rulerTimeSelectedPaint;
        private Paint rulerPaint;
        private Paint mainBackgroundPaint;
        private Paint okButtonShapeBrush;
        private int currentHour;
        private int currentMinutes;
        private DateTime currentTime = DateTime.Now;
        private bool isHourMode = true;
        private int circleX;
        private int circleY;
        private int timeRulerRadius;
        /// <summary>
        /// Ruler rotation in degrees, growing on anticlockwise drags. It is rounded to an item
        /// index to get the selection.
        /// </summary>
        private int userRotationAngle;
        private int rulerTextYAdjustment;
        private int rulerTextSelectedYAdjustment;
        private int currentDateTextYAdjustment;
        private bool isDrawing = false;
        private float initialMotionX = 0;
        private float initialMotionY = 0;
        private int HOURS_COUNT = 24;
        private int MINUTES_COUNT = 60;    
        private Rect currentTimeHourRect;
        private Rect currentTimeMinutesRect;
        private RoundButton okButton;
        private int currentlySelectedItem;
        private int renderedItem;
        private int evaluatedItem;
        private Paint itemBrush;
        private int itemTextYAdjustment;
        private int firstItemAngle;
        private int itemAngle;
        private double itemAngleInRadians;
        private bool isItemInSelectionSector;
        private float itemX;
        private float itemY;
        private Drawable okIcon;

        public TimePicker(Context context) : base(context)
        {
            Initialize();
        }

        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public TimePicker(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Write-only. Assigning a different value resets both the hour and the minutes, rebuilds
        /// the rotation for whichever mode is active, and redraws.
        /// </summary>
        public DateTime CurrentTime
        {
            set
            {
                if (currentTime != value)
                {
                    currentTime = value;
                    currentHour = value.Hour;
                    currentMinutes = value.Minute;
                    RecalculateAngles();
                    Invalidate();
                }
            }
        }

        public event EventHandler<NewTimeEventArgs> OnNewTimeSelected;

        private void Initialize()
        {
            // The OK button paint uses a shadow layer, which on many Android versions the hardware
            // renderer ignores for shapes, so the view draws in a software layer.
            SetLayerType(LayerType.Software, null);

            mainBackgroundPaint = new Paint();
            mainBackgroundPaint.SetStyle(Paint.Style.Fill);
            mainBackgroundPaint.Color = Color.ParseColor("#1565C0");

            currentTimeTextPaint = new Paint(PaintFlags.AntiAlias);
            currentTimeTextPaint.Color = CURRENT_TIME_TEXT_COLOR;
            currentTimeTextPaint.TextAlign = Paint.Align.Center;

            currentTimeSelectedTextPaint = new Paint(PaintFlags.AntiAlias);
            currentTimeSelectedTextPaint.Color = CURRENT_TIME_SELECTED_TEXT_COLOR;
            currentTimeSelectedTextPaint.TextAlign = Paint.Align.Center;

            var rect = new Rect();
            currentTimeTextPaint.GetTextBounds("0".ToCharArray(), 0, 1, rect);
            currentDateTextYAdjustment = rect.Height() / 2;

            rulerTimeTextPaint = new Paint(PaintFlags.AntiAlias);
            rulerTimeTextPaint.Color = RULER_TEXT_COLOR;
            rulerTimeTextPaint.TextSize = RULER_TEXT_SIZE;
            rulerTimeTextPaint.TextAlign = Paint.Align.Center;
            // Half the height of a digit at ruler size. It is added to each label's baseline so
            // the digit is vertically centred on its point on the circle.
            rulerTimeTextPaint.GetTextBounds("0".ToCharArray(), 0, 1, rect);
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

            // Loaded once here and handed to the button that OnSizeChanged creates.
            okIcon = Resources.GetDrawable(Resource.Drawable.done, null);
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            circleX = w / 2;
            circleY = h / 2;

            var rulerWidth = (float)(w * RULER_WIDTH_PERCENT);
            // The stroke is centred on the circle path, so half its width is subtracted to keep it
            // inside the smaller dimension. For w=400, h=600: centre (200,300), stroke 60, radius
            // 200-30=170.
            timeRulerRadius = Math.Min(circleX, circleY) - ((int)rulerWidth / 2);

            currentTimeTextPaint.TextSize = (float)CURRENT_TIME_TEXT_SIZE_PERCENT * w;
            currentTimeTextPaint.GetTextBounds("00".ToCharArray(), 0, 2, currentTimePartBounds);
            currentTimeSelectedTextPaint.TextSize = (float)CURRENT_TIME_TEXT_SIZE_PERCENT * w;
            // The hour box ends 10 pixels left of centre and the minutes box starts 10 pixels
            // right of it, both with the centre line as baseline, which leaves room for the colon.
            // These rectangles are also the tap targets for switching mode.
            currentTimeHourRect = new Rect(
                circleX - currentTimePartBounds.Width() - 10,
                circleY - currentTimePartBounds.Height(),
                circleX - 10,
                circleY);
            currentTimeMinutesRect = new Rect(
                circleX + 10,
                circleY - currentTimePartBounds.Height(),
                circleX + currentTimePartBounds.Width() + 10,
                circleY);

            var okButtonOffset = (int)(w * 0.075);
            var okButtonRadius = (int)(w * 0.1);
            // The button centre lies below the dial centre by its radius plus a gap. For w=400,
            // h=600 that is 300+40+30 = 370. The button is rebuilt on every size change.
            okButton = new RoundButton(circleX, circleY + okButtonRadius + okButtonOffset, okButtonRadius, okIcon);
            okButton.ButtonPaint = okButtonShapeBrush;

            rulerPaint.StrokeWidth = rulerWidth;

            base.OnSizeChanged(w, h, oldw, oldh);
        }

        private void RecalculateAngles()
        {
            var selectedItem = isHourMode ? currentHour : currentMinutes;
            // For example, hour 7 in hour mode gives 7*15 = 105 degrees, and the rounding below
            // maps that back to index 7.
            userRotationAngle = selectedItem * AngleBetweenItems;
            UpdateSelectedItemAndFirstItemAngle();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Draw background
            canvas.DrawPaint(mainBackgroundPaint);

            // Draw clock circle, rules
            canvas.DrawCircle(circleX, circleY, timeRulerRadius, rulerPaint);
            if (isHourMode)
            {
                DrawRuler(canvas, HOURS_COUNT, 1);
            }
            else
            {
                // Passing the scale draws only 0, 5, ..., 55, which are 30 degrees apart.
                DrawRuler(canvas, MINUTES_COUNT, MINUTE_RULER_SCALE);
            }

            DrawTimeLabel(canvas);

            okButton.Draw(canvas);
        }

        private void DrawTimeLabel(Canvas canvas)
        {
            // The active part is drawn with the white paint and the other part with the grey one.
            if (isHourMode)
            {
                canvas.DrawText(currentHour.ToString("D2"), currentTimeHourRect, currentTimeSelectedTextPaint);
            }
            else
            {
                canvas.DrawText(currentHour.ToString("D2"), currentTimeHourRect, currentTimeTextPaint);
            }

            // The colon uses the native overload at circleX with a baseline 5 pixels above the
            // boxes' bottom, always in the unselected colour.
            canvas.DrawText(":", circleX, currentTimeHourRect.Bottom - 5, currentTimeTextPaint);

            if (isHourMode)
            {
                canvas.DrawText(currentMinutes.ToString("D2"), currentTimeMinutesRect, currentTimeTextPaint);
            }
            else
            {
                canvas.DrawText(currentMinutes.ToString("D2"), currentTimeMinutesRect, currentTimeSelectedTextPaint);
            }
        }

        private int TotalItemsCount
        {
            get
            {
                if (!isHourMode)
                {
                    return MINUTES_COUNT;
                }
                return HOURS_COUNT;
            }
        }

        private int AngleBetweenItems
        {
            get
            {
                if (isHourMode)
                {
                    return 360 / HOURS_COUNT;
                }
                return 360 / MINUTES_COUNT;
            }
        }

        private int Scale
        {
            get
            {
                if (!isHourMode)
                {
                    return MINUTE_RULER_SCALE;
                }
                return 1;
            }
        }

        /// <summary>
        /// Render ruler with hours and minutes values
        /// </summary>
        private void DrawRuler(Canvas canvas, int itemsCount, int rulerScale = 1)
        {
            renderedItem = 0;
            evaluatedItem = 0;

            while (renderedItem < itemsCount)
            {
                // Labels step clockwise from firstItemAngle. With rotation 105 in hour mode, item
                // 0 sits at 195 degrees and item 7 at 90, the top.
                itemAngle = firstItemAngle - (renderedItem * AngleBetweenItems);
                itemAngleInRadians = DegreeToRadian(itemAngle);
                // Only a drawn label can be highlighted, so in minute mode a selection such as 7
                // shows no bold label.
                isItemInSelectionSector = renderedItem == currentlySelectedItem;
                itemBrush = isItemInSelectionSector ? rulerTimeSelectedPaint : rulerTimeTextPaint;
                itemTextYAdjustment = isItemInSelectionSector ? rulerTextSelectedYAdjustment : rulerTextYAdjustment;

                itemX = circleX + ((float)(timeRulerRadius * Math.Cos(itemAngleInRadians)));
                itemY = circleY - ((float)(timeRulerRadius * Math.Sin(itemAngleInRadians))) + itemTextYAdjustment;

                canvas.DrawText(renderedItem.ToString("D2"), itemX, itemY, itemBrush);

                renderedItem += rulerScale;
                evaluatedItem++;
            }
        }

        private bool IsInsideRect(Rect rect, int x, int y)
        {
            // Strict comparisons, so a touch exactly on an edge does not count.
            return x > rect.Left && x < rect.Right && y > rect.Top && y < rect.Bottom;
        }

        private bool IsHourClicked(float x, float y)
        {
            return IsInsideRect(currentTimeHourRect, (int)x, (int)y);
        }

        private bool IsMinutesClicked(float x, float y)
        {
            return IsInsideRect(currentTimeMinutesRect, (int)x, (int)y);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                // The down point is both the tap position and the start of a possible drag. The
                // three targets are tested in order, and tapping the part that is already active
                // does nothing.
                initialMotionX = e.GetX();
                initialMotionY = e.GetY();

                // Toggle mode
                if (IsHourClicked(initialMotionX, initialMotionY) && isHourMode == false)
                {
                    isHourMode = true;
                    RecalculateAngles();
                    Invalidate();
                }
                else if (IsMinutesClicked(initialMotionX, initialMotionY) && isHourMode == true)
                {
                    isHourMode = false;
                    RecalculateAngles();
                    Invalidate();
                }
                else if (okButton.IsCoordinatesInsideButton((int)initialMotionX, (int)initialMotionY) &&
                    OnNewTimeSelected != null)
                {
                    var currentDateTime = DateTime.Now;
                    // Builds today's date with the selected hour and minute and zero seconds.
                    var time = new DateTime(
                        currentDateTime.Year,
                        currentDateTime.Month,
                        currentDateTime.Day,
                        currentHour == 24 ? 0 : currentHour,
                        currentMinutes == 60 ? 0 : currentMinutes,
                        0);
                    OnNewTimeSelected.Invoke(this, new NewTimeEventArgs(time));
                }
            }
            else if ((e.Action == MotionEventActions.Move) && !isDrawing)
            {
                isDrawing = true;

                // Compares the last recorded point with the current one about the dial centre.
                MovementDirection movementDirection = e.GetMovementDirection(initialMotionX, initialMotionY, circleX, circleY);
                // The larger of the x and y pixel offsets is used directly as degrees, so a
                // 12-pixel drag turns the ruler 12 degrees.
                int delta = (int)GetMovementDelta(e);
                // Anticlockwise raises the rotation, which moves every label to a larger math
                // angle. Clockwise and None both lower it, so a purely radial drag also turns the
                // ruler clockwise.
                if (movementDirection == MovementDirection.AntiClockwise)
                {
                    userRotationAngle += delta;

                    // A single turn is removed or added, which keeps the value within one turn as
                    // long as a single move stays under 360 degrees.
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

            // Returning true for the down event keeps the following move events coming to this
            // view.
            return true;
        }

        private void UpdateSelectedItemAndFirstItemAngle()
        {
            UpdateFirstItemAngle();

            // Rounds the rotation to the nearest item. Division truncates toward zero, so the
            // remainder takes the rotation's sign. In hour mode the step is 15 and the half step
            // is 7: 52 gives 3 rem 7, kept as 3; 53 gives rem 8, so 4; -20 gives -1 rem -5, kept
            // as -1.
            var restDiv = userRotationAngle / AngleBetweenItems; // integer division
            var ofSelectedItemAngle = userRotationAngle - (restDiv * AngleBetweenItems);

            var index = ofSelectedItemAngle > (AngleBetweenItems / 2) ? restDiv + 1 : ofSelectedItemAngle < -(AngleBetweenItems / 2) ? restDiv - 1 : restDiv;
            // Adding the count before the modulo brings negative indexes into range. In hour mode
            // -1 becomes 23 and 24 becomes 0.
            currentlySelectedItem = (index + TotalItemsCount) % TotalItemsCount;

            if (isHourMode)
            {
                currentHour = currentlySelectedItem;
            }
            else
            {
                currentMinutes = currentlySelectedItem;
            }
        }

        private void UpdateFirstItemAngle()
        {
            // Item 0 is drawn at this angle. DrawRuler subtracts each item's own offset, which
            // brings the selected item to the top.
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

    /// <summary>
    /// Carries the date and time built when OK is tapped.
    /// </summary>
    public class NewTimeEventArgs
    {
        public NewTimeEventArgs(DateTime newTime)
        {
            SelectedTime = newTime;
        }

        public DateTime SelectedTime { get; set; }
    }

}
