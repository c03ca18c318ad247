/*
 * Lets the user pick one of 20 numbered sounds from a flower menu, plays each one as it is tapped,
 * and hands the chosen index back to the activity that started it. OnCreate reads the playback
 * volume and the initially selected index from the launching intent. OnStart builds the menu and a
 * SoundLibrary. Each sound tap updates selectedSoundIndex and plays that sound. The action button
 * disposes the library and returns the index with Result.Ok.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using WearBeeping.Common;
using Steps.Controls;
using System;

namespace WearBeeping.Impl
{
    [Activity(Label = "SelectSoundActivity")]
    public class SelectSoundActivity : BaseActivity
    {
        private Steps.Controls.Menu soundLibMenu;
        /// <summary>
        /// The default of 60 is replaced in OnCreate by the volume carried in the intent.
        /// </summary>
        private int currentVolume = 60;
        private SoundLibrary soundLibrary;
        private const int soundsCount = 20;
        private int selectedSoundIndex;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.SelectSoundDialog);

            this.currentVolume = Intent.GetVolume();
            this.selectedSoundIndex = Intent.GetSelectedSoundIndex();
        }

        protected override void OnStart()
        {
            base.OnStart();

            var flowerMenu = FindViewById<FlowerMenuControl>(Resource.Id.FlowerMenu);
            var icons = Icons.Instance(this);

            MenuBuilder builder = new MenuBuilder().ActionButton.WithIcons(icons.Save).IsPressed(false).OnClick(this.SoundLibMenu_OnActionButtonClick).And();

            // Labels and item data run from 1 to 20 inclusive, so the index is 1-based. The item
            // equal to the incoming selectedSoundIndex is marked selected. For example, an
            // incoming 5 highlights the item labelled "5".
            for (int index = 1; index <= soundsCount; index++)
            {
                builder.MenuItem.WithLabel(index.ToString()).WhichIsSelected(index == selectedSoundIndex).WithData(index).OnClick(this.SoundLibMenu_OnSoundClick);
            }
            soundLibMenu = builder.Build();
            soundLibMenu.UseRotationForItemLabels = false;
            soundLibMenu.HightLightSelectedItem = true;
            soundLibMenu.HightLightClickedItem = true;

            // A new library is created on every OnStart and is disposed only when the action
            // button is clicked.
            soundLibrary = new SoundLibrary(this);

            flowerMenu.SetMenu(soundLibMenu);
        }

        void SoundLibMenu_OnSoundClick(object sender, EventArgs e)
        {
            // Data holds the boxed int given to WithData, so it is unboxed straight back to the
            // index.
            selectedSoundIndex = (int)((Steps.Controls.MenuItem)sender).Data;
            soundLibrary.GetSoundByIndex(selectedSoundIndex).Play(this.currentVolume, true);
        }

        void SoundLibMenu_OnActionButtonClick(object sender, EventArgs e)
        {
            // The library is released before the result is sent and the activity finishes.
            this.soundLibrary.Dispose();
            Intent result = new Intent();
            result.SetSelectedSoundIndex(selectedSoundIndex);
            SetResult(Result.Ok, result);
            Finish();
        }
    }
}
