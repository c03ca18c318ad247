/*
 * Fluent builder for a MenuItem that belongs to a MenuBuilder. Each With, Which or On method sets
 * one aspect and returns the builder, and And hands control back to the parent. Build returns the
 * single instance created in the constructor, so calls made after Build still change that returned
 * item.
 */
using System;
using Android.Graphics.Drawables;

namespace Steps.Controls
{
    public class MenuItemBuilder
    {
        private readonly MenuItem menuItem;
        private readonly MenuBuilder menuBuilder;

        public MenuItemBuilder(MenuBuilder menuBuilder)
        {
            menuItem = new MenuItem();
            this.menuBuilder = menuBuilder;
        }

        public MenuItemBuilder WhichIsSelected(bool isSelected)
        {
            menuItem.IsSelected = isSelected;
            return this;
        }

        public MenuItemBuilder WithDisplayedPrimaryIcon(bool isPrimaryIconDisplayed)
        {
            menuItem.SetPrimaryIconAsDisplayed(isPrimaryIconDisplayed);
            return this;
        }

        public MenuBuilder And => menuBuilder;

        /// <summary>
        /// DisabledIcon is overwritten even when the argument is omitted, which clears one set
        /// earlier. Secondary icons are left as they are.
        /// </summary>
        public MenuItemBuilder WithIcons(Drawable enabledIcon, Drawable disabledIcon = null)
        {
            menuItem.Icon = enabledIcon;
            menuItem.DisabledIcon = disabledIcon;
            return this;
        }

        public MenuItemBuilder WithToggableIcons(Drawable enabledIcon, Drawable toggableIcon, Drawable disabledIcon = null, Drawable toggableDisabledIcon = null)
        {
            menuItem.Icon = enabledIcon;
            menuItem.SecondaryIcon = toggableIcon;
            menuItem.DisabledIcon = disabledIcon;
            menuItem.DisabledSecondaryIcon = toggableDisabledIcon;
            return this;
        }

        /// <summary>
        /// A property with a side effect: just reading it turns off click highlighting for the
        /// item.
        /// </summary>
        public MenuItemBuilder DoNotHightlightWhenClicked
        {
            get
            {
                menuItem.HighLightWhenClicked = false;
                return this;
            }
        }


        /// <summary>
        /// Returns the same object on every call, not a copy.
        /// </summary>
        public MenuItem Build()
        {
            return menuItem;
        }

        public MenuItemBuilder WithLabel(string label)
        {
            menuItem.Label = label;
            return this;
        }

        public MenuItemBuilder OnClick(EventHandler onClickAction)
        {
            menuItem.OnClicked = onClickAction;
            return this;
        }

        /// <summary>
        /// Sets Label to the value text, so WithLabel has to come after this call to keep a custom
        /// label. MaxVal defaults to 100, so OfRangeType(40) fills 40% of its petal's sweep.
        /// </summary>
        public MenuItemBuilder OfRangeType(int rangeValue, int maxVal = 100)
        {
            menuItem.Label = rangeValue.ToString();
            menuItem.RangeValue = new Range(rangeValue, maxVal);
            return this;
        }

        public MenuItemBuilder WithData(object i)
        {
            menuItem.Data = i;
            return this;
        }

        public MenuItemBuilder WhichIsDisabled(bool isDisabled)
        {
            menuItem.IsDisabled = isDisabled;
            return this;
        }

        public MenuItemBuilder OnDisabledClick(EventHandler onDisabledItemClick)
        {
            menuItem.OnDisabledClick = onDisabledItemClick;
            return this;
        }

        public MenuItemBuilder DrawUsing(MenuItem.DrawDelegate drawDelegate)
        {
            menuItem.Draw = drawDelegate;
            return this;
        }

        public MenuItemBuilder WithSecodaryLabel(string secodaryLabel)
        {
            menuItem.SecondaryLabel = secodaryLabel;
            return this;
        }
    }
}
