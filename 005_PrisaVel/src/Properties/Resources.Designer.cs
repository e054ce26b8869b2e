namespace PrisaVel.Properties {
    public partial class Resources {
        
        public static string LBL_AE_F0001 {
            get {
                return ResourceManager.GetString("LBL_AE_F0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0002 {
            get {
                return ResourceManager.GetString("LBL_AE_F0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0003 {
            get {
                return ResourceManager.GetString("LBL_AE_F0003", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0004 {
            get {
                return ResourceManager.GetString("LBL_AE_F0004", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0005 {
            get {
                return ResourceManager.GetString("LBL_AE_F0005", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0006 {
            get {
                return ResourceManager.GetString("LBL_AE_F0006", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0007 {
            get {
                return ResourceManager.GetString("LBL_AE_F0007", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0008 {
            get {
                return ResourceManager.GetString("LBL_AE_F0008", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0009 {
            get {
                return ResourceManager.GetString("LBL_AE_F0009", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0010 {
            get {
                return ResourceManager.GetString("LBL_AE_F0010", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0011 {
            get {
                return ResourceManager.GetString("LBL_AE_F0011", resourceCulture);
            }
        }
        
        public static string LBL_AE_F0012 {
            get {
                return ResourceManager.GetString("LBL_AE_F0012", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0001 {
            get {
                return ResourceManager.GetString("LBL_AE_G0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0002 {
            get {
                return ResourceManager.GetString("LBL_AE_G0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0003 {
            get {
                return ResourceManager.GetString("LBL_AE_G0003", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0004 {
            get {
                return ResourceManager.GetString("LBL_AE_G0004", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0005 {
            get {
                return ResourceManager.GetString("LBL_AE_G0005", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0006 {
            get {
                return ResourceManager.GetString("LBL_AE_G0006", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0007 {
            get {
                return ResourceManager.GetString("LBL_AE_G0007", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0008 {
            get {
                return ResourceManager.GetString("LBL_AE_G0008", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0009 {
            get {
                return ResourceManager.GetString("LBL_AE_G0009", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0010 {
            get {
                return ResourceManager.GetString("LBL_AE_G0010", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0011 {
            get {
                return ResourceManager.GetString("LBL_AE_G0011", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0012 {
            get {
                return ResourceManager.GetString("LBL_AE_G0012", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0013 {
            get {
                return ResourceManager.GetString("LBL_AE_G0013", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0014 {
            get {
                return ResourceManager.GetString("LBL_AE_G0014", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0015 {
            get {
                return ResourceManager.GetString("LBL_AE_G0015", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0016 {
            get {
                return ResourceManager.GetString("LBL_AE_G0016", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0018 {
            get {
                return ResourceManager.GetString("LBL_AE_G0018", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0019 {
            get {
                return ResourceManager.GetString("LBL_AE_G0019", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0020 {
            get {
                return ResourceManager.GetString("LBL_AE_G0020", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0021 {
            get {
                return ResourceManager.GetString("LBL_AE_G0021", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0022 {
            get {
                return ResourceManager.GetString("LBL_AE_G0022", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0023 {
            get {
                return ResourceManager.GetString("LBL_AE_G0023", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0024 {
            get {
                return ResourceManager.GetString("LBL_AE_G0024", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0025 {
            get {
                return ResourceManager.GetString("LBL_AE_G0025", resourceCulture);
            }
        }
        
        public static string LBL_AE_G0026 {
            get {
                return ResourceManager.GetString("LBL_AE_G0026", resourceCulture);
            }
        }
        
        public static string LBL_AE_H0001 {
            get {
                return ResourceManager.GetString("LBL_AE_H0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_H0002 {
            get {
                return ResourceManager.GetString("LBL_AE_H0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_H0003 {
            get {
                return ResourceManager.GetString("LBL_AE_H0003", resourceCulture);
            }
        }
        
        public static string LBL_AE_H0004 {
            get {
                return ResourceManager.GetString("LBL_AE_H0004", resourceCulture);
            }
        }
        
        public static string LBL_AE_H0005 {
            get {
                return ResourceManager.GetString("LBL_AE_H0005", resourceCulture);
            }
        }
        
        public static string LBL_AE_H0006 {
            get {
                return ResourceManager.GetString("LBL_AE_H0006", resourceCulture);
            }
        }
        
        public static string LBL_AE_H0007 {
            get {
                return ResourceManager.GetString("LBL_AE_H0007", resourceCulture);
            }
        }
        
        public static string LBL_AE_H0008 {
            get {
                return ResourceManager.GetString("LBL_AE_H0008", resourceCulture);
            }
        }
        
        public static string LBL_AE_I0001 {
            get {
                return ResourceManager.GetString("LBL_AE_I0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_I0002 {
            get {
                return ResourceManager.GetString("LBL_AE_I0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_I0003 {
            get {
                return ResourceManager.GetString("LBL_AE_I0003", resourceCulture);
            }
        }
        
        public static string LBL_AE_I0004 {
            get {
                return ResourceManager.GetString("LBL_AE_I0004", resourceCulture);
            }
        }
        
        public static string LBL_AE_I0005 {
            get {
                return ResourceManager.GetString("LBL_AE_I0005", resourceCulture);
            }
        }
        
        public static string LBL_AE_I0006 {
            get {
                return ResourceManager.GetString("LBL_AE_I0006", resourceCulture);
            }
        }
        
        public static string LBL_AE_I0007 {
            get {
                return ResourceManager.GetString("LBL_AE_I0007", resourceCulture);
            }
        }
        
        public static string LBL_AE_I0008 {
            get {
                return ResourceManager.GetString("LBL_AE_I0008", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0001 {
            get {
                return ResourceManager.GetString("LBL_AE_J0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0002 {
            get {
                return ResourceManager.GetString("LBL_AE_J0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0004 {
            get {
                return ResourceManager.GetString("LBL_AE_J0004", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0005 {
            get {
                return ResourceManager.GetString("LBL_AE_J0005", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0020 {
            get {
                return ResourceManager.GetString("LBL_AE_J0020", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0021 {
            get {
                return ResourceManager.GetString("LBL_AE_J0021", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0022 {
            get {
                return ResourceManager.GetString("LBL_AE_J0022", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0023 {
            get {
                return ResourceManager.GetString("LBL_AE_J0023", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0024 {
            get {
                return ResourceManager.GetString("LBL_AE_J0024", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0025 {
            get {
                return ResourceManager.GetString("LBL_AE_J0025", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0032 {
            get {
                return ResourceManager.GetString("LBL_AE_J0032", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0033 {
            get {
                return ResourceManager.GetString("LBL_AE_J0033", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0034 {
            get {
                return ResourceManager.GetString("LBL_AE_J0034", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0035 {
            get {
                return ResourceManager.GetString("LBL_AE_J0035", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0036 {
            get {
                return ResourceManager.GetString("LBL_AE_J0036", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0037 {
            get {
                return ResourceManager.GetString("LBL_AE_J0037", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0038 {
            get {
                return ResourceManager.GetString("LBL_AE_J0038", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0039 {
            get {
                return ResourceManager.GetString("LBL_AE_J0039", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0040 {
            get {
                return ResourceManager.GetString("LBL_AE_J0040", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0041 {
            get {
                return ResourceManager.GetString("LBL_AE_J0041", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0042 {
            get {
                return ResourceManager.GetString("LBL_AE_J0042", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0043 {
            get {
                return ResourceManager.GetString("LBL_AE_J0043", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0044 {
            get {
                return ResourceManager.GetString("LBL_AE_J0044", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0045 {
            get {
                return ResourceManager.GetString("LBL_AE_J0045", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0046 {
            get {
                return ResourceManager.GetString("LBL_AE_J0046", resourceCulture);
            }
        }
        
        public static string LBL_AE_J0047 {
            get {
                return ResourceManager.GetString("LBL_AE_J0047", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0001 {
            get {
                return ResourceManager.GetString("LBL_AE_K0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0002 {
            get {
                return ResourceManager.GetString("LBL_AE_K0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0003 {
            get {
                return ResourceManager.GetString("LBL_AE_K0003", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0004 {
            get {
                return ResourceManager.GetString("LBL_AE_K0004", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0005 {
            get {
                return ResourceManager.GetString("LBL_AE_K0005", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0006 {
            get {
                return ResourceManager.GetString("LBL_AE_K0006", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0007 {
            get {
                return ResourceManager.GetString("LBL_AE_K0007", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0008 {
            get {
                return ResourceManager.GetString("LBL_AE_K0008", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0009 {
            get {
                return ResourceManager.GetString("LBL_AE_K0009", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0010 {
            get {
                return ResourceManager.GetString("LBL_AE_K0010", resourceCulture);
            }
        }
        
        public static string LBL_AE_K0011 {
            get {
                return ResourceManager.GetString("LBL_AE_K0011", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0001 {
            get {
                return ResourceManager.GetString("LBL_AE_L0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0002 {
            get {
                return ResourceManager.GetString("LBL_AE_L0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0003 {
            get {
                return ResourceManager.GetString("LBL_AE_L0003", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0004 {
            get {
                return ResourceManager.GetString("LBL_AE_L0004", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0005 {
            get {
                return ResourceManager.GetString("LBL_AE_L0005", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0006 {
            get {
                return ResourceManager.GetString("LBL_AE_L0006", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0007 {
            get {
                return ResourceManager.GetString("LBL_AE_L0007", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0008 {
            get {
                return ResourceManager.GetString("LBL_AE_L0008", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0009 {
            get {
                return ResourceManager.GetString("LBL_AE_L0009", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0010 {
            get {
                return ResourceManager.GetString("LBL_AE_L0010", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0011 {
            get {
                return ResourceManager.GetString("LBL_AE_L0011", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0012 {
            get {
                return ResourceManager.GetString("LBL_AE_L0012", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0013 {
            get {
                return ResourceManager.GetString("LBL_AE_L0013", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0014 {
            get {
                return ResourceManager.GetString("LBL_AE_L0014", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0015 {
            get {
                return ResourceManager.GetString("LBL_AE_L0015", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0016 {
            get {
                return ResourceManager.GetString("LBL_AE_L0016", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0017 {
            get {
                return ResourceManager.GetString("LBL_AE_L0017", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0018 {
            get {
                return ResourceManager.GetString("LBL_AE_L0018", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0019 {
            get {
                return ResourceManager.GetString("LBL_AE_L0019", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0020 {
            get {
                return ResourceManager.GetString("LBL_AE_L0020", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0021 {
            get {
                return ResourceManager.GetString("LBL_AE_L0021", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0022 {
            get {
                return ResourceManager.GetString("LBL_AE_L0022", resourceCulture);
            }
        }
        
        public static string LBL_AE_L0023 {
            get {
                return ResourceManager.GetString("LBL_AE_L0023", resourceCulture);
            }
        }
        
        public static string LBL_AE_M0001 {
            get {
                return ResourceManager.GetString("LBL_AE_M0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_M0002 {
            get {
                return ResourceManager.GetString("LBL_AE_M0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_M0005 {
            get {
                return ResourceManager.GetString("LBL_AE_M0005", resourceCulture);
            }
        }
        
        public static string LBL_AE_N0001 {
            get {
                return ResourceManager.GetString("LBL_AE_N0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_N0002 {
            get {
                return ResourceManager.GetString("LBL_AE_N0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_N0003 {
            get {
                return ResourceManager.GetString("LBL_AE_N0003", resourceCulture);
            }
        }
        
        public static string LBL_AE_N0004 {
            get {
                return ResourceManager.GetString("LBL_AE_N0004", resourceCulture);
            }
        }
        
        public static string LBL_AE_P0001 {
            get {
                return ResourceManager.GetString("LBL_AE_P0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_P0002 {
            get {
                return ResourceManager.GetString("LBL_AE_P0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_P0003 {
            get {
                return ResourceManager.GetString("LBL_AE_P0003", resourceCulture);
            }
        }
        
        public static string LBL_AE_P0004 {
            get {
                return ResourceManager.GetString("LBL_AE_P0004", resourceCulture);
            }
        }
        
        public static string LBL_AE_P0005 {
            get {
                return ResourceManager.GetString("LBL_AE_P0005", resourceCulture);
            }
        }
        
        public static string LBL_AE_P0006 {
            get {
                return ResourceManager.GetString("LBL_AE_P0006", resourceCulture);
            }
        }
        
        public static string LBL_AE_P0007 {
            get {
                return ResourceManager.GetString("LBL_AE_P0007", resourceCulture);
            }
        }
        
        public static string LBL_AE_P0008 {
            get {
                return ResourceManager.GetString("LBL_AE_P0008", resourceCulture);
            }
        }
        
        public static string LBL_AE_Q0001 {
            get {
                return ResourceManager.GetString("LBL_AE_Q0001", resourceCulture);
            }
        }
        
        public static string LBL_AE_Q0002 {
            get {
                return ResourceManager.GetString("LBL_AE_Q0002", resourceCulture);
            }
        }
        
        public static string LBL_AE_Q0003 {
            get {
                return ResourceManager.GetString("LBL_AE_Q0003", resourceCulture);
            }
        }
        
        public static string LBL_AE_Q0004 {
            get {
                return ResourceManager.GetString("LBL_AE_Q0004", resourceCulture);
            }
        }
        
        public static string LBL_AE_Q0005 {
            get {
                return ResourceManager.GetString("LBL_AE_Q0005", resourceCulture);
            }
        }
        
        public static string LBL_AE_Q0006 {
            get {
                return ResourceManager.GetString("LBL_AE_Q0006", resourceCulture);
            }
        }
        
        public static string LBL_AE_Q0007 {
            get {
                return ResourceManager.GetString("LBL_AE_Q0007", resourceCulture);
            }
        }
        
        public static string LBL_AE_Q0008 {
            get {
                return ResourceManager.GetString("LBL_AE_Q0008", resourceCulture);
            }
        }
        
        public static string LBL_AE_Q0009 {
            get {
                return ResourceManager.GetString("LBL_AE_Q0009", resourceCulture);
            }
        }
        
        public static string LBL_AE_Q0010 {
            get {
                return ResourceManager.GetString("LBL_AE_Q0010", resourceCulture);
            }
        }
        
        public static string LBL_AG_A0001 {
            get {
                return ResourceManager.GetString("LBL_AG_A0001", resourceCulture);
            }
        }
        
        public static string LBL_AG_B0001 {
            get {
                return ResourceManager.GetString("LBL_AG_B0001", resourceCulture);
            }
        }
        
        public static string LBL_AG_B0002 {
            get {
                return ResourceManager.GetString("LBL_AG_B0002", resourceCulture);
            }
        }
        
        public static string LBL_AG_B0003 {
            get {
                return ResourceManager.GetString("LBL_AG_B0003", resourceCulture);
            }
        }
        
        public static string LBL_AG_B0004 {
            get {
                return ResourceManager.GetString("LBL_AG_B0004", resourceCulture);
            }
        }
        
        public static string LBL_AG_B0005 {
            get {
                return ResourceManager.GetString("LBL_AG_B0005", resourceCulture);
            }
        }
        
        public static string LBL_AG_B0006 {
            get {
                return ResourceManager.GetString("LBL_AG_B0006", resourceCulture);
            }
        }
        
        public static string LBL_AG_B0007 {
            get {
                return ResourceManager.GetString("LBL_AG_B0007", resourceCulture);
            }
        }
        
        public static string LBL_AG_B0008 {
            get {
                return ResourceManager.GetString("LBL_AG_B0008", resourceCulture);
            }
        }
        
        public static string LBL_AG_B0009 {
            get {
                return ResourceManager.GetString("LBL_AG_B0009", resourceCulture);
            }
        }
        
        public static string LBL_AG_B0010 {
            get {
                return ResourceManager.GetString("LBL_AG_B0010", resourceCulture);
            }
        }
        
        public static string LBL_AG_C0001 {
            get {
                return ResourceManager.GetString("LBL_AG_C0001", resourceCulture);
            }
        }
        
        public static string LBL_AG_C0002 {
            get {
                return ResourceManager.GetString("LBL_AG_C0002", resourceCulture);
            }
        }
        
        public static string LBL_AG_C0003 {
            get {
                return ResourceManager.GetString("LBL_AG_C0003", resourceCulture);
            }
        }
        
        public static string LBL_AG_D0001 {
            get {
                return ResourceManager.GetString("LBL_AG_D0001", resourceCulture);
            }
        }
        
        public static string LBL_AG_E0001 {
            get {
                return ResourceManager.GetString("LBL_AG_E0001", resourceCulture);
            }
        }
        
        public static string LBL_AG_E0002 {
            get {
                return ResourceManager.GetString("LBL_AG_E0002", resourceCulture);
            }
        }
        
        public static string LBL_AG_F0001 {
            get {
                return ResourceManager.GetString("LBL_AG_F0001", resourceCulture);
            }
        }
        
        public static string LBL_AG_F0002 {
            get {
                return ResourceManager.GetString("LBL_AG_F0002", resourceCulture);
            }
        }
        
        public static string LBL_B_A0004 {
            get {
                return ResourceManager.GetString("LBL_B_A0004", resourceCulture);
            }
        }
        
        public static string LBL_B_A0005 {
            get {
                return ResourceManager.GetString("LBL_B_A0005", resourceCulture);
            }
        }
        
        public static string LBL_B_A0006 {
            get {
                return ResourceManager.GetString("LBL_B_A0006", resourceCulture);
            }
        }
        
        public static string LBL_B_A0007 {
            get {
                return ResourceManager.GetString("LBL_B_A0007", resourceCulture);
            }
        }
        
        public static string LBL_B_A0008 {
            get {
                return ResourceManager.GetString("LBL_B_A0008", resourceCulture);
            }
        }
        
        public static string LBL_B_A0009 {
            get {
                return ResourceManager.GetString("LBL_B_A0009", resourceCulture);
            }
        }
        
        public static string LBL_B_A0010 {
            get {
                return ResourceManager.GetString("LBL_B_A0010", resourceCulture);
            }
        }
        
        public static string LBL_B_D0001 {
            get {
                return ResourceManager.GetString("LBL_B_D0001", resourceCulture);
            }
        }
        
        public static string LBL_B_E0001 {
            get {
                return ResourceManager.GetString("LBL_B_E0001", resourceCulture);
            }
        }
        
        public static string LBL_B_F0001 {
            get {
                return ResourceManager.GetString("LBL_B_F0001", resourceCulture);
            }
        }
        
        public static string LBL_C_D0001 {
            get {
                return ResourceManager.GetString("LBL_C_D0001", resourceCulture);
            }
        }
        
        public static string LBL_D_A0001 {
            get {
                return ResourceManager.GetString("LBL_D_A0001", resourceCulture);
            }
        }
        
        public static string LBL_D_A0002 {
            get {
                return ResourceManager.GetString("LBL_D_A0002", resourceCulture);
            }
        }
        
        public static string LBL_D_A0003 {
            get {
                return ResourceManager.GetString("LBL_D_A0003", resourceCulture);
            }
        }
        
        public static string LBL_D_A0004 {
            get {
                return ResourceManager.GetString("LBL_D_A0004", resourceCulture);
            }
        }
        
        public static string LBL_D_A0005 {
            get {
                return ResourceManager.GetString("LBL_D_A0005", resourceCulture);
            }
        }
        
        public static string LBL_D_A0006 {
            get {
                return ResourceManager.GetString("LBL_D_A0006", resourceCulture);
            }
        }
        
        public static string LBL_D_A0007 {
            get {
                return ResourceManager.GetString("LBL_D_A0007", resourceCulture);
            }
        }
        
        public static string LBL_D_A0008 {
            get {
                return ResourceManager.GetString("LBL_D_A0008", resourceCulture);
            }
        }
        
        public static string LBL_D_A0009 {
            get {
                return ResourceManager.GetString("LBL_D_A0009", resourceCulture);
            }
        }
        
        public static string LBL_D_A0010 {
            get {
                return ResourceManager.GetString("LBL_D_A0010", resourceCulture);
            }
        }
        
        public static string LBL_D_A0011 {
            get {
                return ResourceManager.GetString("LBL_D_A0011", resourceCulture);
            }
        }
        
        public static string LBL_D_A0012 {
            get {
                return ResourceManager.GetString("LBL_D_A0012", resourceCulture);
            }
        }
        
        public static string LBL_D_A0013 {
            get {
                return ResourceManager.GetString("LBL_D_A0013", resourceCulture);
            }
        }
        
        public static string LBL_D_A0014 {
            get {
                return ResourceManager.GetString("LBL_D_A0014", resourceCulture);
            }
        }
        
        public static string LBL_D_A0015 {
            get {
                return ResourceManager.GetString("LBL_D_A0015", resourceCulture);
            }
        }
        
        public static string LBL_D_A0016 {
            get {
                return ResourceManager.GetString("LBL_D_A0016", resourceCulture);
            }
        }
        
        public static string LBL_D_A0017 {
            get {
                return ResourceManager.GetString("LBL_D_A0017", resourceCulture);
            }
        }
        
        public static string LBL_D_B0005 {
            get {
                return ResourceManager.GetString("LBL_D_B0005", resourceCulture);
            }
        }
        
        public static string LBL_E_A0001 {
            get {
                return ResourceManager.GetString("LBL_E_A0001", resourceCulture);
            }
        }
        
        public static string LBL_E_A0002 {
            get {
                return ResourceManager.GetString("LBL_E_A0002", resourceCulture);
            }
        }
        
        public static string LBL_E_A0004 {
            get {
                return ResourceManager.GetString("LBL_E_A0004", resourceCulture);
            }
        }
        
        public static string LBL_E_B0001 {
            get {
                return ResourceManager.GetString("LBL_E_B0001", resourceCulture);
            }
        }
        
        public static string LBL_E_B0002 {
            get {
                return ResourceManager.GetString("LBL_E_B0002", resourceCulture);
            }
        }
        
        public static string LBL_E_B0003 {
            get {
                return ResourceManager.GetString("LBL_E_B0003", resourceCulture);
            }
        }
        
        public static string LBL_G_A0005 {
            get {
                return ResourceManager.GetString("LBL_G_A0005", resourceCulture);
            }
        }
        
        public static string LBL_G_A0008 {
            get {
                return ResourceManager.GetString("LBL_G_A0008", resourceCulture);
            }
        }
        
        public static string LBL_G_A0010 {
            get {
                return ResourceManager.GetString("LBL_G_A0010", resourceCulture);
            }
        }
        
        public static string LBL_G_A0011 {
            get {
                return ResourceManager.GetString("LBL_G_A0011", resourceCulture);
            }
        }
        
        public static string LBL_G_A0012 {
            get {
                return ResourceManager.GetString("LBL_G_A0012", resourceCulture);
            }
        }
        
        public static string LBL_G_A0013 {
            get {
                return ResourceManager.GetString("LBL_G_A0013", resourceCulture);
            }
        }
        
        public static string LBL_G_A0014 {
            get {
                return ResourceManager.GetString("LBL_G_A0014", resourceCulture);
            }
        }
        
        public static string LBL_G_A0015 {
            get {
                return ResourceManager.GetString("LBL_G_A0015", resourceCulture);
            }
        }
        
        public static string LBL_G_A0016 {
            get {
                return ResourceManager.GetString("LBL_G_A0016", resourceCulture);
            }
        }
        
        public static string LBL_G_A0017 {
            get {
                return ResourceManager.GetString("LBL_G_A0017", resourceCulture);
            }
        }
        
        public static string LBL_G_A0018 {
            get {
                return ResourceManager.GetString("LBL_G_A0018", resourceCulture);
            }
        }
        
        public static string LBL_G_A0019 {
            get {
                return ResourceManager.GetString("LBL_G_A0019", resourceCulture);
            }
        }
        
        public static string LBL_G_A0020 {
            get {
                return ResourceManager.GetString("LBL_G_A0020", resourceCulture);
            }
        }
        
        public static string LBL_G_A0023 {
            get {
                return ResourceManager.GetString("LBL_G_A0023", resourceCulture);
            }
        }
        
        public static string LBL_G_A0024 {
            get {
                return ResourceManager.GetString("LBL_G_A0024", resourceCulture);
            }
        }
        
        public static string LBL_G_A0025 {
            get {
                return ResourceManager.GetString("LBL_G_A0025", resourceCulture);
            }
        }
        
        public static string LBL_G_A0026 {
            get {
                return ResourceManager.GetString("LBL_G_A0026", resourceCulture);
            }
        }
        
        public static string LBL_G_A0027 {
            get {
                return ResourceManager.GetString("LBL_G_A0027", resourceCulture);
            }
        }
        
        public static string LBL_G_A0032 {
            get {
                return ResourceManager.GetString("LBL_G_A0032", resourceCulture);
            }
        }
        
        public static string LBL_G_A0033 {
            get {
                return ResourceManager.GetString("LBL_G_A0033", resourceCulture);
            }
        }
        
        public static string LBL_G_A0034 {
            get {
                return ResourceManager.GetString("LBL_G_A0034", resourceCulture);
            }
        }
        
        public static string LBL_G_A0035 {
            get {
                return ResourceManager.GetString("LBL_G_A0035", resourceCulture);
            }
        }
        
        public static string LBL_G_A0036 {
            get {
                return ResourceManager.GetString("LBL_G_A0036", resourceCulture);
            }
        }
        
        public static string LBL_G_A0037 {
            get {
                return ResourceManager.GetString("LBL_G_A0037", resourceCulture);
            }
        }
        
        public static string LBL_G_A0038 {
            get {
                return ResourceManager.GetString("LBL_G_A0038", resourceCulture);
            }
        }
        
        public static string LBL_G_A0039 {
            get {
                return ResourceManager.GetString("LBL_G_A0039", resourceCulture);
            }
        }
        
        public static string LBL_G_A0040 {
            get {
                return ResourceManager.GetString("LBL_G_A0040", resourceCulture);
            }
        }
        
        public static string LBL_G_A0041 {
            get {
                return ResourceManager.GetString("LBL_G_A0041", resourceCulture);
            }
        }
        
        public static string LBL_G_A0042 {
            get {
                return ResourceManager.GetString("LBL_G_A0042", resourceCulture);
            }
        }
        
        public static string LBL_G_A0043 {
            get {
                return ResourceManager.GetString("LBL_G_A0043", resourceCulture);
            }
        }
        
        public static string LBL_G_A0044 {
            get {
                return ResourceManager.GetString("LBL_G_A0044", resourceCulture);
            }
        }
        
        public static string LBL_G_A0045 {
            get {
                return ResourceManager.GetString("LBL_G_A0045", resourceCulture);
            }
        }
        
        public static string LBL_G_A0046 {
            get {
                return ResourceManager.GetString("LBL_G_A0046", resourceCulture);
            }
        }
    }
}
