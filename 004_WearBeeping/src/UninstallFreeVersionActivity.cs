/*
 * Shows a confirmation dialog for uninstalling the package named in the "packageName" extra. When
 * OK is pressed, it launches the system uninstall activity, and it finishes itself once that
 * activity reports Result.Ok.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using Steps.Controls;

namespace WearBeeping.Impl
{
    [Activity(Label = "UninstallFreeVersionActivity")]
    public class UninstallFreeVersionActivity : BaseActivity
    {
        string packageNameToUninstall;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.UninstallFreeVersionDialog);

            this.packageNameToUninstall = Intent.GetStringExtra("packageName");

            Button btnOk = FindViewById<Button>(Resource.Id.btnOK);
            btnOk.Click += BtnOk_Click;
        }

        void BtnOk_Click(object sender, System.EventArgs e)
        {
            Intent intent = new Intent(Intent.ActionUninstallPackage);

            intent.SetData(Android.Net.Uri.Parse(string.Format("package:{0}", this.packageNameToUninstall)));
            // Asking for a return result makes the uninstaller report its outcome, so
            // OnActivityResult is called.
            intent.PutExtra(Intent.ExtraReturnResult, true);
            StartActivityForResult(intent, 1);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // If the uninstall is cancelled or fails, this dialog stays open so the user can try
            // again.
            if (resultCode != Result.Ok)
                return;
            switch (requestCode)
            {
                case 1:
                    Finish();
                    break;
            }
        }
    }
}
