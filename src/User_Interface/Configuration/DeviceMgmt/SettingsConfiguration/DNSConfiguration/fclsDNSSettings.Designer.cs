namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfiguration {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class fclsDNSSettings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal fclsDNSSettings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EasyConnect.User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfigur" +
                            "ation.fclsDNSSettings", typeof(fclsDNSSettings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap colIPv4Add_Image {
            get {
                object obj = ResourceManager.GetObject("colIPv4Add.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static bool colIPv4Add_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("colIPv4Add.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool colIPv4address_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("colIPv4address.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static System.Drawing.Bitmap colIPv6Add_Image {
            get {
                object obj = ResourceManager.GetObject("colIPv6Add.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static bool colIPv6Add_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("colIPv6Add.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static bool colIPv6Address_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("colIPv6Address.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static System.Drawing.Bitmap colIPv6Del_Image {
            get {
                object obj = ResourceManager.GetObject("colIPv6Del.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static bool colIPv6Del_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("colIPv6Del.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static System.Drawing.Bitmap dataGridViewCellStyle2_NullValue {
            get {
                object obj = ResourceManager.GetObject("dataGridViewCellStyle2.NullValue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap dataGridViewCellStyle3_NullValue {
            get {
                object obj = ResourceManager.GetObject("dataGridViewCellStyle3.NullValue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap dataGridViewCellStyle6_NullValue {
            get {
                object obj = ResourceManager.GetObject("dataGridViewCellStyle6.NullValue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap dataGridViewCellStyle7_NullValue {
            get {
                object obj = ResourceManager.GetObject("dataGridViewCellStyle7.NullValue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Delete_Image {
            get {
                object obj = ResourceManager.GetObject("Delete.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static bool Delete_UserAddedColumn {
            get {
                object obj = ResourceManager.GetObject("Delete.UserAddedColumn", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        public static System.Windows.Forms.ImageListStreamer imageList1_ImageStream {
            get {
                object obj = ResourceManager.GetObject("imageList1.ImageStream", resourceCulture);
                return ((System.Windows.Forms.ImageListStreamer)(obj));
            }
        }
        
        public static System.Drawing.Point imageList1_TrayLocation {
            get {
                object obj = ResourceManager.GetObject("imageList1.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
    }
}
