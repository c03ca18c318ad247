/*
 * Draws a circular menu as an Android view. The items of a Menu are split into equal pie wedges
 * ("petals") around a round action button in the centre, and each wedge shows an icon, a label
 * that can follow the arc, and an optional range arc along the edge. SetMenu and OnSizeChanged
 * both rebuild the petal list through UpdateMenuItems, which derives angles, divider end points,
 * icon bounds and label positions from the current size. OnDraw then paints from those cached
 * values. Touches become action-button toggles or petal clicks, and the menu's
 * IsActionButtonPressed flag chooses between two sets of paints throughout drawing. SetMenu has to
 * be called before the first size change, because sizing reads the menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Steps.Controls
{
    public class FlowerMenuControl : View
    {
        /// <summary>
        /// The paint pairs below are swapped by the Current… properties according to the menu's
        /// IsActionButtonPressed flag.
        /// </summary>
        private Paint normalButtonPaint;
        private Paint pressedButtonPaint;
        private Paint enabledRangeBackgroundPaint;
        private Paint disabledRangeBackgroundPaint;
        private Paint enabledRangePaint;
        private Paint disabledRangePaint;
        /// <summary>
        /// Width divided by this gives the action button radius: a 400-pixel-wide view gets
        /// (int)(400 / 6.667) = 60.
        /// </summary>
        private double buttonRadiusRatio = 20.0 / 3;
        /// <summary>
        /// InitPetals rebuilds this from menu.Items on every SetMenu and size change. All drawing
        /// and hit testing walk it in item order.
        /// </summary>
        private readonly IList<MenuItemPetal> petals = new List<MenuItemPetal>();
        private int buttonRadius;
        private int buttonX;
        private int buttonY;
        /// <summary>
        /// Width divided by this gives the range stroke: for a width of 400, 400 / 11.43 gives 35
        /// for the track and 36 for the value arc drawn over it.
        /// </summary>
        private double rangeStrokeWidthRatio = 80.0 / 7;
        private Paint enabledBackgroundPaint;
        private Paint disabledBackgroundPaint;
        private Paint enabledPetalPaint;
        private Paint disabledPetalPaint;
        private Paint enabledLabelPaint;
        private Paint disabledLabelPaint;
        private Paint selectedItemPetalPaint;
        private Paint disabledItemPetalPaint;
        private Paint clickedItemPetalPaint;
        private Paint secodaryLabelPaint;
        /// <summary>
        /// Half the height of a rendered "0" in the label paint. It is added to each label's Y so
        /// the text sits vertically centred on its computed point instead of standing on it.
        /// </summary>
        private int itemYAdjustment;
        private int secodaryItemYAdjustment;
        private int width;
        private int height;
        private int iconSize;
        private double iconSizeRatio = 40.0 / 3;
        private int labelSize;
        private double labelSizeRatio = 40.0 / 3;
        /// <summary>
        /// Bottom system window inset, stored by OnApplyWindowInsets and used to lift labels of
        /// petals near the bottom.
        /// </summary>
        private int chinOffset;
        /// <summary>
        /// Petal of the last click, kept so its IsClicked flag can be cleared when the next click
        /// lands.
        /// </summary>
        private MenuItemPetal clickedPetal;
        private Path path;
        private Path secodaryPath;
        /// <summary>
        /// Recomputed per petal in DrawLabels: half of chinOffset for petals centred between -115
        /// and -75 degrees, otherwise 0.
        /// </summary>
        private int petalChinAdjustment;
        private float verticalLableAdjustment;
        private Menu menu;

        private Paint CurrentButtonPaint
        {
            get
            {
                if (!menu.IsActionButtonPressed)
                {
                    return normalButtonPaint;
                }
                return pressedButtonPaint;
            }
        }

        private Paint CurrentRangeBackgroundPaint
        {
            get
            {
                if (!menu.IsActionButtonPressed)
                {
                    return enabledRangeBackgroundPaint;
                }
                return disabledRangeBackgroundPaint;
            }
        }

        private Paint CurrentRangePaint
        {
            get
            {
                if (!menu.IsActionButtonPressed)
                {
                    return enabledRangePaint;
                }
                return disabledRangePaint;
            }
        }

        private Paint CurrentPetalPaint
        {
            get
            {
                if (!menu.IsActionButtonPressed)
                {
                    return enabledPetalPaint;
                }
                return disabledPetalPaint;
            }
        }

        private Paint CurrentBackgroundPaint
        {
            get
            {
                if (!menu.IsActionButtonPressed)
                {
                    return enabledBackgroundPaint;
                }
                return disabledBackgroundPaint;
            }
        }

        private Paint CurrentLabelPaint
        {
            get
            {
                if (!menu.IsActionButtonPressed)
                {
                    return enabledLabelPaint;
                }
                return disabledLabelPaint;
            }
        }

        /// <summary>
        /// Sweep of one petal in degrees, 360 divided by the item count: 4 items give 90, 3 give
        /// 120.
        /// </summary>
        private float itemAngle;

        public FlowerMenuControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize();
        }

        public FlowerMenuControl(Context context) : base(context)
        {
            Initialize();
        }

        public FlowerMenuControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public FlowerMenuControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public FlowerMenuControl(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        /// <summary>
        /// Creates every paint. Sizes that depend on the view width are filled in later by
        /// OnSizeChanged. Software rendering is selected because SetShadowLayer on non-text shapes
        /// relies on it.
        /// </summary>
        private void Initialize()
        {
            SetLayerType(LayerType.Software, null);

            normalButtonPaint = new Paint();
            normalButtonPaint.Color = Color.ParseColor("#1565C0");
            normalButtonPaint.AntiAlias = true;
            normalButtonPaint.SetShadowLayer(5, 0, 3, Color.Black);

            pressedButtonPaint = new Paint();
            pressedButtonPaint.Color = Color.ParseColor("#1565C0");
            // Same as the normal button paint but without a shadow layer.
            pressedButtonPaint.AntiAlias = true;

            enabledBackgroundPaint = new Paint();
            enabledBackgroundPaint.Color = Color.ParseColor("#2196F3");
            enabledBackgroundPaint.SetStyle(Paint.Style.Fill);

            disabledBackgroundPaint = new Paint();
            disabledBackgroundPaint.Color = Color.ParseColor("#64B5F6");
            disabledBackgroundPaint.SetStyle(Paint.Style.Fill);

            enabledPetalPaint = new Paint();
            enabledPetalPaint.Color = Color.ParseColor("#1565C0");
            enabledPetalPaint.AntiAlias = true;

            selectedItemPetalPaint = new Paint();
            selectedItemPetalPaint.Color = Color.ParseColor("#1976D2");
            selectedItemPetalPaint.AntiAlias = true;

            disabledItemPetalPaint = new Paint();
            disabledItemPetalPaint.Color = Color.ParseColor("#64B5F6");
            disabledItemPetalPaint.AntiAlias = true;

            clickedItemPetalPaint = new Paint();
            clickedItemPetalPaint.Color = Color.ParseColor("#64B5F6");
            clickedItemPetalPaint.AntiAlias = true;

            disabledPetalPaint = new Paint();
            disabledPetalPaint.Color = Color.ParseColor("#2196F3");
            disabledPetalPaint.AntiAlias = true;

            enabledLabelPaint = new Paint();
            enabledLabelPaint.Color = Color.ParseColor("#E3F2FD");
            enabledLabelPaint.AntiAlias = true;
            enabledLabelPaint.TextAlign = Paint.Align.Center;

            secodaryLabelPaint = new Paint();
            secodaryLabelPaint.Color = Color.ParseColor("#E3F2FD");
            secodaryLabelPaint.AntiAlias = true;
            secodaryLabelPaint.TextAlign = Paint.Align.Center;

            disabledLabelPaint = new Paint();
            disabledLabelPaint.Color = Color.ParseColor("#BBDEFB");
            disabledLabelPaint.AntiAlias = true;
            disabledLabelPaint.TextAlign = Paint.Align.Center;

            enabledRangeBackgroundPaint = new Paint();
            enabledRangeBackgroundPaint.Color = Color.ParseColor("#E3F2FD");
            enabledRangeBackgroundPaint.AntiAlias = true;
            // Range paints stroke instead of fill, so an arc drawn without the centre is only a
            // band along the view's oval.
            enabledRangeBackgroundPaint.SetStyle(Paint.Style.Stroke);

            disabledRangeBackgroundPaint = new Paint();
            disabledRangeBackgroundPaint.Color = Color.ParseColor("#E3F2FD");
            disabledRangeBackgroundPaint.AntiAlias = true;
            disabledRangeBackgroundPaint.SetStyle(Paint.Style.Stroke);

            enabledRangePaint = new Paint();
            enabledRangePaint.Color = Color.ParseColor("#64B5F6");
            enabledRangePaint.AntiAlias = true;
            enabledRangePaint.SetStyle(Paint.Style.Stroke);

            disabledRangePaint = new Paint();
            disabledRangePaint.Color = Color.ParseColor("#64B5F6");
            disabledRangePaint.AntiAlias = true;
            disabledRangePaint.SetStyle(Paint.Style.Stroke);
        }

        /// <summary>
        /// Returns the insets unchanged. Only the bottom inset is kept, for label placement.
        /// </summary>
        public override WindowInsets OnApplyWindowInsets(WindowInsets insets)
        {
            chinOffset = insets.SystemWindowInsetBottom;
            return insets;
        }

        /// <summary>
        /// Derives every width-based size, then rebuilds the petals. For w = 400 this gives
        /// labelSize 30, buttonRadius 60, iconSize 30 and a secondary text size of 15. Sizes scale
        /// with width only; height only moves the centre and the arc ovals.
        /// </summary>
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            width = w;
            height = h;
            buttonX = w / 2;
            buttonY = h / 2;

            labelSize = (int)(w / labelSizeRatio);
            buttonRadius = (int)(w / buttonRadiusRatio);
            iconSize = (int)(w / iconSizeRatio);

            // Button icons fill a square of side 2 × iconSize centred on the button.
            // CalculateMenuItemsIconCoordinates sets the same bounds again.
            menu.ActionButton?.Icon?.SetBounds(buttonX - iconSize, buttonY - iconSize, buttonX + iconSize, buttonY + iconSize);
            menu.ActionButton?.PressedStateIcon?.SetBounds(buttonX - iconSize, buttonY - iconSize, buttonX + iconSize, buttonY + iconSize);

            enabledLabelPaint.TextSize = (int)(w / labelSizeRatio);
            disabledLabelPaint.TextSize = (int)(w / labelSizeRatio);
            secodaryLabelPaint.TextSize = (int)(w / (labelSizeRatio * 2));

            enabledRangeBackgroundPaint.StrokeWidth = (int)(w / rangeStrokeWidthRatio);
            disabledRangeBackgroundPaint.StrokeWidth = (int)(w / rangeStrokeWidthRatio);
            // The +1 is added before truncation, so the value arc is one pixel wider than the
            // track beneath it.
            enabledRangePaint.StrokeWidth = (int)(w / rangeStrokeWidthRatio + 1);
            disabledRangePaint.StrokeWidth = (int)(w / rangeStrokeWidthRatio + 1);

            var itemYAdjustmentRect = new Rect();
            // Measures a single digit to get a height for vertical centring. The same Rect is
            // reused for the secondary paint below.
            enabledLabelPaint.GetTextBounds("0".ToCharArray(), 0, 1, itemYAdjustmentRect);
            itemYAdjustment = itemYAdjustmentRect.Height() / 2;

            secodaryLabelPaint.GetTextBounds("0".ToCharArray(), 0, 1, itemYAdjustmentRect);
            secodaryItemYAdjustment = itemYAdjustmentRect.Height() / 2;

            // This has to come last, because petal geometry reads buttonRadius, iconSize,
            // labelSize and itemYAdjustment set above.
            UpdateMenuItems();
        }
        private float initialX;
        private float initialY;

        /// <summary>
        /// A Down inside the button flips IsPressed at once so the press shows. The Up then either
        /// keeps that flip and fires the button (a click), or flips it back when the finger moved
        /// (a drag). Returning true for every event keeps the Up events coming after a Down.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                initialX = e.GetX();
                initialY = e.GetY();
                if (menu.ActionButton != null && IsActionButtonClicked(initialX, initialY))
                {
                    menu.ActionButton.IsPressed = !menu.ActionButton.IsPressed;
                    Invalidate();
                }
            }
            else if (e.Action == MotionEventActions.Up)
            {
                var x = e.GetX();
                var y = e.GetY();
                if (IsClick(initialX, initialY, x, y))
                {
                    if (menu.ActionButton != null && IsActionButtonClicked(x, y))
                    {
                        // A one-state button is put back to unpressed on every click. Other
                        // buttons keep the state flipped on Down.
                        if (menu.ActionButton.IsOneStateButton)
                        {
                            menu.ActionButton.IsPressed = false;
                        }
                        menu.ActionButton.Click();
                        Invalidate();
                    }
                    else if (!menu.IsActionButtonPressed)
                    {
                        // Petals ignore clicks while the action button reports pressed.
                        HandleIfPetalIsClicked(x, y);
                        Invalidate();
                    }
                }
                else if (menu.ActionButton != null && IsActionButtonClicked(initialX, initialY))
                {
                    // The finger started inside the button but moved past the click threshold, so
                    // IsPressed is flipped again to undo the Down toggle.
                    menu.ActionButton.IsPressed = !menu.ActionButton.IsPressed;
                    Invalidate();
                }
            }
            return true;
        }

        /// <summary>
        /// A click means at most 5 pixels of movement on each axis, checked separately: a move of
        /// (3, 5) is a click, (3, 6) is not.
        /// </summary>
        private bool IsClick(float oldX, float oldY, float newX, float newY)
        {
            var xDistance = Math.Abs(oldX - newX);
            var yDistance = Math.Abs(oldY - newY);
            var threshold = 5;
            return !(xDistance > threshold || yDistance > threshold);
        }

        /// <summary>
        /// The petals are rebuilt at once. If the view has no size yet, positions come out around
        /// (0, 0) until OnSizeChanged recomputes them.
        /// </summary>
        public void SetMenu(Menu menu)
        {
            this.menu = menu;
            UpdateMenuItems();
        }

        /// <summary>
        /// Places each label at the petal's middle angle, on a circle past the icons: button
        /// radius, 10, the icon diameter, 10 more and half the label size. With w = 400 that radius
        /// is 60 + 10 + 60 + 10 + 15 = 155. The sine is subtracted because screen Y grows downward
        /// while petal angles count counter-clockwise.
        /// </summary>
        private void CalculateMenuItemsLabelCoordinates(int centerX, int centerY)
        {
            var r = buttonRadius + 10 + iconSize * 2 + 10 + labelSize / 2;
            foreach (var mi in petals)
            {
                var angle = (mi.AngleStart - itemAngle / 2).DegreeToRadian();
                var x = centerX + (int)(r * Math.Cos(angle));
                var y = centerY - (int)(r * Math.Sin(angle));
                mi.LabelCenterX = x;
                mi.LabelCenterY = y + itemYAdjustment;
            }
        }

        /// <summary>
        /// Centres each petal's icons at its middle angle, on a circle of radius buttonRadius + 10
        /// + iconSize. All four icon variants share one square, so switching between them needs no
        /// new bounds. For w = 400 and a middle angle of 45, r = 100 and the icon centre is offset
        /// (70, -70) from the button.
        /// </summary>
        private void CalculateMenuItemsIconCoordinates(int x, int y)
        {
            var r = buttonRadius + 10 + iconSize;
            foreach (var mi in petals)
            {
                var angle = (mi.AngleStart - itemAngle / 2).DegreeToRadian();
                var x1 = x + (int)(r * Math.Cos(angle));
                var y1 = y - (int)(r * Math.Sin(angle));
                mi.Item.Icon?.SetBounds(x1 - iconSize, y1 - iconSize, x1 + iconSize,
                    y1 + iconSize);
                mi.Item.SecondaryIcon?.SetBounds(x1 - iconSize, y1 - iconSize, x1 + iconSize,
                    y1 + iconSize);
                mi.Item.DisabledIcon?.SetBounds(x1 - iconSize, y1 - iconSize, x1 + iconSize,
                    y1 + iconSize);
                mi.Item.DisabledSecondaryIcon?.SetBounds(x1 - iconSize, y1 - iconSize, x1 + iconSize,
                    y1 + iconSize);
            }

            menu.ActionButton?.Icon?.SetBounds(buttonX - iconSize, buttonY - iconSize, buttonX + iconSize, buttonY + iconSize);
            menu.ActionButton?.PressedStateIcon?.SetBounds(buttonX - iconSize, buttonY - iconSize, buttonX + iconSize, buttonY + iconSize);
        }

        /// <summary>
        /// Puts each divider end point at the petal's start angle, at the larger view dimension
        /// from the centre. That distance lies past every edge of the view, so the line is clipped
        /// at the border.
        /// </summary>
        private void CalculatePetalsPoints(int radius, int x, int y)
        {
            foreach (var mi in petals)
            {
                mi.DeviderX = (float)(x + radius * Math.Cos(mi.AngleStart.DegreeToRadian()));
                mi.DeviderY = (float)(y - radius * Math.Sin(mi.AngleStart.DegreeToRadian()));
            }
        }

        /// <summary>
        /// Turns the touch into an angle on the petals' scale, from just above -270 up to 90. Atan
        /// covers -90 to 90 for the right half, and left-half angles are shifted down by 180. A
        /// touch straight above or below gives an infinite tangent, so ±90. Example: a touch level
        /// with the centre on the left gives 0, shifted to -180, which with four items matches the
        /// petal from -180 to -270. Start angles are inclusive and end angles exclusive. Returns
        /// null when no petal matches.
        /// </summary>
        private MenuItemPetal GetClickedPetal(int x, int y)
        {
            var tangent = (double)(buttonY - y) / (x - buttonX);
            var angle = Math.Atan(tangent).RadianToDegree();
            if (x < buttonX)
            {
                angle = -1 * (180 - angle);
            }
            foreach (var mi in petals)
            {
                if (angle <= mi.AngleStart && angle > mi.AngleEnd)
                {
                    return mi;
                }
            }
            return null;
        }
        /// <summary>
        /// Clears the previous petal's flag first, so at most one petal stays marked clicked. A
        /// click outside all petals only clears it.
        /// </summary>
        private void HandleIfPetalIsClicked(float x, float y)
        {
            if (clickedPetal != null)
            {
                clickedPetal.IsClicked = false;
            }

            clickedPetal = GetClickedPetal((int)x, (int)y);
            if (clickedPetal != null)
            {
                clickedPetal.Item.Click();
                clickedPetal.IsClicked = true;
            }
        }

        /// <summary>
        /// The inequality is strict, so a point exactly on the rim counts as outside.
        /// </summary>
        private bool IsActionButtonClicked(float x, float y)
        {
            return Math.Pow(x - buttonX, 2.0) + Math.Pow(y - buttonY, 2.0) < Math.Pow(buttonRadius, 2.0);
        }

        /// <summary>
        /// Layers from back to front: background, wedges and dividers, icons, labels, then the
        /// button over everything.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            canvas.DrawPaint(CurrentBackgroundPaint);
            DrawFlowerPetals(canvas);
            DrawIcons(canvas);
            DrawLabels(canvas);
            DrawActionButton(canvas);
        }

        /// <summary>
        /// The circle is drawn only when an ActionButton exists. The icon calls use
        /// null-conditional access, so without one nothing is drawn.
        /// </summary>
        private void DrawActionButton(Canvas canvas)
        {
            if (menu.ActionButton != null)
            {
                canvas.DrawCircle(buttonX, buttonY, buttonRadius, CurrentButtonPaint);
            }
            if (menu.IsActionButtonPressed)
            {
                menu.ActionButton?.PressedStateIcon?.Draw(canvas);
            }
            else
            {
                menu.ActionButton?.Icon?.Draw(canvas);
            }
        }

        /// <summary>
        /// In rotated mode each label runs along an arc inset 35 from the view's oval (55 for
        /// secondary labels). Labels centred above the button follow the arc clockwise from the
        /// start angle. Those below follow it counter-clockwise from the end angle so the text
        /// reads upright, and they are shifted by half the text size minus the range and chin
        /// adjustments. Otherwise labels are drawn level at their precomputed centres.
        /// </summary>
        private void DrawLabels(Canvas canvas)
        {
            foreach (var mi in petals)
            {
                // For example, with three items the second petal's middle angle is -90, so its
                // label is lifted by half the bottom inset.
                petalChinAdjustment = (mi.MiddleAngle < -75) && (mi.MiddleAngle > -115) ? chinOffset / 2 : 0;
                verticalLableAdjustment = 0;
                if (menu.UseRotationForItemLabels)
                {
                    path = new Path();
                    if (mi.LabelCenterY - buttonY < 0)
                    {
                        path.AddArc(35, 35, width - 35, height - 35, -1 * (float)mi.AngleStart, itemAngle);
                    }
                    else
                    {
                        path.AddArc(35, 35, width - 35, height - 35, -1 * (float)mi.AngleEnd, -1 * itemAngle);
                        verticalLableAdjustment = CurrentLabelPaint.TextSize / 2 - mi.YAdjustmentForRangeValueItems - petalChinAdjustment;
                    }

                    canvas.DrawTextOnPath(mi.Label, path, 0, verticalLableAdjustment, CurrentLabelPaint);

                    if (mi.Item.SecondaryLabel != null)
                    {
                        secodaryPath = new Path();
                        if (mi.LabelCenterY - buttonY < 0)
                        {
                            secodaryPath.AddArc(55, 55, width - 55, height - 55, -1 * (float)mi.AngleStart, itemAngle);
                        }
                        else
                        {
                            secodaryPath.AddArc(55, 55, width - 55, height - 55, -1 * (float)mi.AngleEnd, -1 * itemAngle);
                            verticalLableAdjustment = secodaryLabelPaint.TextSize / 2 - mi.YAdjustmentForRangeValueItems - petalChinAdjustment;
                        }

                        canvas.DrawTextOnPath(mi.Item.SecondaryLabel, secodaryPath, 0, verticalLableAdjustment, secodaryLabelPaint);
                    }
                }
                else
                {
                    // Secondary labels are drawn only in rotated mode.
                    canvas.DrawText(mi.Label, mi.LabelCenterX, mi.LabelCenterY - petalChinAdjustment, CurrentLabelPaint);
                }
            }
        }

        /// <summary>
        /// While the action button is pressed, petals that have a disabled icon show it, or its
        /// toggled variant through CurrentDisabledIcon. Other petals keep their current icon.
        /// </summary>
        private void DrawIcons(Canvas canvas)
        {
            foreach (var mi in petals)
            {
                if (menu.IsActionButtonPressed && mi.Item.DisabledIcon != null)
                {
                    mi.Item.CurrentDisabledIcon?.Draw(canvas);
                }
                else
                {
                    mi.Item.CurrentIcon?.Draw(canvas);
                }
            }
        }

        /// <summary>
        /// Each petal draws its divider, then its range arc, then at most one highlight wedge, with
        /// disabled taking precedence over selected and selected over clicked. Canvas angles run
        /// clockwise, so the counter-clockwise start angle is negated. A start of 90 becomes -90,
        /// the top of the oval, and the positive itemAngle sweep covers the petal clockwise.
        /// </summary>
        private void DrawFlowerPetals(Canvas canvas)
        {
            foreach (var mi in petals)
            {
                canvas.DrawLine(buttonX, buttonY, mi.DeviderX, mi.DeviderY, CurrentPetalPaint);
                if (mi.Item.RangeValue != null)
                {
                    DrawRangeValueIndicator(canvas, -1 * mi.AngleStart, mi.RangeAngle);
                }
                if (mi.Item.IsDisabled)
                {
                    // With useCenter set to true, DrawArc fills a pie wedge from the centre across
                    // the whole petal.
                    canvas.DrawArc(0, 0, width, height, -1 * (float)mi.AngleStart, itemAngle, true,
                        disabledItemPetalPaint);
                }
                else if (mi.Item.IsSelected && menu.HightLightSelectedItem)
                {
                    canvas.DrawArc(0, 0, width, height, -1 * (float)mi.AngleStart, itemAngle, true,
                        selectedItemPetalPaint);
                }
                else if (mi.IsClicked && menu.HightLightClickedItem && mi.Item.HighLightWhenClicked)
                {
                    canvas.DrawArc(0, 0, width, height, -1 * (float)mi.AngleStart, itemAngle, true,
                        clickedItemPetalPaint);
                }
            }
        }

        /// <summary>
        /// Draws the full-sweep track, then the value part from the same start. With itemAngle 90
        /// and a value of 25 out of 100, the value arc sweeps 22.5 degrees.
        /// </summary>
        private void DrawRangeValueIndicator(Canvas canvas, double startAngle, float rangeAngle)
        {
            canvas.DrawArc(0, 0, width, height, (float)startAngle, itemAngle, false, CurrentRangeBackgroundPaint);
            canvas.DrawArc(0, 0, width, height, (float)startAngle, rangeAngle, false, CurrentRangePaint);
        }

        /// <summary>
        /// InitPetals has to run first, because it sets itemAngle and the petal list that the three
        /// position passes read.
        /// </summary>
        private void UpdateMenuItems()
        {
            InitPetals();
            CalculateMenuItemsIconCoordinates(buttonX, buttonY);
            CalculatePetalsPoints(Math.Max(width, height), buttonX, buttonY);
            CalculateMenuItemsLabelCoordinates(buttonX, buttonY);
        }

        /// <summary>
        /// Petals run clockwise from 90 degrees (straight up), each spanning itemAngle. With four
        /// items they span 90 to 0, 0 to -90, -90 to -180 and -180 to -270. An empty menu leaves
        /// the list empty.
        /// </summary>
        private void InitPetals()
        {
            petals.Clear();
            itemAngle = 360f / menu.Items.Count;
            var firstAngleStart = 90;
            var menuItemCounter = 0;
            foreach (var mi in menu.Items)
            {
                var petal = new MenuItemPetal(mi) { AngleStart = firstAngleStart - menuItemCounter * itemAngle, AngleEnd = firstAngleStart - (menuItemCounter + 1) * itemAngle };
                // Truncated to whole degrees: with three items the second petal gives -30 - 60 =
                // -90.
                petal.MiddleAngle = (int)(petal.AngleStart - itemAngle / 2);

                if (mi.RangeValue != null)
                {
                    // The fraction Value / MaxVal of the petal sweep. The float cast keeps integer
                    // division from truncating it to 0.
                    petal.RangeAngle = itemAngle * ((float)petal.Item.RangeValue.Value / petal.Item.RangeValue.MaxVal);
                }
                petals.Add(petal);
                menuItemCounter++;
            }
        }
    }

    /// <summary>
    /// Per-item drawing state: the angles, divider end point and label position computed by the
    /// control, plus the clicked flag.
    /// </summary>
    internal class MenuItemPetal
    {
        public MenuItem Item { get; }
        public double AngleStart { get; set; }
        public double AngleEnd { get; set; }
        public double MiddleAngle { get; set; }
        /// <summary>
        /// Range items with an empty label show their numeric value instead.
        /// </summary>
        public string Label => Item.RangeValue != null && string.IsNullOrEmpty(Item.Label) ? Item.RangeValue.Value.ToString() : Item.Label;
        public int YAdjustmentForRangeValueItems
        {
            get
            {
                if (Item.RangeValue != null)
                {
                    // DrawLabels subtracts this from the offset of labels below the button.
                    return 15;
                }

                return 0;
            }
        }

        /// <summary>
        /// End of the divider line at AngleStart, set by CalculatePetalsPoints.
        /// </summary>
        public float DeviderX { get; set; }
        public float DeviderY { get; set; }
        public int LabelCenterX { get; set; }
        public int LabelCenterY { get; set; }
        public float RangeAngle { get; set; }
        public bool IsClicked { get; set; }

        public MenuItemPetal(MenuItem menuItem)
        {
            Item = menuItem;
        }
    }
}
