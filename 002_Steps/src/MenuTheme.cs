/*
 * Holds the arc menu's stroke paint and icon sizing that ArcMenuControl lays out with.
 */
using Android.Graphics;

namespace Steps.Controls
{
	public class MenuTheme
	{
		public Paint MenuBackground { get; set; } = new Paint
		{
			AntiAlias = true
		};
		public int MenuItemMargin { get; set; } = 10;
		private int iconSize = 42;
		public int MenuItemTopMargin { get; set; } = 5;

		public MenuTheme()
		{
			MenuBackground.SetStyle(Paint.Style.Stroke);
			// The band is one icon plus the top margin on each side, 2 × 5 + 42 = 52 by default,
			// so icons centred in it fit; the IconSize setter keeps this in step.
			MenuBackground.StrokeWidth = 2 * MenuItemTopMargin + IconSize;
			MenuBackground.Color = Color.DarkRed;
		}

		public void CanvasSizeChanged (int width, int height)
		{
		}

		public int IconSize { 
			get { return iconSize; }
			set {
				iconSize = value;
				MenuBackground.StrokeWidth = 2 * MenuItemTopMargin + value;
			}
		}

		public void SetMainColor (Color color)
		{
			MenuBackground.Color = color;
		}

		public void DropShadow()
		{
			// Shadow with a blur radius of 10, offset 6 pixels to the right.
			MenuBackground.SetShadowLayer(10, 6, 0, Color.ParseColor("#232323"));
		}
	}
}
