namespace BrariTro.LevelBuilder.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BrariTro.LevelBuilder.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        

        internal static System.Drawing.Bitmap _1328651774_shine_13 {
            get {
                object obj = ResourceManager.GetObject("1328651774_shine_13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1328651947_film_camera_35mm {
            get {
                object obj = ResourceManager.GetObject("1328651947_film_camera_35mm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1330459598_transform_move {
            get {
                object obj = ResourceManager.GetObject("1330459598_transform_move", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1330459672_stop {
            get {
                object obj = ResourceManager.GetObject("1330459672_stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1330459763_config {
            get {
                object obj = ResourceManager.GetObject("1330459763_config", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1330459856_arrow_return_180_left {
            get {
                object obj = ResourceManager.GetObject("1330459856_arrow_return_180_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1330460096_refresh {
            get {
                object obj = ResourceManager.GetObject("1330460096_refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1330460337_library {
            get {
                object obj = ResourceManager.GetObject("1330460337_library", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1330460496_Menu_Item {
            get {
                object obj = ResourceManager.GetObject("1330460496_Menu_Item", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1332516275_Line_Chart {
            get {
                object obj = ResourceManager.GetObject("1332516275_Line_Chart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1332516718_Open {
            get {
                object obj = ResourceManager.GetObject("1332516718_Open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1332516747_Save {
            get {
                object obj = ResourceManager.GetObject("1332516747_Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1332517425_text_xml {
            get {
                object obj = ResourceManager.GetObject("1332517425_text_xml", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1332518337_Help {
            get {
                object obj = ResourceManager.GetObject("1332518337_Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1332518409_view_text {
            get {
                object obj = ResourceManager.GetObject("1332518409_view_text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1332518459_page_white_edit {
            get {
                object obj = ResourceManager.GetObject("1332518459_page_white_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1332518513_content_tree {
            get {
                object obj = ResourceManager.GetObject("1332518513_content_tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1332518564_document {
            get {
                object obj = ResourceManager.GetObject("1332518564_document", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1825848 {
            get {
                object obj = ResourceManager.GetObject("1825848", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap add_icon {
            get {
                object obj = ResourceManager.GetObject("add_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap i_reload {
            get {
                object obj = ResourceManager.GetObject("i_reload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
