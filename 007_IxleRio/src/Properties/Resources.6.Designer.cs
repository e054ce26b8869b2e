namespace IxleRio.Properties {


    public partial class Resources {

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Y0017 {
            get {
                return ResourceManager.GetString("MSG_Y0017", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Y0018 {
            get {
                return ResourceManager.GetString("MSG_Y0018", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Y0019 {
            get {
                return ResourceManager.GetString("MSG_Y0019", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Y0020 {
            get {
                return ResourceManager.GetString("MSG_Y0020", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Y0021 {
            get {
                return ResourceManager.GetString("MSG_Y0021", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Y0022 {
            get {
                return ResourceManager.GetString("MSG_Y0022", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Y0023 {
            get {
                return ResourceManager.GetString("MSG_Y0023", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Y0024 {
            get {
                return ResourceManager.GetString("MSG_Y0024", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Y0025 {
            get {
                return ResourceManager.GetString("MSG_Y0025", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Y0026 {
            get {
                return ResourceManager.GetString("MSG_Y0026", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Z0001 {
            get {
                return ResourceManager.GetString("MSG_Z0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Z0002 {
            get {
                return ResourceManager.GetString("MSG_Z0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_Z0004 {
            get {
                return ResourceManager.GetString("MSG_Z0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0001 {
            get {
                return ResourceManager.GetString("MSG_ZZ0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0002 {
            get {
                return ResourceManager.GetString("MSG_ZZ0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0003 {
            get {
                return ResourceManager.GetString("MSG_ZZ0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0004 {
            get {
                return ResourceManager.GetString("MSG_ZZ0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0005 {
            get {
                return ResourceManager.GetString("MSG_ZZ0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0006 {
            get {
                return ResourceManager.GetString("MSG_ZZ0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0007 {
            get {
                return ResourceManager.GetString("MSG_ZZ0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0008 {
            get {
                return ResourceManager.GetString("MSG_ZZ0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0009 {
            get {
                return ResourceManager.GetString("MSG_ZZ0009", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0010 {
            get {
                return ResourceManager.GetString("MSG_ZZ0010", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0011 {
            get {
                return ResourceManager.GetString("MSG_ZZ0011", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0012 {
            get {
                return ResourceManager.GetString("MSG_ZZ0012", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0013 {
            get {
                return ResourceManager.GetString("MSG_ZZ0013", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0014 {
            get {
                return ResourceManager.GetString("MSG_ZZ0014", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0015 {
            get {
                return ResourceManager.GetString("MSG_ZZ0015", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string MSG_ZZ0016 {
            get {
                return ResourceManager.GetString("MSG_ZZ0016", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string SearchResult {
            get {
                return ResourceManager.GetString("SearchResult", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_A_C0001 {
            get {
                return ResourceManager.GetString("TIP_A_C0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_A_C0002 {
            get {
                return ResourceManager.GetString("TIP_A_C0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_A_C0003 {
            get {
                return ResourceManager.GetString("TIP_A_C0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_A_C0004 {
            get {
                return ResourceManager.GetString("TIP_A_C0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_A_C0005 {
            get {
                return ResourceManager.GetString("TIP_A_C0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_A_C0006 {
            get {
                return ResourceManager.GetString("TIP_A_C0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_A_C0007 {
            get {
                return ResourceManager.GetString("TIP_A_C0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AA_C0001 {
            get {
                return ResourceManager.GetString("TIP_AA_C0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AA_C0002 {
            get {
                return ResourceManager.GetString("TIP_AA_C0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AA_C0003 {
            get {
                return ResourceManager.GetString("TIP_AA_C0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AA_C0004 {
            get {
                return ResourceManager.GetString("TIP_AA_C0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AA_C0005 {
            get {
                return ResourceManager.GetString("TIP_AA_C0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0011 {
            get {
                return ResourceManager.GetString("TIP_AB_C0011", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0027 {
            get {
                return ResourceManager.GetString("TIP_AB_C0027", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0028 {
            get {
                return ResourceManager.GetString("TIP_AB_C0028", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0034 {
            get {
                return ResourceManager.GetString("TIP_AB_C0034", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0035 {
            get {
                return ResourceManager.GetString("TIP_AB_C0035", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0036 {
            get {
                return ResourceManager.GetString("TIP_AB_C0036", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0037 {
            get {
                return ResourceManager.GetString("TIP_AB_C0037", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0038 {
            get {
                return ResourceManager.GetString("TIP_AB_C0038", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0039 {
            get {
                return ResourceManager.GetString("TIP_AB_C0039", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0040 {
            get {
                return ResourceManager.GetString("TIP_AB_C0040", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0041 {
            get {
                return ResourceManager.GetString("TIP_AB_C0041", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_C0042 {
            get {
                return ResourceManager.GetString("TIP_AB_C0042", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AB_E0006 {
            get {
                return ResourceManager.GetString("TIP_AB_E0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0011 {
            get {
                return ResourceManager.GetString("TIP_AC_B0011", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0012 {
            get {
                return ResourceManager.GetString("TIP_AC_B0012", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0026 {
            get {
                return ResourceManager.GetString("TIP_AC_B0026", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0027 {
            get {
                return ResourceManager.GetString("TIP_AC_B0027", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0033 {
            get {
                return ResourceManager.GetString("TIP_AC_B0033", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0034 {
            get {
                return ResourceManager.GetString("TIP_AC_B0034", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0035 {
            get {
                return ResourceManager.GetString("TIP_AC_B0035", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0036 {
            get {
                return ResourceManager.GetString("TIP_AC_B0036", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0037 {
            get {
                return ResourceManager.GetString("TIP_AC_B0037", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0038 {
            get {
                return ResourceManager.GetString("TIP_AC_B0038", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0039 {
            get {
                return ResourceManager.GetString("TIP_AC_B0039", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0040 {
            get {
                return ResourceManager.GetString("TIP_AC_B0040", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AC_B0041 {
            get {
                return ResourceManager.GetString("TIP_AC_B0041", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0002 {
            get {
                return ResourceManager.GetString("TIP_AE_A0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0003 {
            get {
                return ResourceManager.GetString("TIP_AE_A0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0004 {
            get {
                return ResourceManager.GetString("TIP_AE_A0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0005 {
            get {
                return ResourceManager.GetString("TIP_AE_A0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0006 {
            get {
                return ResourceManager.GetString("TIP_AE_A0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0007 {
            get {
                return ResourceManager.GetString("TIP_AE_A0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0008 {
            get {
                return ResourceManager.GetString("TIP_AE_A0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0009 {
            get {
                return ResourceManager.GetString("TIP_AE_A0009", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0010 {
            get {
                return ResourceManager.GetString("TIP_AE_A0010", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0011 {
            get {
                return ResourceManager.GetString("TIP_AE_A0011", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0012 {
            get {
                return ResourceManager.GetString("TIP_AE_A0012", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0016 {
            get {
                return ResourceManager.GetString("TIP_AE_A0016", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AE_A0017 {
            get {
                return ResourceManager.GetString("TIP_AE_A0017", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AG_B0002 {
            get {
                return ResourceManager.GetString("TIP_AG_B0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AG_B0003 {
            get {
                return ResourceManager.GetString("TIP_AG_B0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AG_B0004 {
            get {
                return ResourceManager.GetString("TIP_AG_B0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AG_B0005 {
            get {
                return ResourceManager.GetString("TIP_AG_B0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AG_B0006 {
            get {
                return ResourceManager.GetString("TIP_AG_B0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AG_B0007 {
            get {
                return ResourceManager.GetString("TIP_AG_B0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AG_B0008 {
            get {
                return ResourceManager.GetString("TIP_AG_B0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AG_B0009 {
            get {
                return ResourceManager.GetString("TIP_AG_B0009", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AG_B0010 {
            get {
                return ResourceManager.GetString("TIP_AG_B0010", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_AG_C0002 {
            get {
                return ResourceManager.GetString("TIP_AG_C0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0001 {
            get {
                return ResourceManager.GetString("TIP_B_A0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0002 {
            get {
                return ResourceManager.GetString("TIP_B_A0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0003 {
            get {
                return ResourceManager.GetString("TIP_B_A0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0004 {
            get {
                return ResourceManager.GetString("TIP_B_A0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0005 {
            get {
                return ResourceManager.GetString("TIP_B_A0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0006 {
            get {
                return ResourceManager.GetString("TIP_B_A0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0007 {
            get {
                return ResourceManager.GetString("TIP_B_A0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0008 {
            get {
                return ResourceManager.GetString("TIP_B_A0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0009 {
            get {
                return ResourceManager.GetString("TIP_B_A0009", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0010 {
            get {
                return ResourceManager.GetString("TIP_B_A0010", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0011 {
            get {
                return ResourceManager.GetString("TIP_B_A0011", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0012 {
            get {
                return ResourceManager.GetString("TIP_B_A0012", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0013 {
            get {
                return ResourceManager.GetString("TIP_B_A0013", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0014 {
            get {
                return ResourceManager.GetString("TIP_B_A0014", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0015 {
            get {
                return ResourceManager.GetString("TIP_B_A0015", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0016 {
            get {
                return ResourceManager.GetString("TIP_B_A0016", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0017 {
            get {
                return ResourceManager.GetString("TIP_B_A0017", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0018 {
            get {
                return ResourceManager.GetString("TIP_B_A0018", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0019 {
            get {
                return ResourceManager.GetString("TIP_B_A0019", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0020 {
            get {
                return ResourceManager.GetString("TIP_B_A0020", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0021 {
            get {
                return ResourceManager.GetString("TIP_B_A0021", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0022 {
            get {
                return ResourceManager.GetString("TIP_B_A0022", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0023 {
            get {
                return ResourceManager.GetString("TIP_B_A0023", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0024 {
            get {
                return ResourceManager.GetString("TIP_B_A0024", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0026 {
            get {
                return ResourceManager.GetString("TIP_B_A0026", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0027 {
            get {
                return ResourceManager.GetString("TIP_B_A0027", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0028 {
            get {
                return ResourceManager.GetString("TIP_B_A0028", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_A0029 {
            get {
                return ResourceManager.GetString("TIP_B_A0029", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_C0001 {
            get {
                return ResourceManager.GetString("TIP_B_C0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_C0002 {
            get {
                return ResourceManager.GetString("TIP_B_C0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_C0003 {
            get {
                return ResourceManager.GetString("TIP_B_C0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_B_C0004 {
            get {
                return ResourceManager.GetString("TIP_B_C0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_A0001 {
            get {
                return ResourceManager.GetString("TIP_C_A0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_A0002 {
            get {
                return ResourceManager.GetString("TIP_C_A0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_A0003 {
            get {
                return ResourceManager.GetString("TIP_C_A0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_B0001 {
            get {
                return ResourceManager.GetString("TIP_C_B0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_B0002 {
            get {
                return ResourceManager.GetString("TIP_C_B0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_B0003 {
            get {
                return ResourceManager.GetString("TIP_C_B0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_B0004 {
            get {
                return ResourceManager.GetString("TIP_C_B0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_C0003 {
            get {
                return ResourceManager.GetString("TIP_C_C0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_C0004 {
            get {
                return ResourceManager.GetString("TIP_C_C0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_C0005 {
            get {
                return ResourceManager.GetString("TIP_C_C0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_C_D0001 {
            get {
                return ResourceManager.GetString("TIP_C_D0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0001 {
            get {
                return ResourceManager.GetString("TIP_D_A0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0002 {
            get {
                return ResourceManager.GetString("TIP_D_A0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0003 {
            get {
                return ResourceManager.GetString("TIP_D_A0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0004 {
            get {
                return ResourceManager.GetString("TIP_D_A0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0005 {
            get {
                return ResourceManager.GetString("TIP_D_A0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0006 {
            get {
                return ResourceManager.GetString("TIP_D_A0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0007 {
            get {
                return ResourceManager.GetString("TIP_D_A0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0008 {
            get {
                return ResourceManager.GetString("TIP_D_A0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0009 {
            get {
                return ResourceManager.GetString("TIP_D_A0009", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0010 {
            get {
                return ResourceManager.GetString("TIP_D_A0010", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0011 {
            get {
                return ResourceManager.GetString("TIP_D_A0011", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0012 {
            get {
                return ResourceManager.GetString("TIP_D_A0012", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0013 {
            get {
                return ResourceManager.GetString("TIP_D_A0013", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_D_A0014 {
            get {
                return ResourceManager.GetString("TIP_D_A0014", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_E_A0001 {
            get {
                return ResourceManager.GetString("TIP_E_A0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_E_A0002 {
            get {
                return ResourceManager.GetString("TIP_E_A0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_E_A0004 {
            get {
                return ResourceManager.GetString("TIP_E_A0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_H_A0001 {
            get {
                return ResourceManager.GetString("TIP_H_A0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_L_B0003 {
            get {
                return ResourceManager.GetString("TIP_L_B0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_L_B0004 {
            get {
                return ResourceManager.GetString("TIP_L_B0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_L_B0005 {
            get {
                return ResourceManager.GetString("TIP_L_B0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_L_B0006 {
            get {
                return ResourceManager.GetString("TIP_L_B0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_L_B0007 {
            get {
                return ResourceManager.GetString("TIP_L_B0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_L_B0008 {
            get {
                return ResourceManager.GetString("TIP_L_B0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_L_B0009 {
            get {
                return ResourceManager.GetString("TIP_L_B0009", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_L_B0010 {
            get {
                return ResourceManager.GetString("TIP_L_B0010", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_O_A0001 {
            get {
                return ResourceManager.GetString("TIP_O_A0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_O_B0010 {
            get {
                return ResourceManager.GetString("TIP_O_B0010", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_O_B0012 {
            get {
                return ResourceManager.GetString("TIP_O_B0012", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_O_B0013 {
            get {
                return ResourceManager.GetString("TIP_O_B0013", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_P_A0002 {
            get {
                return ResourceManager.GetString("TIP_P_A0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_P_A0003 {
            get {
                return ResourceManager.GetString("TIP_P_A0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_P_A0004 {
            get {
                return ResourceManager.GetString("TIP_P_A0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_P_A0005 {
            get {
                return ResourceManager.GetString("TIP_P_A0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_A0007 {
            get {
                return ResourceManager.GetString("TIP_R_A0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_A0008 {
            get {
                return ResourceManager.GetString("TIP_R_A0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_A0009 {
            get {
                return ResourceManager.GetString("TIP_R_A0009", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_A0010 {
            get {
                return ResourceManager.GetString("TIP_R_A0010", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_A0011 {
            get {
                return ResourceManager.GetString("TIP_R_A0011", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_A0012 {
            get {
                return ResourceManager.GetString("TIP_R_A0012", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_B0001 {
            get {
                return ResourceManager.GetString("TIP_R_B0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_B0005 {
            get {
                return ResourceManager.GetString("TIP_R_B0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_B0006 {
            get {
                return ResourceManager.GetString("TIP_R_B0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_B0007 {
            get {
                return ResourceManager.GetString("TIP_R_B0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_B0008 {
            get {
                return ResourceManager.GetString("TIP_R_B0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_R_B0009 {
            get {
                return ResourceManager.GetString("TIP_R_B0009", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_S_A0001 {
            get {
                return ResourceManager.GetString("TIP_S_A0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_S_A0002 {
            get {
                return ResourceManager.GetString("TIP_S_A0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_S_B0001 {
            get {
                return ResourceManager.GetString("TIP_S_B0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_S_B0002 {
            get {
                return ResourceManager.GetString("TIP_S_B0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_S_B0003 {
            get {
                return ResourceManager.GetString("TIP_S_B0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_S_B0004 {
            get {
                return ResourceManager.GetString("TIP_S_B0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_S_B0005 {
            get {
                return ResourceManager.GetString("TIP_S_B0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_S_B0006 {
            get {
                return ResourceManager.GetString("TIP_S_B0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_V_A0003 {
            get {
                return ResourceManager.GetString("TIP_V_A0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_V_A0004 {
            get {
                return ResourceManager.GetString("TIP_V_A0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_V_A0005 {
            get {
                return ResourceManager.GetString("TIP_V_A0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_V_A0006 {
            get {
                return ResourceManager.GetString("TIP_V_A0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_V_A0007 {
            get {
                return ResourceManager.GetString("TIP_V_A0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0002 {
            get {
                return ResourceManager.GetString("TIP_X_B0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0003 {
            get {
                return ResourceManager.GetString("TIP_X_B0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0004 {
            get {
                return ResourceManager.GetString("TIP_X_B0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0005 {
            get {
                return ResourceManager.GetString("TIP_X_B0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0006 {
            get {
                return ResourceManager.GetString("TIP_X_B0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0007 {
            get {
                return ResourceManager.GetString("TIP_X_B0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0008 {
            get {
                return ResourceManager.GetString("TIP_X_B0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0011 {
            get {
                return ResourceManager.GetString("TIP_X_B0011", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0031 {
            get {
                return ResourceManager.GetString("TIP_X_B0031", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0032 {
            get {
                return ResourceManager.GetString("TIP_X_B0032", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0033 {
            get {
                return ResourceManager.GetString("TIP_X_B0033", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_X_B0041 {
            get {
                return ResourceManager.GetString("TIP_X_B0041", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_Z_A0002 {
            get {
                return ResourceManager.GetString("TIP_Z_A0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_Z_A0003 {
            get {
                return ResourceManager.GetString("TIP_Z_A0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_Z_A0004 {
            get {
                return ResourceManager.GetString("TIP_Z_A0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_Z_A0005 {
            get {
                return ResourceManager.GetString("TIP_Z_A0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_Z_A0006 {
            get {
                return ResourceManager.GetString("TIP_Z_A0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_Z_A0007 {
            get {
                return ResourceManager.GetString("TIP_Z_A0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_Z_A0008 {
            get {
                return ResourceManager.GetString("TIP_Z_A0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_Z_A0009 {
            get {
                return ResourceManager.GetString("TIP_Z_A0009", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_Z_A0017 {
            get {
                return ResourceManager.GetString("TIP_Z_A0017", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_Z_A0018 {
            get {
                return ResourceManager.GetString("TIP_Z_A0018", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0001 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0001", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0002 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0002", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0003 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0003", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0004 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0004", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0005 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0005", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0006 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0006", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0007 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0007", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0008 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0008", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0009 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0009", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0010 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0010", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0011 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0011", resourceCulture);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public static string TIP_ZZ_L0012 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0012", resourceCulture);
            }
        }
    }
}
