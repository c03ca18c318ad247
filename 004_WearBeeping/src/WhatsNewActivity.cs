/*
 * Shows a sequence of images named "wn_" plus a number, moving forward one image per tap. A tap on
 * the last image closes the activity and records the app's version name as the last what's-new
 * version seen. With both indices at 1, a single image is shown and the first tap closes the
 * activity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace WearBeeping.Impl
{
    [Activity(Label = "WhatsNewActivity")]
    public class WhatsNewActivity : BaseActivity
    {
        ImageView imageView;
        /// <summary>
        /// The current position starts at 1 and must not go past lastWhatsNewImageIndex, which ends
        /// the sequence.
        /// </summary>
        int whatsNewIndex = 1;
        int lastWhatsNewImageIndex = 1;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.WhatsNewDialog);

            imageView = FindViewById<ImageView>(Resource.Id.ImageView);
            imageView.SetImageDrawable(GetImageByIndex(whatsNewIndex));
            imageView.Click += ImageView_Click;
        }

        private void ImageView_Click(object sender, EventArgs e)
        {
            if (whatsNewIndex == lastWhatsNewImageIndex)
            {
                // Finish is called first, but the version is still saved: the preferences are
                // stored when the using block below disposes them.
                Finish();
                using (UserPreferences prefs = new UserPreferences(this))
                {
                    string versionName = PackageManager.GetPackageInfo(PackageName, 0).VersionName;
                    prefs.WhatsNewVersion = versionName;
                }
            }
            else
            {
                whatsNewIndex++;
                UpdateImage();
            }
        }

        void UpdateImage()
        {
            imageView.SetImageDrawable(GetImageByIndex(whatsNewIndex));
            imageView.Invalidate();
        }

        Android.Graphics.Drawables.Drawable GetImageByIndex(int index)
        {
            int imageId = Resource.Drawable.help_1;
            // Looks up the drawable field by name through reflection; index 2 asks for "wn_2".
            System.Reflection.FieldInfo imageReference = typeof(Resource.Drawable).GetField(string.Format("wn_{0}", index), 
                                                                                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            // A missing image falls back to help_1 instead of failing.
            if (imageReference != null)
            {
                imageId = (int)imageReference.GetValue(null);
            }

            return GetDrawable(imageId);
        }
    }
}
