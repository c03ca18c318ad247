using System;
using Android.App;
using Android.OS;
using Android.Webkit;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace PhoneBeeping
{
	[Activity (Label = "@string/app_name", MainLauncher = true, Icon = "@drawable/icon")]			
	public class MainActivity : Android.App.Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// Hide all activity window attributes (no titles, or header bar)
			RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
			
			
			// Figure out if we are on phone or tablet
		   
			// Use "x" value of the default display to determine screen width, in pixels
			
			Point size = new Point();
			WindowManager.DefaultDisplay.GetSize(size);
			
			Intent intent;
			
			// Width is raw pixels in the current orientation, so one device can take either branch
			// depending on rotation and screen density.
			if (size.X < 500)
			{
				// For small screens use Wear
				intent = new Intent(this, typeof(WearBeeping.Impl.MainActivity)); 
				StartActivity(intent); 
				// Finishing keeps this blank activity off the back stack.
				Finish();
			}
			else
			{
				// Content is set only after the title feature is requested.
				SetContentView (Resource.Layout.Main);
			
				WebView webView = FindViewById<WebView> (Resource.Id.webView1);
			
				string Message = this.Resources.GetString(Resource.String.Message);
			
	        	webView.LoadData (Message, "text/html; charset=utf-8", "UTF-8");
			}
		}
	}
}
