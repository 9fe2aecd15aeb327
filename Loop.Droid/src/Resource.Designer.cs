#pragma warning disable 1591

namespace Loop.Droid {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
    public partial class Resource {
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public partial class Color {
            
            // aapt resource value: 0x7f050000
            public const int loadingBackground = 2131034112;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }
        
        public partial class Drawable {
            
            // aapt resource value: 0x7f070000
            public const int ic_notification = 2131165184;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public partial class Styleable {
            private Styleable() {
            }
        }
        
        public partial class Xml {
            
            // aapt resource value: 0x7f130000
            public const int image_share_filepaths = 2131951616;
            
            // aapt resource value: 0x7f130001
            public const int network_security_config = 2131951617;
            
            // aapt resource value: 0x7f130002
            public const int xamarin_essentials_fileprovider_file_paths = 2131951618;
            
            static Xml() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Xml() {
            }
        }
    }
}
#pragma warning restore 1591
