/*
 * Draws menu items as icons spaced along a circular arc and turns taps on the arc into item
 * clicks. SetMenu and SetTheme store their inputs and recompute the arc angles. Once a menu is
 * set, OnSizeChanged takes the view width as the canvas, sets MenuRadius to half of it if it is
 * still zero, and lays out one icon rectangle per item. OnDraw paints the arc and the icons from
 * those cached rectangles, and OnTouchEvent maps a touch back to an item by its distance and angle
 * from the centre. Half the width serves as both the x and the y of the centre.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Util;
using Android.Runtime;


namespace Steps.Controls
{
	public class ArcMenuControl : View
	{
		private Menu menu;
		private MenuTheme theme;
		private int canvasWidth = 400;
		private int canvasHeight = 400;
		public int MenuMiddlePointAngle { get; set; } = 90;
		private float menuArcStartAngle;
		private float menuArcSweepAngle;
		/// <summary>
		/// Degrees taken up by one item; the arc's sweep is this times the item count.
		/// </summary>
		private double singleItemAngle;
		private List<DrawableMenuItem> drawableItems = new List<DrawableMenuItem>();
		/// <summary>
		/// Distance from the centre to each icon's centre.
		/// </summary>
		private double iconCenterRadius;
		private float halfMenuWidth;
		private float halfCanvasWidth;
		/// <summary>
		/// Bounding rectangle of the arc path passed to DrawArc, inset by half the stroke width.
		/// </summary>
		private float menuTop = 0;
		private float menuLeft = 0;
		private float menuBottom = 0;
		private float menuRight = 0;

		/// <summary>
		/// Constructor the Xamarin runtime uses when it wraps an existing Java view instance.
		/// </summary>
		protected ArcMenuControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Initialize();
		}

		public ArcMenuControl(Context context) : base(context)
		{
			Initialize();
		}

		public ArcMenuControl(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public ArcMenuControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			Initialize();
		}

		public ArcMenuControl(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			Initialize();
		}

		public void SetMenu(Menu menu)
		{
			this.menu = menu;
			CalculateValues();
			// When the view already has a size, replays OnSizeChanged with that size so the new
			// items get positions; otherwise the first real size change lays them out.
			if (Width > 0)
			{
				OnSizeChanged(Width, Height, Width, Height);
			}
			Invalidate();
		}

		/// <summary>
		/// Outer radius of the arc band; zero lets OnSizeChanged set it to half the width, and any
		/// nonzero value is kept across later size changes.
		/// </summary>
		public int MenuRadius { get; set; }

		public void SetTheme(MenuTheme theme)
		{
			this.theme = theme;
			CalculateValues();
			Invalidate();
		}

		private void Initialize()
		{
			// Software rendering lets the shadow layer that MenuTheme.DropShadow puts on the arc
			// paint be drawn.
			SetLayerType(LayerType.Software, null);
			theme = new MenuTheme();
		}

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			if (menu is null)
			{
				return;
			}

			theme.CanvasSizeChanged(w, h);
			canvasWidth = w;
			canvasHeight = h;
			// Integer division, so an odd width rounds down, e.g. 401 gives 200.
			halfCanvasWidth = canvasWidth / 2;
			if (this.MenuRadius is 0)
			{
				MenuRadius = canvasWidth / 2;
			}
			CalculateValues();
			CalculateMenuItemsCoordinates();
		}

		private void CalculateValues()
		{
			if (menu is null || menu.Items.Count is 0 || theme is null)
			{
				return;
			}

			// Icon centres sit the top margin plus half an icon in from the outer radius, e.g.
			// radius 200 with the default theme (margin 5, icon 42) gives 174.
			iconCenterRadius = MenuRadius - (theme.MenuItemTopMargin + theme.IconSize / 2);
			// Each item takes twice the angle whose tangent is (2 × MenuItemMargin + IconSize / 2)
			// over iconCenterRadius; with the numbers above that tangent is 41/174.
			singleItemAngle = 2 * Extensions.RadianToDegree(Math.Atan((2 * theme.MenuItemMargin + theme.IconSize / 2) / iconCenterRadius));
			menuArcSweepAngle = (float)singleItemAngle * menu.Items.Count;
			// Centres the arc on MenuMiddlePointAngle, in canvas degrees clockwise from the
			// positive x axis, so the default 90 puts the middle straight below the centre; three
			// items of angle a start at 90 − 1.5a.
			menuArcStartAngle = MenuMiddlePointAngle - (menuArcSweepAngle / 2f);
			halfMenuWidth = theme.MenuBackground.StrokeWidth / 2f;
			// The stroke is centred on the path, so insetting by half its width keeps the band's
			// outer edge at MenuRadius: width 400, radius 200 and the default 52-pixel stroke give
			// 26 to 374, a path radius of 174 that matches iconCenterRadius.
			menuTop = menuLeft = halfCanvasWidth - MenuRadius + halfMenuWidth;
			menuBottom = menuRight = canvasWidth - (halfCanvasWidth - MenuRadius) - halfMenuWidth;
		}

		private void CalculateMenuItemsCoordinates()
		{
			var itemIndex = 0;
			drawableItems.Clear();
			var halfIconWidth = theme.IconSize / 2;
			foreach (var item in menu.Items)
			{
				// Item i is centred in its slice at start + (i + 0.5) × singleItemAngle, so items
				// run clockwise from menuArcStartAngle.
				double centerAngle = menuArcStartAngle + (2 * itemIndex + 1) * singleItemAngle / 2;
				// Canvas y points down, so cos and sin here follow the same clockwise angles that
				// DrawArc uses.
				var x = (int)halfCanvasWidth + (int)(iconCenterRadius * Math.Cos(Extensions.DegreeToRadian(centerAngle)));
				var y = (int)halfCanvasWidth + (int)(iconCenterRadius * Math.Sin(Extensions.DegreeToRadian(centerAngle)));
				// All four icon variants share one rectangle, so whichever icon OnDraw picks lands
				// in the same place.
				item.Icon?.SetBounds(x - halfIconWidth, y - halfIconWidth, x + halfIconWidth, y + halfIconWidth);
				item.DisabledIcon?.SetBounds(x - halfIconWidth, y - halfIconWidth, x + halfIconWidth, y + halfIconWidth);
				item.SecondaryIcon?.SetBounds(x - halfIconWidth, y - halfIconWidth, x + halfIconWidth, y + halfIconWidth);
				item.DisabledSecondaryIcon?.SetBounds(x - halfIconWidth, y - halfIconWidth, x + halfIconWidth, y + halfIconWidth);
				var drawableItem = new DrawableMenuItem
				{
					MenuItem = item,
					Bounds = new Rect(x - halfIconWidth, y - halfIconWidth, x + halfIconWidth, y + halfIconWidth),
					CenterPoint = new Point(x, y),
				};

				drawableItems.Add(drawableItem);
				itemIndex++;
			}
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			var menuItem = GetMenuItemClicked(e.GetX(), e.GetY());
			// Returning true for any event over an item keeps the rest of the gesture coming to
			// this view; only the Up event toggles selection, clicks the item and redraws.
			if (menuItem != null)
			{
				if (e.Action is MotionEventActions.Up)
				{
					menuItem.IsSelected = !menuItem.IsSelected;
					menuItem.Click();
					Invalidate();
				}
				return true;
			}
			return false;
		}

		private MenuItem GetMenuItemClicked(float x, float y)
		{
			// Moves the origin to the centre and flips y to point up.
			var xWithCenterPointAsOrigin = x - halfCanvasWidth;
			var yWithCenterPointAsOrigin = halfCanvasWidth - y;
			var distanceFromCenter = Math.Sqrt(xWithCenterPointAsOrigin * xWithCenterPointAsOrigin + yWithCenterPointAsOrigin * yWithCenterPointAsOrigin);
			// Only touches inside the band count: less than MenuRadius from the centre and more
			// than MenuRadius minus one stroke width.
			if (distanceFromCenter < MenuRadius && distanceFromCenter > MenuRadius - theme.MenuBackground.StrokeWidth)
			{
				// The arctangent of x over y is the angle from the vertical axis;
				// CalculateNormalizedAngle converts it to the convention used by
				// menuArcStartAngle.
				var angle = Math.Atan(xWithCenterPointAsOrigin / yWithCenterPointAsOrigin);
				var angleDegree = Extensions.RadianToDegree(angle);
				var normalizedAngle = CalculateNormalizedAngle(angleDegree, xWithCenterPointAsOrigin, yWithCenterPointAsOrigin);

				if (normalizedAngle > menuArcStartAngle && normalizedAngle < (menuArcStartAngle + menuArcSweepAngle))
				{
					normalizedAngle -= menuArcStartAngle;
					// Truncation picks the slice; e.g. with three items and the default middle
					// angle, a touch straight below the centre lies 1.5 slices past the start and
					// selects index 1.
					var index = (int)(normalizedAngle / singleItemAngle);
					return menu.Items[index];
				}
			}
			return null;
		}

		/// <summary>
		/// Turns the quadrant-dependent atan result into degrees clockwise from the positive x axis
		/// as drawn: right is about 0, below 90, left 180, and up and to the left at 45° gives 270
		/// − 45 = 225; the upper-right quadrant comes out between −90 and 0.
		/// </summary>
		private double CalculateNormalizedAngle(double angle, float x, float y)
		{
			if (x > 0 && y > 0)
			{
				return angle - 90;
			}
			else if (x < 0 && y > 0)
			{
				return 270 + angle;
			}
			else if (x < 0)
			{
				return 90 + angle;
			}
			else
			{
				return 90 + angle;
			}
		}

		protected override void OnDraw(Canvas canvas)
		{
			if (menu is null)
			{
				return;
			}

			DrawMenuArc(canvas);
			foreach (var drawableItem in drawableItems)
			{
				// An item's own Draw callback replaces icon drawing; without one, the secondary
				// icon shows while the item is selected and has one.
				if (drawableItem.MenuItem.Draw is null)
				{
					if (drawableItem.MenuItem.IsSelected && drawableItem.MenuItem.SecondaryIcon != null)
					{
						drawableItem.MenuItem.SecondaryIcon?.Draw(canvas);
					}
					else
					{
						drawableItem.MenuItem.Icon?.Draw(canvas);
					}
				}
				else
				{
					drawableItem.MenuItem.Draw(canvas, drawableItem.Bounds, drawableItem.CenterPoint, drawableItem.MenuItem);
				}
			}
		}

		private void DrawMenuArc(Canvas canvas)
		{
			// useCenter is false, so only the band along the arc is painted, not a wedge to the
			// centre.
			canvas.DrawArc(menuLeft, menuTop, menuRight, menuBottom, menuArcStartAngle, menuArcSweepAngle, false, theme.MenuBackground);
		}
	}
}
