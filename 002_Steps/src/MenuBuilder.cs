/*
 * Fluent builder for a Menu: the MenuItem and ActionButton properties hand out child builders
 * whose And returns here, and Build assembles the result.
 */
using System.Collections.Generic;

namespace Steps.Controls
{
    public class MenuBuilder
	{
		private readonly IList<MenuItemBuilder> itemBuilders = new List<MenuItemBuilder>();
		private ActionButtonBuilder actionButonBuilder;
		private bool highlightClickedItems;
		private bool highlightSelectedItems;

		public ActionButtonBuilder ActionButton
		{
			get
			{
				// Each access replaces the stored builder, so only the button from the last access
				// reaches Build.
				actionButonBuilder = new ActionButtonBuilder(this);
				return actionButonBuilder;
			}
		}

		public MenuItemBuilder MenuItem
		{
			get
			{
				// Every access adds a new item builder, and the items keep the order of access.
				var itemBuilder = new MenuItemBuilder(this);
				itemBuilders.Add(itemBuilder);
				return itemBuilder;
			}
		}

		public MenuBuilder HighlightClickedItem
		{
			get
			{
				highlightClickedItems = true;
				return this;
			}
		}

		public MenuBuilder DoNotHighlightClickedItem
		{
			get
			{
				highlightClickedItems = false;
				return this;
			}
		}

		public MenuBuilder HighlightSelectedItem
		{
			get
			{
				highlightSelectedItems = true;
				return this;
			}
		}

		/// <summary>
		/// The action button stays null if ActionButton was never accessed, and both highlight
		/// flags are false unless set.
		/// </summary>
		public Menu Build()
		{
			var menuItems = new List<MenuItem>();
			foreach (var itemBuilder in itemBuilders)
			{
				menuItems.Add(itemBuilder.Build());
			}
			var menu = new Menu(menuItems);
			menu.ActionButton = actionButonBuilder?.Build();
			menu.HightLightClickedItem = highlightClickedItems;
			menu.HightLightSelectedItem = highlightSelectedItems;
			return menu;
		}
	}
}
