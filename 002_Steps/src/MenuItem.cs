/*
 * Holds one menu entry: icons, labels, an optional range value, state flags and click handlers.
 * Click passes to the enabled or disabled handler, then flips which of the paired icons
 * CurrentIcon and CurrentDisabledIcon return.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Steps.Controls
{
    public class MenuItem
    {
        /// <summary>
        /// Flipped on every Click, disabled or not. When false, the secondary variants are chosen
        /// wherever they exist.
        /// </summary>
        private bool isPrimaryIconDisplayed = true;

        public bool HighLightWhenClicked { get; set; } = true;
        public EventHandler OnClicked;
        public delegate void DrawDelegate(Canvas canvas, Rect rect, Point center, MenuItem item);
        public EventHandler OnDisabledClick;

        public Drawable Icon { get; set; }
        public string Label { get; set; }
        public Drawable DisabledIcon { get; set; }
        public Range RangeValue { get; set; }
        public object Data { get; set; }
        public bool IsSelected { get; set; }
        public bool IsDisabled { get; set; }
        public Color Color { get; set; }
        public DrawDelegate Draw { get; set; }
        public Drawable SecondaryIcon { get; set; }
        public Drawable DisabledSecondaryIcon { get; set; }
        /// <summary>
        /// Falls back to Icon when no secondary icon is set, so an item without a toggle icon keeps
        /// a single image.
        /// </summary>
        public Drawable CurrentIcon
        {
            get
            {
                if (SecondaryIcon != null && !isPrimaryIconDisplayed)
                {
                    return SecondaryIcon;
                }

                return Icon;
            }
        }
        public Drawable CurrentDisabledIcon
        {
            get
            {
                if (DisabledSecondaryIcon != null && !isPrimaryIconDisplayed)
                {
                    return DisabledSecondaryIcon;
                }

                return DisabledIcon;
            }
        }
        public string SecondaryLabel { get; set; }

        /// <summary>
        /// The icon flip comes after the handler runs, so a handler that reads CurrentIcon still
        /// sees the variant from before the click.
        /// </summary>
        public void Click()
        {
            if (IsDisabled)
            {
                OnDisabledClick?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnClicked?.Invoke(this, EventArgs.Empty);
            }
            isPrimaryIconDisplayed = !isPrimaryIconDisplayed;
        }

        public void SetPrimaryIconAsDisplayed(bool value)
        {
            isPrimaryIconDisplayed = value;
        }
    }
}
