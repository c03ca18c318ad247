/*
 * Pairs a menu item with the icon rectangle and centre that ArcMenuControl computed for it.
 */
using Android.Graphics;

namespace Steps.Controls
{
    public class DrawableMenuItem
    {
		public MenuItem MenuItem { get; set; }
		public Rect Bounds { get; set; }
		public Point CenterPoint { get; set; }
	}
}
