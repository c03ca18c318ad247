/*
 * Draws the numbers from MinValue to MaxValue as a ring of text and lets the user spin the ring by
 * dragging; the value at SelectedItemAngle is the selected one. PreCalculation turns SelectedValue
 * into a rotation and derives the radii and text offsets from the view width; it runs at
 * construction, on each size change and from Update. Drags within the ring change
 * userRotationAngle, UpdateSelectedItemAndFirstItemAngle turns that back into a value and raises
 * SelectedItemChanged, and OnDraw places each value from firstItemAngle.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Util;
using Android.Runtime;

namespace Steps.Controls {
	public class CircleValueSelectorControl : View
	{
		/// <summary>
		/// Degrees counter-clockwise from the positive x axis, y up, where the selected value is
		/// drawn; 90 is the top.
		/// </summary>
		public int SelectedItemAngle { get; set; } = 90;
		/// <summary>
		/// Step between drawn values, counted from MinValue.
		/// </summary>
		public int RulerValuesScale { get; set; } = 1;
		public int MaxValue { get; set; } = 100;
		public CircleValueSelectorTheme theme { get; set; } = new CircleValueSelectorTheme();
		public EventHandler<int> SelectedItemChanged;

		private int firstItemAngle;
		private double itemAngle;
		private double itemAngleInRadians;
		private bool isItemInSelectionSector;
		private Paint itemPaint;
		private int itemTextYAdjustment;
		private int rulerSelectedTextYAdjustment;
		private int rulerTextYAdjustment;
		private float itemX;
		private float itemY;
		private int valueRadius;
		private int rulerRadius;
		private int canvasWidth;
		private int canvasHeight;
		private float centerPointX;
		private float centerPointY;
		private float initialMotionX;
		private float initialMotionY;
		private int newValue;
		private bool isDrawing;
		private int userRotationAngle;
		private int angle;
		private int movementDelta;

		protected CircleValueSelectorControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Initialize();
		}

		public CircleValueSelectorControl(Context context) : base(context)
		{
			Initialize();
		}

		public CircleValueSelectorControl(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public CircleValueSelectorControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			Initialize();
		}

		public CircleValueSelectorControl(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			Initialize();
		}

		public int MinValue { get; set; }
		public int SelectedValue { get; set; }
		public bool RestrictRotationToMinAndMax { get; set; }

		/// <summary>
		/// Each value gets an equal slice of the full circle, e.g. 0 to 11 gives 30°; the +1 leaves
		/// one step of space between MaxValue and MinValue.
		/// </summary>
		private double AngleBetweenItems { get { return 360.0 / (MaxValue - MinValue + 1); } }
		/// <summary>
		/// Rotation that brings MaxValue to the selection angle, e.g. 330 for 0 to 11.
		/// </summary>
		private int MaxAngle { get { return (int)((MaxValue - MinValue) * AngleBetweenItems); } }

		private void Initialize()
		{
			PreCalculation();
		}

		private void PreCalculation()
		{
			// OnDraw places value v at firstItemAngle − (v − MinValue) × step, which equals
			// SelectedItemAngle for the selected value.
			userRotationAngle = (int)((SelectedValue - MinValue) * AngleBetweenItems);
			firstItemAngle = SelectedItemAngle + userRotationAngle;
			Rect textBounds = new Rect();
			// Half a digit's height is added to each baseline so text is centred vertically on its
			// point of the circle.
			theme.ValuePaint.GetTextBounds("0", 0, 1, textBounds);
			rulerTextYAdjustment = textBounds.Height() / 2;
			theme.SelectedValuePaint.GetTextBounds("0", 0, 1, textBounds);
			rulerSelectedTextYAdjustment = textBounds.Height() / 2;
			// The ring's stroke is centred on this radius, so it sits just inside the view's edge
			// once OnSizeChanged has supplied the width.
			valueRadius = canvasWidth / 2 - (theme.RulerWidth / 2);
			rulerRadius = canvasWidth / 2 - (theme.RulerWidth / 2);
		}

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			canvasWidth = w;
			canvasHeight = h;
			centerPointX = w / 2;
			centerPointY = h / 2;
			PreCalculation();
		}

		protected override void OnDraw(Canvas canvas)
		{
			canvas.DrawCircle(centerPointX, centerPointY, rulerRadius, theme.RulerPaint);
			for (int itemValue = MinValue; itemValue <= MaxValue; itemValue += RulerValuesScale)
			{
				// Each higher value is one step further clockwise.
				itemAngle = firstItemAngle - (itemValue - MinValue) * AngleBetweenItems;
				itemAngleInRadians = Extensions.DegreeToRadian(itemAngle);
				isItemInSelectionSector = itemValue == SelectedValue;
				itemPaint = isItemInSelectionSector ? theme.SelectedValuePaint : theme.ValuePaint;
				itemTextYAdjustment = isItemInSelectionSector ? rulerSelectedTextYAdjustment : rulerTextYAdjustment;
				itemX = centerPointX + (float)(valueRadius * Math.Cos(itemAngleInRadians));
				itemY = centerPointY - (float)(valueRadius * Math.Sin(itemAngleInRadians)) + itemTextYAdjustment;

				// D2 pads to two digits, e.g. 5 is drawn as 05.
				canvas.DrawText(itemValue.ToString("D2"), itemX, itemY, itemPaint);
			}
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			var xWithCenterPointAsOrigin = e.GetX() - canvasWidth / 2;
			var yWithCenterPointAsOrigin = canvasHeight / 2 - e.GetY();
			var distanceFromCenter = Math.Sqrt(xWithCenterPointAsOrigin * xWithCenterPointAsOrigin + yWithCenterPointAsOrigin * yWithCenterPointAsOrigin);
			// Only touches beyond the ring's inner edge are handled; returning true for them keeps
			// the move events coming.
			if (distanceFromCenter > (canvasWidth / 2 - theme.RulerWidth))
			{
				if (e.Action == MotionEventActions.Down)
				{
					initialMotionX = e.GetX();
					initialMotionY = e.GetY();
				}
				else if (e.Action == MotionEventActions.Move)
				{
					if (!isDrawing)
					{
						isDrawing = true;
						UpdateUserRotationAngle(e);
						UpdateSelectedItemAndFirstItemAngle();
						// Resetting the start point makes each move count only its distance from
						// the previous event.
						initialMotionX = e.GetX();
						initialMotionY = e.GetY();
						Invalidate();
						isDrawing = false;
					}
				}
				return true;
			}
			return false;
		}

		private void UpdateUserRotationAngle(MotionEvent e)
		{
			MovementDirection movementDir = Extensions.GetMovementDirection(e, initialMotionX, initialMotionY, (int)centerPointX, (int)centerPointY);
			// The pixel distance of the move is used directly as degrees of rotation.
			movementDelta = (int)GetMovementDelta(e);
			if (movementDir == MovementDirection.AntiClockwise)
			{
				angle = userRotationAngle + movementDelta;

				// When restricted, rotation stops at MaxAngle (and at 0 going back) instead of
				// wrapping; otherwise it wraps by 360, e.g. 350 plus a 15-pixel move becomes 5.
				if (RestrictRotationToMinAndMax && angle >= MaxAngle)
				{
					angle = MaxAngle;
				}
				else if (angle >= 360)
				{
					angle -= 360;
				}
			}
			else
			{
				angle = userRotationAngle - movementDelta;

				if (RestrictRotationToMinAndMax && angle < 0)
				{
					angle = 0;
				}
				else if (angle <= (-360))
				{
					angle += 360;
				}
			}
			userRotationAngle = angle;
		}

		private void UpdateSelectedItemAndFirstItemAngle()
		{
			firstItemAngle = SelectedItemAngle + userRotationAngle;
			// Rounds to the nearest value: with 0 to 11 (30° steps) a rotation of 50 floors to 1,
			// and its 20° remainder exceeds half a step, so 2 is chosen.
			int newValueFloored = (int)(userRotationAngle / AngleBetweenItems) + MinValue;
			int newValueCandidate = userRotationAngle - ((newValueFloored - MinValue) * AngleBetweenItems) > (AngleBetweenItems / 2) ? newValueFloored + 1 : newValueFloored;
			// A candidate below MinValue wraps to the top of the range, e.g. −1 with 0 to 11
			// becomes 11.
			newValue = newValueCandidate < MinValue ? MaxValue + 1 + newValueCandidate - MinValue : newValueCandidate;

			// The event fires before SelectedValue is updated, so handlers see the old value in
			// the property and the new one in the argument.
			if (newValue != SelectedValue)
				SelectedItemChanged?.Invoke(this, newValue);

			SelectedValue = newValue;
		}

		private float GetMovementDelta(MotionEvent e)
		{
			var xDelta = Math.Abs(initialMotionX - e.GetX());
			var yDelta = Math.Abs(initialMotionY - e.GetY());
			return Math.Max(yDelta, xDelta);
		}

		/// <summary>
		/// Call after changing properties or the theme to recompute the rotation and radii and
		/// redraw.
		/// </summary>
		public void Update()
		{
			PreCalculation();
			Invalidate();
		}
	}
}
