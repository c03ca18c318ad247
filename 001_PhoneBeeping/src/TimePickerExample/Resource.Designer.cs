#pragma warning disable 1591

namespace TimePickerExample {
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::Steps.Controls.Resource.Drawable.done = global::TimePickerExample.Resource.Drawable.done;
		}
		
		public partial class Drawable {
			// aapt resource value: 2130837504
			public const int done = 2130837504;
		}
	}
}
#pragma warning restore 1591
