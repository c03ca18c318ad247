/*
 * Data for the menu's action button: its icons, its one- or two-state mode and its pressed flag,
 * plus a Click method that raises OnClicked.
 */
using System;
using Android.Graphics.Drawables;

namespace Steps.Controls
{
    public class ActionButton
    {
        public bool IsOneStateButton { get; set; } = true;
        public Drawable Icon { get; set; }
        public Drawable PressedStateIcon { get; set; }
        public EventHandler OnClicked;
        public bool IsPressed { get; set; }

        public void Click()
        {
            OnClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
