/*
 * Fluent builder that fills in one ActionButton and returns to its MenuBuilder through And;
 * MenuBuilder.Build reads the finished button from it.
 */
using System;
using Android.Graphics.Drawables;

namespace Steps.Controls
{
    public class ActionButtonBuilder
    {
        private readonly MenuBuilder menuBuilder;
        private readonly ActionButton actionButton;

        public ActionButtonBuilder(MenuBuilder menuBuilder)
        {
            // The button is created up front and every setter writes straight into it, so Build
            // returns that same instance on each call.
            actionButton = new ActionButton();
            this.menuBuilder = menuBuilder;
        }

        public MenuBuilder And()
        {
            return menuBuilder;
        }

        /// <summary>
        /// The pressed icon is optional and defaults to null.
        /// </summary>
        public ActionButtonBuilder WithIcons(Drawable normalButtonIcon, Drawable pressedButtonIcon = null)
        {
            actionButton.Icon = normalButtonIcon;
            actionButton.PressedStateIcon = pressedButtonIcon;
            return this;
        }

        public ActionButtonBuilder OnClick(EventHandler onClickAction)
        {
            actionButton.OnClicked = onClickAction;
            return this;
        }

        public ActionButton Build()
        {
            return actionButton;
        }

        /// <summary>
        /// Sets the button's starting pressed state.
        /// </summary>
        public ActionButtonBuilder IsPressed(bool isRunning)
        {
            actionButton.IsPressed = isRunning;
            return this;
        }

        /// <summary>
        /// Buttons are one-state unless this is called.
        /// </summary>
        public ActionButtonBuilder HasTwoStates()
        {
            actionButton.IsOneStateButton = false;
            return this;
        }	
    }
}
