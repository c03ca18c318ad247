using System;
using Android.Graphics;

namespace Steps.Controls
{
	public class CircleValueSelectorTheme
	{
        public Color RulerColor { get; set; } = Color.ParseColor("#64B5F6");
        private Color selectedValueColor = Color.White;
		public Color ValueColor { get; set; } = Color.ParseColor("#E3F2FD");

		public int RulerTextSize { get; set; } = 20;
		public int RulerSelectedValueTextSize { get; set; } = 38;
		public int RulerMarginTop { get; set; } = 8;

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

		public int RulerWidth
		{
			get
			{
				return 2 * RulerMarginTop + Math.Max(RulerTextSize, RulerSelectedValueTextSize);
			}
		}
	}
}
