/*
 * Steps through a numbered series of help images, one per tap, and closes after the last one. The
 * image prefix and last index come from the intent extras that BaseActivity sets. Each image is
 * found by reflection on the generated drawable resource class.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using WearBeeping.Common;

namespace WearBeeping.Impl
{
    [Activity(Label = "HelpDialogActivity")]
    public class HelpDialogActivity : Activity 
    {
        private int helpIndex = 1;
        private int lastHelpImageIndex = 5;
        private string helpFilePrefix = "help";
        private ImageView imageView;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var providedHelpFilePrefix = Intent.GetStringExtra("help_file_prefix");
            // A missing or empty prefix falls back to "help".
            helpFilePrefix = string.IsNullOrEmpty(providedHelpFilePrefix) ? "help" : providedHelpFilePrefix;

            lastHelpImageIndex = Intent.GetIntExtra("last_image_index", 0);

            SetContentView(Resource.Layout.HelpDialog);
            imageView = FindViewById<ImageView>(Resource.Id.ImageView);
            imageView.SetImageDrawable(GetImageByIndex(helpIndex));
            imageView.Click += ImageView_Click;
        }

        private void ImageView_Click(object sender, System.EventArgs e)
        {
            // With a last index of 4, the first three taps show images 2, 3 and 4, and the fourth
            // tap closes the screen.
            if(helpIndex == lastHelpImageIndex)
            {
                Finish();
            }
            else
            {
                helpIndex++;
                UpdateImage();
            }
        }

        private void UpdateImage()
        {
            imageView.SetImageDrawable(GetImageByIndex(helpIndex));
            imageView.Invalidate();
        }

        private Drawable GetImageByIndex(int index)
        {
            int helpResourceId = Resource.Drawable.help_1;
            // The resource name is built from the prefix and the index, so "interval_help" and 3
            // give "interval_help_3"; if no such field exists, help_1 is shown instead.
            var fieldInfo = typeof(Resource.Drawable).GetField(string.Format("{0}_{1}",helpFilePrefix, index), System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (fieldInfo != null)
            {
                helpResourceId = (int)fieldInfo.GetValue(null);
            }

            return GetDrawable(helpResourceId);
        }
    }

}
