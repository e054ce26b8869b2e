namespace PrisaVel.Properties {
    public partial class Resources {
        
        public static string LBL_X_F0006 {
            get {
                return ResourceManager.GetString("LBL_X_F0006", resourceCulture);
            }
        }
        
        public static string LBL_X_F0007 {
            get {
                return ResourceManager.GetString("LBL_X_F0007", resourceCulture);
            }
        }
        
        public static string LBL_X_G0001 {
            get {
                return ResourceManager.GetString("LBL_X_G0001", resourceCulture);
            }
        }
        
        public static string LBL_X_G0002 {
            get {
                return ResourceManager.GetString("LBL_X_G0002", resourceCulture);
            }
        }

        public static string LBL_X_G0003 {
            get {
                return ResourceManager.GetString("LBL_X_G0003", resourceCulture);
            }
        }
        
        public static string LBL_X_G0004 {
            get {
                return ResourceManager.GetString("LBL_X_G0004", resourceCulture);
            }
        }
        
        public static string LBL_X_G0005 {
            get {
                return ResourceManager.GetString("LBL_X_G0005", resourceCulture);
            }
        }
        
        public static string LBL_X_G0006 {
            get {
                return ResourceManager.GetString("LBL_X_G0006", resourceCulture);
            }
        }
        
        public static string LBL_X_G0007 {
            get {
                return ResourceManager.GetString("LBL_X_G0007", resourceCulture);
            }
        }
        
        public static string LBL_X_G0008 {
            get {
                return ResourceManager.GetString("LBL_X_G0008", resourceCulture);
            }
        }
        
        public static string LBL_X_G0009 {
            get {
                return ResourceManager.GetString("LBL_X_G0009", resourceCulture);
            }
        }
        
        public static string LBL_X_G0010 {
            get {
                return ResourceManager.GetString("LBL_X_G0010", resourceCulture);
            }
        }
        
        public static string LBL_X_G0011 {
            get {
                return ResourceManager.GetString("LBL_X_G0011", resourceCulture);
            }
        }
        
        public static string LBL_X_G0012 {
            get {
                return ResourceManager.GetString("LBL_X_G0012", resourceCulture);
            }
        }
        
        public static string LBL_X_G0013 {
            get {
                return ResourceManager.GetString("LBL_X_G0013", resourceCulture);
            }
        }
        
        public static string LBL_X_G0014 {
            get {
                return ResourceManager.GetString("LBL_X_G0014", resourceCulture);
            }
        }
        
        public static string LBL_X_G0015 {
            get {
                return ResourceManager.GetString("LBL_X_G0015", resourceCulture);
            }
        }

        public static string LBL_X_G0016 {
            get {
                return ResourceManager.GetString("LBL_X_G0016", resourceCulture);
            }
        }

        public static string LBL_X_G0017 {
            get {
                return ResourceManager.GetString("LBL_X_G0017", resourceCulture);
            }
        }

        public static string LBL_X_G0018 {
            get {
                return ResourceManager.GetString("LBL_X_G0018", resourceCulture);
            }
        }
        
        public static string LBL_X_G0019 {
            get {
                return ResourceManager.GetString("LBL_X_G0019", resourceCulture);
            }
        }
        
        public static string LBL_X_G0020 {
            get {
                return ResourceManager.GetString("LBL_X_G0020", resourceCulture);
            }
        }
        
        public static string LBL_X_G0021 {
            get {
                return ResourceManager.GetString("LBL_X_G0021", resourceCulture);
            }
        }
        
        public static string LBL_X_G0022 {
            get {
                return ResourceManager.GetString("LBL_X_G0022", resourceCulture);
            }
        }
        
        public static string LBL_X_G0023 {
            get {
                return ResourceManager.GetString("LBL_X_G0023", resourceCulture);
            }
        }
        
        public static string LBL_X_G0024 {
            get {
                return ResourceManager.GetString("LBL_X_G0024", resourceCulture);
            }
        }
        
        public static string LBL_X_G0025 {
            get {
                return ResourceManager.GetString("LBL_X_G0025", resourceCulture);
            }
        }
        
        public static string LBL_X_G0026 {
            get {
                return ResourceManager.GetString("LBL_X_G0026", resourceCulture);
            }
        }
        
        public static string LBL_X_G0027 {
            get {
                return ResourceManager.GetString("LBL_X_G0027", resourceCulture);
            }
        }
        
        public static string LBL_X_G0028 {
            get {
                return ResourceManager.GetString("LBL_X_G0028", resourceCulture);
            }
        }
        
        public static string LBL_X_G0029 {
            get {
                return ResourceManager.GetString("LBL_X_G0029", resourceCulture);
            }
        }
        
        public static string LBL_X_G0030 {
            get {
                return ResourceManager.GetString("LBL_X_G0030", resourceCulture);
            }
        }
        
        public static string LBL_X_G0031 {
            get {
                return ResourceManager.GetString("LBL_X_G0031", resourceCulture);
            }
        }
        
        public static string LBL_X_G0032 {
            get {
                return ResourceManager.GetString("LBL_X_G0032", resourceCulture);
            }
        }
        
        public static string LBL_X_G0033 {
            get {
                return ResourceManager.GetString("LBL_X_G0033", resourceCulture);
            }
        }
        
        public static string LBL_X_G0034 {
            get {
                return ResourceManager.GetString("LBL_X_G0034", resourceCulture);
            }
        }
        
        public static string LBL_X_G0035 {
            get {
                return ResourceManager.GetString("LBL_X_G0035", resourceCulture);
            }
        }
        
        public static string LBL_X_G0036 {
            get {
                return ResourceManager.GetString("LBL_X_G0036", resourceCulture);
            }
        }
        
        public static string LBL_X_G0037 {
            get {
                return ResourceManager.GetString("LBL_X_G0037", resourceCulture);
            }
        }
        
        public static string LBL_X_G0038 {
            get {
                return ResourceManager.GetString("LBL_X_G0038", resourceCulture);
            }
        }
        
        public static string LBL_X_G0039 {
            get {
                return ResourceManager.GetString("LBL_X_G0039", resourceCulture);
            }
        }
        
        public static string LBL_X_G0040 {
            get {
                return ResourceManager.GetString("LBL_X_G0040", resourceCulture);
            }
        }
        
        public static string LBL_X_G0041 {
            get {
                return ResourceManager.GetString("LBL_X_G0041", resourceCulture);
            }
        }
        
        public static string LBL_X_G0042 {
            get {
                return ResourceManager.GetString("LBL_X_G0042", resourceCulture);
            }
        }
        
        public static string LBL_X_G0043 {
            get {
                return ResourceManager.GetString("LBL_X_G0043", resourceCulture);
            }
        }
        
        public static string LBL_X_G0044 {
            get {
                return ResourceManager.GetString("LBL_X_G0044", resourceCulture);
            }
        }
        
        public static string LBL_X_G0045 {
            get {
                return ResourceManager.GetString("LBL_X_G0045", resourceCulture);
            }
        }
        
        public static string LBL_X_G0046 {
            get {
                return ResourceManager.GetString("LBL_X_G0046", resourceCulture);
            }
        }
        
        public static string LBL_X_G0047 {
            get {
                return ResourceManager.GetString("LBL_X_G0047", resourceCulture);
            }
        }
        
        public static string LBL_X_G0048 {
            get {
                return ResourceManager.GetString("LBL_X_G0048", resourceCulture);
            }
        }
        
        public static string LBL_X_G0049 {
            get {
                return ResourceManager.GetString("LBL_X_G0049", resourceCulture);
            }
        }
        
        public static string LBL_X_G0050 {
            get {
                return ResourceManager.GetString("LBL_X_G0050", resourceCulture);
            }
        }
        
        public static string LBL_X_G0051 {
            get {
                return ResourceManager.GetString("LBL_X_G0051", resourceCulture);
            }
        }
        
        public static string LBL_X_G0052 {
            get {
                return ResourceManager.GetString("LBL_X_G0052", resourceCulture);
            }
        }
        
        public static string LBL_X_G0053 {
            get {
                return ResourceManager.GetString("LBL_X_G0053", resourceCulture);
            }
        }
        
        public static string LBL_X_G0054 {
            get {
                return ResourceManager.GetString("LBL_X_G0054", resourceCulture);
            }
        }
        
        public static string LBL_X_G0055 {
            get {
                return ResourceManager.GetString("LBL_X_G0055", resourceCulture);
            }
        }
        
        public static string LBL_X_G0056 {
            get {
                return ResourceManager.GetString("LBL_X_G0056", resourceCulture);
            }
        }
        
        public static string LBL_X_G0057 {
            get {
                return ResourceManager.GetString("LBL_X_G0057", resourceCulture);
            }
        }
        
        public static string LBL_X_G0058 {
            get {
                return ResourceManager.GetString("LBL_X_G0058", resourceCulture);
            }
        }
        
        public static string LBL_X_G0059 {
            get {
                return ResourceManager.GetString("LBL_X_G0059", resourceCulture);
            }
        }
        
        public static string LBL_X_G0060 {
            get {
                return ResourceManager.GetString("LBL_X_G0060", resourceCulture);
            }
        }
        
        public static string LBL_X_G0061 {
            get {
                return ResourceManager.GetString("LBL_X_G0061", resourceCulture);
            }
        }
        
        public static string LBL_X_G0062 {
            get {
                return ResourceManager.GetString("LBL_X_G0062", resourceCulture);
            }
        }
        
        public static string LBL_X_G0063 {
            get {
                return ResourceManager.GetString("LBL_X_G0063", resourceCulture);
            }
        }
        
        public static string LBL_X_G0064 {
            get {
                return ResourceManager.GetString("LBL_X_G0064", resourceCulture);
            }
        }
        
        public static string LBL_X_G0065 {
            get {
                return ResourceManager.GetString("LBL_X_G0065", resourceCulture);
            }
        }
        
        public static string LBL_X_G0066 {
            get {
                return ResourceManager.GetString("LBL_X_G0066", resourceCulture);
            }
        }
        
        public static string LBL_X_G0067 {
            get {
                return ResourceManager.GetString("LBL_X_G0067", resourceCulture);
            }
        }
        
        public static string LBL_X_G0068 {
            get {
                return ResourceManager.GetString("LBL_X_G0068", resourceCulture);
            }
        }
        
        public static string LBL_X_G0069 {
            get {
                return ResourceManager.GetString("LBL_X_G0069", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0006 {
            get {
                return ResourceManager.GetString("LBL_Y_A0006", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0007 {
            get {
                return ResourceManager.GetString("LBL_Y_A0007", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0009 {
            get {
                return ResourceManager.GetString("LBL_Y_A0009", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0010 {
            get {
                return ResourceManager.GetString("LBL_Y_A0010", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0012 {
            get {
                return ResourceManager.GetString("LBL_Y_A0012", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0013 {
            get {
                return ResourceManager.GetString("LBL_Y_A0013", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0014 {
            get {
                return ResourceManager.GetString("LBL_Y_A0014", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0015 {
            get {
                return ResourceManager.GetString("LBL_Y_A0015", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0016 {
            get {
                return ResourceManager.GetString("LBL_Y_A0016", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0017 {
            get {
                return ResourceManager.GetString("LBL_Y_A0017", resourceCulture);
            }
        }
        
        public static string LBL_Y_A0018 {
            get {
                return ResourceManager.GetString("LBL_Y_A0018", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0001 {
            get {
                return ResourceManager.GetString("LBL_Z_A0001", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0002 {
            get {
                return ResourceManager.GetString("LBL_Z_A0002", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0003 {
            get {
                return ResourceManager.GetString("LBL_Z_A0003", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0004 {
            get {
                return ResourceManager.GetString("LBL_Z_A0004", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0005 {
            get {
                return ResourceManager.GetString("LBL_Z_A0005", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0006 {
            get {
                return ResourceManager.GetString("LBL_Z_A0006", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0007 {
            get {
                return ResourceManager.GetString("LBL_Z_A0007", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0008 {
            get {
                return ResourceManager.GetString("LBL_Z_A0008", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0009 {
            get {
                return ResourceManager.GetString("LBL_Z_A0009", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0010 {
            get {
                return ResourceManager.GetString("LBL_Z_A0010", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0011 {
            get {
                return ResourceManager.GetString("LBL_Z_A0011", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0013 {
            get {
                return ResourceManager.GetString("LBL_Z_A0013", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0015 {
            get {
                return ResourceManager.GetString("LBL_Z_A0015", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0016 {
            get {
                return ResourceManager.GetString("LBL_Z_A0016", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0018 {
            get {
                return ResourceManager.GetString("LBL_Z_A0018", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0019 {
            get {
                return ResourceManager.GetString("LBL_Z_A0019", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0020 {
            get {
                return ResourceManager.GetString("LBL_Z_A0020", resourceCulture);
            }
        }
        
        public static string LBL_Z_A0022 {
            get {
                return ResourceManager.GetString("LBL_Z_A0022", resourceCulture);
            }
        }
        
        public static string LBL_Z_B0002 {
            get {
                return ResourceManager.GetString("LBL_Z_B0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_A0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_A0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_A0002 {
            get {
                return ResourceManager.GetString("LBL_ZZ_A0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0002 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0003 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0003", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0004 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0004", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0005 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0005", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0006 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0006", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0007 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0007", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0008 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0008", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0009 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0009", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0010 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0010", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0011 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0011", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0012 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0012", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0013 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0013", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0014 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0014", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0015 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0015", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0016 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0016", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0017 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0017", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0018 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0018", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0019 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0019", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0020 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0020", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0021 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0021", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0022 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0022", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0023 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0023", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0024 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0024", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0025 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0025", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0026 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0026", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0027 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0027", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0028 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0028", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0029 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0029", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0030 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0030", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0031 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0031", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0032 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0032", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0033 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0033", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0034 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0034", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0035 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0035", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0036 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0036", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0037 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0037", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0038 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0038", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0039 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0039", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0040 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0040", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0041 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0041", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0042 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0042", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0043 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0043", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0044 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0044", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0045 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0045", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0046 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0046", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0047 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0047", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0048 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0048", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0049 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0049", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_B0050 {
            get {
                return ResourceManager.GetString("LBL_ZZ_B0050", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_C0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_C0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_D0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_D0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_D0002 {
            get {
                return ResourceManager.GetString("LBL_ZZ_D0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_D0003 {
            get {
                return ResourceManager.GetString("LBL_ZZ_D0003", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_D0004 {
            get {
                return ResourceManager.GetString("LBL_ZZ_D0004", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_D0005 {
            get {
                return ResourceManager.GetString("LBL_ZZ_D0005", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_D0006 {
            get {
                return ResourceManager.GetString("LBL_ZZ_D0006", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_D0007 {
            get {
                return ResourceManager.GetString("LBL_ZZ_D0007", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_D0008 {
            get {
                return ResourceManager.GetString("LBL_ZZ_D0008", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_E0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_E0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_E0002 {
            get {
                return ResourceManager.GetString("LBL_ZZ_E0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_E0003 {
            get {
                return ResourceManager.GetString("LBL_ZZ_E0003", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_E0004 {
            get {
                return ResourceManager.GetString("LBL_ZZ_E0004", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_F0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_F0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_F0002 {
            get {
                return ResourceManager.GetString("LBL_ZZ_F0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_G0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_G0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_G0002 {
            get {
                return ResourceManager.GetString("LBL_ZZ_G0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_G0003 {
            get {
                return ResourceManager.GetString("LBL_ZZ_G0003", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_G0004 {
            get {
                return ResourceManager.GetString("LBL_ZZ_G0004", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_G0005 {
            get {
                return ResourceManager.GetString("LBL_ZZ_G0005", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_G0006 {
            get {
                return ResourceManager.GetString("LBL_ZZ_G0006", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0002 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0003 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0003", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0004 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0004", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0005 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0005", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0006 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0006", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0007 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0007", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0008 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0008", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0009 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0009", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0010 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0010", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_H0011 {
            get {
                return ResourceManager.GetString("LBL_ZZ_H0011", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_J0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_J0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_J0002 {
            get {
                return ResourceManager.GetString("LBL_ZZ_J0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_J0003 {
            get {
                return ResourceManager.GetString("LBL_ZZ_J0003", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_J0004 {
            get {
                return ResourceManager.GetString("LBL_ZZ_J0004", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_J0005 {
            get {
                return ResourceManager.GetString("LBL_ZZ_J0005", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_K0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_K0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_K0002 {
            get {
                return ResourceManager.GetString("LBL_ZZ_K0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_K0003 {
            get {
                return ResourceManager.GetString("LBL_ZZ_K0003", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_K0004 {
            get {
                return ResourceManager.GetString("LBL_ZZ_K0004", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_K0005 {
            get {
                return ResourceManager.GetString("LBL_ZZ_K0005", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0001 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0001", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0002 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0002", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0003 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0003", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0004 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0004", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0005 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0005", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0006 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0006", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0007 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0007", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0008 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0008", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0009 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0009", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0010 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0010", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0011 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0011", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0012 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0012", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0013 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0013", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0014 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0014", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0015 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0015", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0016 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0016", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0017 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0017", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0018 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0018", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0019 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0019", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0020 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0020", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0021 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0021", resourceCulture);
            }
        }
        
        public static string LBL_ZZ_L0022 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0022", resourceCulture);
            }
        }
    }
}
