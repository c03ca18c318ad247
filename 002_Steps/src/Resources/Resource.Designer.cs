#pragma warning disable 1591

namespace Steps.Controls {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource {
        
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public Resource() {
        }
        
        public partial class Attribute {
            
            // aapt resource value: 0x7f010000
            public static int hourFormat = 2130771968;
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        public partial class Drawable {
            
            // aapt resource value: 0x7f020000
            public static int done = 2130837504;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public partial class Id {
            
            // aapt resource value: 0x7f070000
            public static int Hour12 = 2130968576;
            
            // aapt resource value: 0x7f070001
            public static int Hour24 = 2130968577;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public partial class String {
            
            // aapt resource value: 0x7f040000
            public static int library_name = 2130903040;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
        
        public partial class Styleable {
            
            // aapt resource value: 0x7f010000
            public static int[] TimePicker = new int[] {
                    2130771968};
            
            // aapt resource value: 0
            public static int TimePicker_hourFormat = 0;
            
            static Styleable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable() {
            }
        }
    }
}
#pragma warning restore 1591
