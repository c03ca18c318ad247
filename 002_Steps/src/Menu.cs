/*
 * Holds an arc menu's items, its optional action button and its display flags; ArcMenuControl
 * reads Items for layout and hit testing.
 */
using System.Collections.Generic;

namespace Steps.Controls
{
    public class Menu
    {
		public bool UseRotationForItemLabels { get; set; } = true;
		public IList<MenuItem> Items { get; }

        public ActionButton ActionButton { get; set; }

		public bool HightLightSelectedItem { get; set; }
		public bool HightLightClickedItem { get; set; }

		/// <summary>
		/// False when there is no action button.
		/// </summary>
		public bool IsActionButtonPressed { get { return ActionButton != null && ActionButton.IsPressed; } }

		public Menu(IList<MenuItem> menuItems)
		{
			Items = menuItems;
		}
	}
}
