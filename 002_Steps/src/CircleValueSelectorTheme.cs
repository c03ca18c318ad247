/*
 * Holds the colours and text sizes of a CircleValueSelectorControl and keeps three paints in step
 * with them: one for the ring, one for ordinary values and one for the selected value. Each colour
 * or size setter also writes the matching paint. The constructor builds the paints from the field
 * defaults, which are already set when it runs.
 */
using System;
using Android.Graphics;

namespace Steps.Controls
{
	public class CircleValueSelectorTheme
	{
        private Color rulerColor = Color.ParseColor("#64B5F6");
        public Color RulerColor
		{
			get { return rulerColor; }
			set { rulerColor = value; RulerPaint.Color = value; }
		}
        private Color selectedValueColor = Color.White;
		private Color valueColor = Color.ParseColor("#E3F2FD");
		public Color ValueColor
		{
			get { return valueColor; }
			set { valueColor = value; ValuePaint.Color = value; }
		}

		private int rulerTextSize = 20;
		public int RulerTextSize
		{
			get { return rulerTextSize; }
			// RulerWidth depends on both text sizes and the margin, so these setters also refresh
			// the ring's stroke width.
			set { rulerTextSize = value; ValuePaint.TextSize = value; RulerPaint.StrokeWidth = RulerWidth; }
		}
		private int rulerSelectedValueTextSize = 38;
		public int RulerSelectedValueTextSize
		{
			get { return rulerSelectedValueTextSize; }
			set { rulerSelectedValueTextSize = value; SelectedValuePaint.TextSize = value; RulerPaint.StrokeWidth = RulerWidth; }
		}
		private int rulerMarginTop = 8;
		public int RulerMarginTop
		{
			get { return rulerMarginTop; }
			set { rulerMarginTop = value; RulerPaint.StrokeWidth = RulerWidth; }
		}

		/// <summary>
		/// Read directly by the control when it draws.
		/// </summary>
		internal Paint RulerPaint;
		internal Paint SelectedValuePaint;
		internal Paint ValuePaint;


		public CircleValueSelectorTheme()
		{
			SelectedValuePaint = new Paint();
			SelectedValuePaint.AntiAlias = true;
			SelectedValuePaint.Color = SelecteValueColor;
			SelectedValuePaint.TextAlign = Paint.Align.Center;
			SelectedValuePaint.TextSize = RulerSelectedValueTextSize;
			SelectedValuePaint.SetTypeface(Typeface.Create(Typeface.Default, TypefaceStyle.Bold));

			ValuePaint = new Paint();
			ValuePaint.Color = ValueColor;
			ValuePaint.AntiAlias = true;
			ValuePaint.TextAlign = Paint.Align.Center;
			ValuePaint.TextSize = RulerTextSize;

			RulerPaint = new Paint();
			RulerPaint.AntiAlias = true;
			RulerPaint.Color = RulerColor;
			RulerPaint.SetStyle(Paint.Style.Stroke);
			RulerPaint.StrokeWidth = RulerWidth;
		}


		public Color SelecteValueColor
		{
			get
			{
				return selectedValueColor;
			}
			set
			{
				selectedValueColor = value;
				SelectedValuePaint.Color = selectedValueColor;
			}
		}

		/// <summary>
		/// Ring thickness is the larger text size plus a margin on each side: 2 × 8 + 38 = 54 by
		/// default.
		/// </summary>
		public int RulerWidth
		{
			get
			{
				return 2 * RulerMarginTop + Math.Max(RulerTextSize, RulerSelectedValueTextSize);
			}
		}
	}
}
