/*
 * Draws a circular dial dialog: a filled background, a title, the current Value in large text, a
 * round OK button, a ring of numbered ruler labels, and an arc that sweeps from the first label to
 * the current value. OnSizeChanged derives every position and text size from the view's width and
 * height, and RecalculateItems then lays the labels around the circle. Dragging changes Value by a
 * number of steps worked out from the drag's distance and direction, redraws the view, and
 * restarts a one-shot timer, so OnValueChanged reports only after the dragging pauses. Touching
 * the OK button cancels that timer and raises OnOkClick with Value.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Math = System.Math;
using Timer = System.Timers.Timer;

namespace Steps.Controls
{
    public class RangeSelectorControl : View
    {
        /// <summary>
        /// Set at the end of Initialize; RecalculateItems does nothing while it is false.
        /// </summary>
        private bool isInitialized;

        private Paint mainBackgroundPaint;
        private Paint okButtonShapePaint;

        private int circleX;
        private int circleY;
        private RoundButton okButton;

        public EventHandler<int> OnOkClick;

        /// <summary>
        /// Degrees of arc per unit of value, 360 divided by MaxValue; with the default 100, each
        /// unit spans 3.6 degrees. It is also the divisor that turns drag distance into steps.
        /// </summary>
        private double angleBetweenItems;

        /// <summary>
        /// Half the height of a "0" in rulerItemPaint, added to label Y. DrawText places text by
        /// its baseline, so this centres each label vertically on its ruler point.
        /// </summary>
        private int rulerItemYAdjustment;
        private int rulerItemScaledYAdjustment;

        private Paint labelPaint;
        private Paint selectedValueLabelPaint;
        private Paint rulerItemPaint;
        private Paint selectionPaint;
        private Paint selectionEndsPaint;
        private Paint rulerItemMiddleValuePaint;
        private Paint rulerItemScaledPaint;

        private int labelX;
        private int labelY;

        private int selectedValueX;
        private int selectedValueY;

        private int timeRulerRadius;
        private int rulerSelectionEndsRadius;

        private RectF rulerSelectionRect;

        public Drawable OkButtonIcon;

        public string DialogLabel { get; set; } = "Dialog";
        /// <summary>
        /// Current selection. The setter neither clamps nor redraws; only the touch handler keeps
        /// it within 0 to MaxValue.
        /// </summary>
        public int Value { get; set; } = 88;

        private int maxValue = 100;
        public int MaxValue
        {
            get => maxValue;
            // Recomputes the per-unit angle before rebuilding labels, since RecalculateItems
            // places them with it. A value of 0 makes the angle infinite and leaves the ruler
            // empty.
            set
            {
                maxValue = value;
                angleBetweenItems = 360.0 / MaxValue;
                RecalculateItems();
            }
        }

        private int scale = 10;
        public int Scale
        {
            get => scale;
            set
            {
                scale = value;
                RecalculateItems();
            }
        }

        /// <summary>
        /// Angle in degrees, counter-clockwise from the positive x axis, at which value 0 sits; the
        /// default 90 puts it at the top. Changing it does not rebuild the labels by itself.
        /// </summary>
        public int FirstItemAngle { get; set; } = 90;

        private readonly IList<RulerItem> items = new List<RulerItem>();

        private int selectedValue;

        private readonly int changeValueInterval = 700; // Updating time interval
        private Timer timer;

        public EventHandler<int> OnValueChanged;

        /// <summary>
        /// Debounces OnValueChanged. Each call stops and closes the previous timer and starts a new
        /// one-shot timer, so during a continuous drag only the value that stands after 700 ms
        /// without another call is reported. The event is raised from the timer's Elapsed callback,
        /// outside the touch call.
        /// </summary>
        private void UpdateSelectedValue(int newValue)
        {
            selectedValue = newValue;
            timer?.Stop();
            timer?.Close();

            timer = new Timer(changeValueInterval);
            timer.AutoReset = false;
            timer.Elapsed += (sender, args) => OnValueChanged?.Invoke(this, selectedValue);
            timer.Start();
        }

        public RangeSelectorControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize();
        }

        public RangeSelectorControl(Context context) : base(context)
        {
            Initialize();
        }

        public RangeSelectorControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public RangeSelectorControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public RangeSelectorControl(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        private void Initialize()
        {
            // A software layer makes the shadow layer on the OK button paint render, because
            // hardware acceleration ignores Paint shadow layers on shapes on older Android
            // versions.
            SetLayerType(LayerType.Software, null);

            selectionPaint = new Paint();
            selectionPaint.SetStyle(Paint.Style.Fill);
            selectionPaint.Color = Color.ParseColor("#64B5F6");
            selectionPaint.SetStyle(Paint.Style.Stroke);
            selectionPaint.AntiAlias = true;

            selectionEndsPaint = new Paint();
            selectionEndsPaint.Color = Color.ParseColor("#64B5F6");
            selectionEndsPaint.AntiAlias = true;

            mainBackgroundPaint = new Paint();
            mainBackgroundPaint.SetStyle(Paint.Style.Fill);
            mainBackgroundPaint.Color = Color.ParseColor("#1565C0");

            okButtonShapePaint = new Paint(PaintFlags.AntiAlias) { Color = Color.ParseColor("#2196F3") };
            okButtonShapePaint.SetStyle(Paint.Style.Fill);
            okButtonShapePaint.SetShadowLayer(3, 0, 2, Color.ParseColor("#333333"));

            labelPaint = new Paint();
            labelPaint.AntiAlias = true;
            labelPaint.TextAlign = Paint.Align.Center;
            labelPaint.Color = Color.ParseColor("#E3F2FD");

            selectedValueLabelPaint = new Paint();
            selectedValueLabelPaint.AntiAlias = true;
            selectedValueLabelPaint.TextAlign = Paint.Align.Center;
            selectedValueLabelPaint.Color = Color.ParseColor("#E3F2FD");

            rulerItemPaint = new Paint();
            rulerItemPaint.AntiAlias = true;
            rulerItemPaint.TextAlign = Paint.Align.Center;
            rulerItemPaint.Color = Color.ParseColor("#E3F2FD");

            rulerItemScaledPaint = new Paint();
            rulerItemScaledPaint.AntiAlias = true;
            rulerItemScaledPaint.TextAlign = Paint.Align.Center;
            rulerItemScaledPaint.Color = Color.ParseColor("#E3F2FD");
            rulerItemScaledPaint.SetTypeface(Typeface.Create(Typeface.Default, TypefaceStyle.Bold));

            rulerItemMiddleValuePaint = new Paint();
            rulerItemMiddleValuePaint.AntiAlias = true;
            rulerItemMiddleValuePaint.TextAlign = Paint.Align.Center;
            rulerItemMiddleValuePaint.Color = Color.ParseColor("#E3F2FD");

            // Falls back to the done drawable when no icon is assigned; OnSizeChanged hands this
            // icon to the OK button.
            if (OkButtonIcon == null)
            {
                OkButtonIcon = Resources.GetDrawable(Resource.Drawable.done, null);
            }

            // Same computation as the MaxValue setter. It is needed because the maxValue field
            // initializer bypasses the setter.
            angleBetweenItems = 360.0 / maxValue;

            isInitialized = true;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            // All stroke and text sizes scale with height. For a 600 by 600 view: centre (300,
            // 300), stroke width (int)(600 / 6.66) = 90, ruler radius 300 - 45 = 255.
            circleX = w / 2;
            circleY = h / 2;

            var stepProgressStrokeWidthScaledToViewSize = (int)(h / 6.66);
            timeRulerRadius = circleX - stepProgressStrokeWidthScaledToViewSize / 2;

            // Arc bounds are inset by half the stroke on every side; for 600 by 600 that is (45,
            // 45, 555, 555). The inscribed circle has radius 255, so when width equals height the
            // arc's stroke centreline runs through the ruler labels.
            rulerSelectionRect = new RectF(
                stepProgressStrokeWidthScaledToViewSize / 2,
                stepProgressStrokeWidthScaledToViewSize / 2,
                w - stepProgressStrokeWidthScaledToViewSize / 2,
                h - stepProgressStrokeWidthScaledToViewSize / 2);

            selectionPaint.StrokeWidth = stepProgressStrokeWidthScaledToViewSize;
            rulerSelectionEndsRadius = stepProgressStrokeWidthScaledToViewSize / 2;

            // For h = 600, the OK button has radius 85 and is centred at y 400, below the value
            // text at y (int)(600 / 2.29) = 262.
            var okButtonRadius = (int)(h / 7.0);
            var okButtonY = (int)(h / 1.5);
            okButton = new RoundButton(circleX, okButtonY, okButtonRadius, OkButtonIcon)
            {
                IconSize = 30,
                ButtonPaint = okButtonShapePaint
            };

            selectedValueX = labelX = circleX;

            labelY = (int)(h / 3.33);
            selectedValueY = (int)(h / 2.29);

            selectedValueLabelPaint.TextSize = (int)(h / 8.33);

            labelPaint.TextSize = (int)(h / 15.38);

            rulerItemPaint.TextSize = (int)(h / 15.38);
            rulerItemScaledPaint.TextSize = (int)(h / 12.5);
            rulerItemMiddleValuePaint.TextSize = (int)(h / 40.0);

            // Measures a single digit to get the vertical offset that centres label text on its
            // point; rulerItemScaledYAdjustment is measured the same way from the bold paint.
            var bounds = new Rect();
            rulerItemPaint.GetTextBounds("0".ToCharArray(), 0, 1, bounds);
            rulerItemYAdjustment = bounds.Height() / 2;

            rulerItemScaledPaint.GetTextBounds("0".ToCharArray(), 0, 1, bounds);
            rulerItemScaledYAdjustment = bounds.Height() / 2;

            // Labels depend on the centre and radius just computed, so they are rebuilt after
            // every size change.
            RecalculateItems();
        }

        private void RecalculateItems()
        {
            if (!isInitialized)
            {
                return;
            }

            // Builds one label every Scale units from 0 up to, but not including, MaxValue, so
            // MaxValue itself gets no label. With MaxValue 100 and Scale 10 there are ten labels,
            // 0 to 90, and label 10 sits at 90 - 10 * 3.6 = 54 degrees. Angles decrease as values
            // grow, and Y subtracts the sine because screen y grows downward, so values advance
            // clockwise.
            items.Clear();

            for (var i = 0; i < MaxValue; i += Scale)
            {
                var item = new RulerItem();
                item.Angle = FirstItemAngle - (float)(i * angleBetweenItems);
                var rad = Extensions.DegreeToRadian(item.Angle);
                item.X = circleX + (float)(timeRulerRadius * Math.Cos(rad));
                item.Y = circleY - (float)(timeRulerRadius * Math.Sin(rad)) + rulerItemYAdjustment;
                item.Value = i;
                items.Add(item);
            }
        }

        private float initialMotionX;
        private float initialMotionY;
        private bool isDrawing;

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Returning true for Down lets the view keep receiving the Move events of the same
            // gesture.
            if (e.Action == MotionEventActions.Down)
            {
                initialMotionX = e.GetX();
                initialMotionY = e.GetY();
                // A press inside the OK button stops any pending value timer, so OnValueChanged
                // does not fire after OnOkClick, then reports Value. The press point also becomes
                // the start point for dragging.
                if (okButton.IsCoordinatesInsideButton((int)initialMotionX, (int)initialMotionY))
                {
                    timer?.Stop();
                    timer?.Close();
                    OnOkClick?.Invoke(this, Value);
                }
            }
            else if (e.Action == MotionEventActions.Move && !isDrawing)
            {
                isDrawing = true;
                // The step count is the larger of the horizontal and vertical distance since the
                // last accepted point, divided by the per-unit angle and signed by the direction.
                // With the default 3.6, a 20 pixel drag gives (int)(20 / 3.6) = 5 steps; a
                // direction that is neither clockwise nor anticlockwise gives none.
                var direction = Extensions.GetMovementDirection(e, initialMotionX, initialMotionY, circleX, circleY);

                var movementDelta = (int)GetMovementDelta(e);
                var deltaStepsCount = 0;
                if (direction == MovementDirection.AntiClockwise)
                {
                    deltaStepsCount = -(int)(movementDelta / angleBetweenItems);
                }
                else if (direction == MovementDirection.Clockwise)
                {
                    deltaStepsCount = (int)(movementDelta / angleBetweenItems);
                }

                // The start point moves only when at least one step was taken, so small movements
                // accumulate across Move events until they add up to a step.
                if (deltaStepsCount != 0)
                {
                    // Clamps to 0..maxValue; for example, Value 98 with +5 becomes 100 rather than
                    // 103.
                    if (Value + deltaStepsCount > maxValue)
                    {
                        Value = maxValue;
                    }
                    else if (Value + deltaStepsCount < 0)
                    {
                        Value = 0;
                    }
                    else
                    {
                        Value += deltaStepsCount;
                    }

                    initialMotionX = e.GetX();
                    initialMotionY = e.GetY();
                    Invalidate();
                }

                // Runs on every Move, even without a step, so continued dragging keeps postponing
                // OnValueChanged.
                UpdateSelectedValue(Value);
                isDrawing = false;
            }

            return true;
        }

        /// <summary>
        /// Larger of the two axis distances, in pixels, between the stored start point and the
        /// current touch.
        /// </summary>
        private float GetMovementDelta(MotionEvent e)
        {
            var xMovementDelta = Math.Abs(initialMotionX - e.GetX());
            var yMovementDelta = Math.Abs(initialMotionY - e.GetY());
            return Math.Max(yMovementDelta, xMovementDelta);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            canvas.DrawPaint(mainBackgroundPaint);
            okButton.Draw(canvas);

            canvas.DrawText(DialogLabel, labelX, labelY, labelPaint);
            canvas.DrawText(Value.ToString(), selectedValueX, selectedValueY, selectedValueLabelPaint);

            DrawRuler(canvas);
        }

        private void DrawSelection(Canvas canvas)
        {
            // Canvas arcs start at 3 o'clock and sweep clockwise, whereas FirstItemAngle counts
            // counter-clockwise, hence the negated start: 90 becomes -90, the top. Value 25 at 3.6
            // degrees per unit sweeps 90 degrees, ending at 3 o'clock.
            var angle = Value * angleBetweenItems;
            canvas.DrawArc(
                rulerSelectionRect,
                -FirstItemAngle,
                (float)angle,
                false,
                selectionPaint);

            // Round caps sit at both ends of the arc, on the ruler circle without the text
            // adjustment; in the example above, the end cap lands at (circleX + 255, circleY).
            var radAngle = Extensions.DegreeToRadian(FirstItemAngle);
            var x = circleX + (float)Math.Cos(radAngle) * timeRulerRadius;
            var y = circleY - (float)Math.Sin(radAngle) * timeRulerRadius;
            canvas.DrawCircle(x, y, rulerSelectionEndsRadius, selectionEndsPaint);

            radAngle = Extensions.DegreeToRadian(FirstItemAngle - angle);
            var lastItemX = circleX + (float)Math.Cos(radAngle) * timeRulerRadius;
            var lastItemY = circleY - (float)Math.Sin(radAngle) * timeRulerRadius;
            canvas.DrawCircle(lastItemX, lastItemY, rulerSelectionEndsRadius, selectionEndsPaint);
        }

        private void DrawRuler(Canvas canvas)
        {
            // The selection is drawn first so the labels appear on top of the arc.
            DrawSelection(canvas);

            foreach (var item in items)
            {
                // The label equal to Value gets the larger bold paint. This matches only when
                // Value is a multiple of Scale below MaxValue.
                if (item.Value == Value)
                {
                    item.Draw(canvas, rulerItemScaledPaint);
                }
                else
                {
                    item.Draw(canvas, rulerItemPaint);
                }
            }
        }
    }

    /// <summary>
    /// One ruler label: its value and its precomputed text position, with Angle kept in degrees.
    /// </summary>
    class RulerItem
    {
        public double Angle { get; set; }

        public float X { get; set; }

        public float Y { get; set; }

        public int Value { get; set; }

        public void Draw(Canvas canvas, Paint paint)
        {
            // D2 pads to at least two digits, so 0 prints as 00 and 5 as 05.
            canvas.DrawText(Value.ToString("D2"), X, Y, paint);
        }
    }

}
