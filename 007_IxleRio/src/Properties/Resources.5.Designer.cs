namespace IxleRio.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        public static string MSG_AB0021 {
            get {
                return ResourceManager.GetString("MSG_AB0021", resourceCulture);
            }
        }
      
        public static string MSG_AB0022 {
            get {
                return ResourceManager.GetString("MSG_AB0022", resourceCulture);
            }
        }
      
        public static string MSG_AB0023 {
            get {
                return ResourceManager.GetString("MSG_AB0023", resourceCulture);
            }
        }
      
        public static string MSG_AB0025 {
            get {
                return ResourceManager.GetString("MSG_AB0025", resourceCulture);
            }
        }
      
        public static string MSG_AB0026 {
            get {
                return ResourceManager.GetString("MSG_AB0026", resourceCulture);
            }
        }
      
        public static string MSG_AB0027 {
            get {
                return ResourceManager.GetString("MSG_AB0027", resourceCulture);
            }
        }
      
        public static string MSG_AB0028 {
            get {
                return ResourceManager.GetString("MSG_AB0028", resourceCulture);
            }
        }
      
        public static string MSG_AB0029 {
            get {
                return ResourceManager.GetString("MSG_AB0029", resourceCulture);
            }
        }
      
        public static string MSG_AB0030 {
            get {
                return ResourceManager.GetString("MSG_AB0030", resourceCulture);
            }
        }
      
        public static string MSG_AB0031 {
            get {
                return ResourceManager.GetString("MSG_AB0031", resourceCulture);
            }
        }
      
        public static string MSG_AB0032 {
            get {
                return ResourceManager.GetString("MSG_AB0032", resourceCulture);
            }
        }
      
        public static string MSG_AB0033 {
            get {
                return ResourceManager.GetString("MSG_AB0033", resourceCulture);
            }
        }
      
        public static string MSG_AB0034 {
            get {
                return ResourceManager.GetString("MSG_AB0034", resourceCulture);
            }
        }
      
        public static string MSG_AB0035 {
            get {
                return ResourceManager.GetString("MSG_AB0035", resourceCulture);
            }
        }
      
        public static string MSG_AB0036 {
            get {
                return ResourceManager.GetString("MSG_AB0036", resourceCulture);
            }
        }
      
        public static string MSG_AB0037 {
            get {
                return ResourceManager.GetString("MSG_AB0037", resourceCulture);
            }
        }
      
        public static string MSG_AB0038 {
            get {
                return ResourceManager.GetString("MSG_AB0038", resourceCulture);
            }
        }
      
        public static string MSG_AC0003 {
            get {
                return ResourceManager.GetString("MSG_AC0003", resourceCulture);
            }
        }
      
        public static string MSG_AC0004 {
            get {
                return ResourceManager.GetString("MSG_AC0004", resourceCulture);
            }
        }
      
        public static string MSG_AC0005 {
            get {
                return ResourceManager.GetString("MSG_AC0005", resourceCulture);
            }
        }
      
        public static string MSG_AC0006 {
            get {
                return ResourceManager.GetString("MSG_AC0006", resourceCulture);
            }
        }
      
        public static string MSG_AC0007 {
            get {
                return ResourceManager.GetString("MSG_AC0007", resourceCulture);
            }
        }
      
        public static string MSG_AC0009 {
            get {
                return ResourceManager.GetString("MSG_AC0009", resourceCulture);
            }
        }
      
        public static string MSG_AC0010 {
            get {
                return ResourceManager.GetString("MSG_AC0010", resourceCulture);
            }
        }
      
        public static string MSG_AC0011 {
            get {
                return ResourceManager.GetString("MSG_AC0011", resourceCulture);
            }
        }
      
        public static string MSG_AC0012 {
            get {
                return ResourceManager.GetString("MSG_AC0012", resourceCulture);
            }
        }
      
        public static string MSG_AC0013 {
            get {
                return ResourceManager.GetString("MSG_AC0013", resourceCulture);
            }
        }
      
        public static string MSG_AC0014 {
            get {
                return ResourceManager.GetString("MSG_AC0014", resourceCulture);
            }
        }
      
        public static string MSG_AC0015 {
            get {
                return ResourceManager.GetString("MSG_AC0015", resourceCulture);
            }
        }
      
        public static string MSG_AC0016 {
            get {
                return ResourceManager.GetString("MSG_AC0016", resourceCulture);
            }
        }
      
        public static string MSG_AC0017 {
            get {
                return ResourceManager.GetString("MSG_AC0017", resourceCulture);
            }
        }
      
        public static string MSG_AC0018 {
            get {
                return ResourceManager.GetString("MSG_AC0018", resourceCulture);
            }
        }
      
        public static string MSG_AD0001 {
            get {
                return ResourceManager.GetString("MSG_AD0001", resourceCulture);
            }
        }
      
        public static string MSG_AD0002 {
            get {
                return ResourceManager.GetString("MSG_AD0002", resourceCulture);
            }
        }
      
        public static string MSG_AD0003 {
            get {
                return ResourceManager.GetString("MSG_AD0003", resourceCulture);
            }
        }
      
        public static string MSG_AD0004 {
            get {
                return ResourceManager.GetString("MSG_AD0004", resourceCulture);
            }
        }
      
        public static string MSG_AE0001 {
            get {
                return ResourceManager.GetString("MSG_AE0001", resourceCulture);
            }
        }
      
        public static string MSG_AE0002 {
            get {
                return ResourceManager.GetString("MSG_AE0002", resourceCulture);
            }
        }
      
        public static string MSG_AE0003 {
            get {
                return ResourceManager.GetString("MSG_AE0003", resourceCulture);
            }
        }
      
        public static string MSG_AE0004 {
            get {
                return ResourceManager.GetString("MSG_AE0004", resourceCulture);
            }
        }
      
        public static string MSG_AE0005 {
            get {
                return ResourceManager.GetString("MSG_AE0005", resourceCulture);
            }
        }
      
        public static string MSG_AE0006 {
            get {
                return ResourceManager.GetString("MSG_AE0006", resourceCulture);
            }
        }
      
        public static string MSG_AE0007 {
            get {
                return ResourceManager.GetString("MSG_AE0007", resourceCulture);
            }
        }
      
        public static string MSG_AE0008 {
            get {
                return ResourceManager.GetString("MSG_AE0008", resourceCulture);
            }
        }
      
        public static string MSG_AE0011 {
            get {
                return ResourceManager.GetString("MSG_AE0011", resourceCulture);
            }
        }
      
        public static string MSG_AE0012 {
            get {
                return ResourceManager.GetString("MSG_AE0012", resourceCulture);
            }
        }
      
        public static string MSG_AE0013 {
            get {
                return ResourceManager.GetString("MSG_AE0013", resourceCulture);
            }
        }
      
        public static string MSG_AE0014 {
            get {
                return ResourceManager.GetString("MSG_AE0014", resourceCulture);
            }
        }
      
        public static string MSG_AE0015 {
            get {
                return ResourceManager.GetString("MSG_AE0015", resourceCulture);
            }
        }
      
        public static string MSG_AE0016 {
            get {
                return ResourceManager.GetString("MSG_AE0016", resourceCulture);
            }
        }
      
        public static string MSG_AE0017 {
            get {
                return ResourceManager.GetString("MSG_AE0017", resourceCulture);
            }
        }
      
        public static string MSG_AE0018 {
            get {
                return ResourceManager.GetString("MSG_AE0018", resourceCulture);
            }
        }
      
        public static string MSG_AE0019 {
            get {
                return ResourceManager.GetString("MSG_AE0019", resourceCulture);
            }
        }
      
        public static string MSG_AE0020 {
            get {
                return ResourceManager.GetString("MSG_AE0020", resourceCulture);
            }
        }
      
        public static string MSG_AE0021 {
            get {
                return ResourceManager.GetString("MSG_AE0021", resourceCulture);
            }
        }
      
        public static string MSG_AE0022 {
            get {
                return ResourceManager.GetString("MSG_AE0022", resourceCulture);
            }
        }
      
        public static string MSG_AE0023 {
            get {
                return ResourceManager.GetString("MSG_AE0023", resourceCulture);
            }
        }
      
        public static string MSG_AE0024 {
            get {
                return ResourceManager.GetString("MSG_AE0024", resourceCulture);
            }
        }
      
        public static string MSG_AE0025 {
            get {
                return ResourceManager.GetString("MSG_AE0025", resourceCulture);
            }
        }
      
        public static string MSG_AE0026 {
            get {
                return ResourceManager.GetString("MSG_AE0026", resourceCulture);
            }
        }
      
        public static string MSG_AE0027 {
            get {
                return ResourceManager.GetString("MSG_AE0027", resourceCulture);
            }
        }
      
        public static string MSG_AE0028 {
            get {
                return ResourceManager.GetString("MSG_AE0028", resourceCulture);
            }
        }
      
        public static string MSG_AE0029 {
            get {
                return ResourceManager.GetString("MSG_AE0029", resourceCulture);
            }
        }
      
        public static string MSG_AE0030 {
            get {
                return ResourceManager.GetString("MSG_AE0030", resourceCulture);
            }
        }
      
        public static string MSG_AE0031 {
            get {
                return ResourceManager.GetString("MSG_AE0031", resourceCulture);
            }
        }
      
        public static string MSG_AE0032 {
            get {
                return ResourceManager.GetString("MSG_AE0032", resourceCulture);
            }
        }
      
        public static string MSG_AE0033 {
            get {
                return ResourceManager.GetString("MSG_AE0033", resourceCulture);
            }
        }
      
        public static string MSG_AE0034 {
            get {
                return ResourceManager.GetString("MSG_AE0034", resourceCulture);
            }
        }
      
        public static string MSG_AE0035 {
            get {
                return ResourceManager.GetString("MSG_AE0035", resourceCulture);
            }
        }
      
        public static string MSG_AE0036 {
            get {
                return ResourceManager.GetString("MSG_AE0036", resourceCulture);
            }
        }
      
        public static string MSG_AE0037 {
            get {
                return ResourceManager.GetString("MSG_AE0037", resourceCulture);
            }
        }
      
        public static string MSG_AE0038 {
            get {
                return ResourceManager.GetString("MSG_AE0038", resourceCulture);
            }
        }
      
        public static string MSG_AE0039 {
            get {
                return ResourceManager.GetString("MSG_AE0039", resourceCulture);
            }
        }
      
        public static string MSG_AE0040 {
            get {
                return ResourceManager.GetString("MSG_AE0040", resourceCulture);
            }
        }
      
        public static string MSG_AE0041 {
            get {
                return ResourceManager.GetString("MSG_AE0041", resourceCulture);
            }
        }
      
        public static string MSG_AE0042 {
            get {
                return ResourceManager.GetString("MSG_AE0042", resourceCulture);
            }
        }
      
        public static string MSG_AE0043 {
            get {
                return ResourceManager.GetString("MSG_AE0043", resourceCulture);
            }
        }
      
        public static string MSG_AE0044 {
            get {
                return ResourceManager.GetString("MSG_AE0044", resourceCulture);
            }
        }

        public static string MSG_AE0045 {
            get {
                return ResourceManager.GetString("MSG_AE0045", resourceCulture);
            }
        }

        public static string MSG_AG0001 {
            get {
                return ResourceManager.GetString("MSG_AG0001", resourceCulture);
            }
        }
      
        public static string MSG_AG0003 {
            get {
                return ResourceManager.GetString("MSG_AG0003", resourceCulture);
            }
        }
      
        public static string MSG_AG0004 {
            get {
                return ResourceManager.GetString("MSG_AG0004", resourceCulture);
            }
        }
      
        public static string MSG_C0001 {
            get {
                return ResourceManager.GetString("MSG_C0001", resourceCulture);
            }
        }
      
        public static string MSG_C0002 {
            get {
                return ResourceManager.GetString("MSG_C0002", resourceCulture);
            }
        }
      
        public static string MSG_C0003 {
            get {
                return ResourceManager.GetString("MSG_C0003", resourceCulture);
            }
        }
      
        public static string MSG_D0001 {
            get {
                return ResourceManager.GetString("MSG_D0001", resourceCulture);
            }
        }
      
        public static string MSG_D0002 {
            get {
                return ResourceManager.GetString("MSG_D0002", resourceCulture);
            }
        }
      
        public static string MSG_D0003 {
            get {
                return ResourceManager.GetString("MSG_D0003", resourceCulture);
            }
        }
      
        public static string MSG_D0004 {
            get {
                return ResourceManager.GetString("MSG_D0004", resourceCulture);
            }
        }
      
        public static string MSG_D0005 {
            get {
                return ResourceManager.GetString("MSG_D0005", resourceCulture);
            }
        }
      
        public static string MSG_D0006 {
            get {
                return ResourceManager.GetString("MSG_D0006", resourceCulture);
            }
        }
      
        public static string MSG_D0007 {
            get {
                return ResourceManager.GetString("MSG_D0007", resourceCulture);
            }
        }
      
        public static string MSG_D0008 {
            get {
                return ResourceManager.GetString("MSG_D0008", resourceCulture);
            }
        }
      
        public static string MSG_D0009 {
            get {
                return ResourceManager.GetString("MSG_D0009", resourceCulture);
            }
        }
      
        public static string MSG_D0010 {
            get {
                return ResourceManager.GetString("MSG_D0010", resourceCulture);
            }
        }
      
        public static string MSG_E0001 {
            get {
                return ResourceManager.GetString("MSG_E0001", resourceCulture);
            }
        }
      
        public static string MSG_F0002 {
            get {
                return ResourceManager.GetString("MSG_F0002", resourceCulture);
            }
        }
      
        public static string MSG_F0003 {
            get {
                return ResourceManager.GetString("MSG_F0003", resourceCulture);
            }
        }
      
        public static string MSG_F0004 {
            get {
                return ResourceManager.GetString("MSG_F0004", resourceCulture);
            }
        }
      
        public static string MSG_G0001 {
            get {
                return ResourceManager.GetString("MSG_G0001", resourceCulture);
            }
        }
      
        public static string MSG_G0002 {
            get {
                return ResourceManager.GetString("MSG_G0002", resourceCulture);
            }
        }
      
        public static string MSG_G0003 {
            get {
                return ResourceManager.GetString("MSG_G0003", resourceCulture);
            }
        }
      
        public static string MSG_G0004 {
            get {
                return ResourceManager.GetString("MSG_G0004", resourceCulture);
            }
        }
      
        public static string MSG_G0005 {
            get {
                return ResourceManager.GetString("MSG_G0005", resourceCulture);
            }
        }
      
        public static string MSG_G0006 {
            get {
                return ResourceManager.GetString("MSG_G0006", resourceCulture);
            }
        }
      
        public static string MSG_G0007 {
            get {
                return ResourceManager.GetString("MSG_G0007", resourceCulture);
            }
        }
      
        public static string MSG_G0008 {
            get {
                return ResourceManager.GetString("MSG_G0008", resourceCulture);
            }
        }
      
        public static string MSG_G0009 {
            get {
                return ResourceManager.GetString("MSG_G0009", resourceCulture);
            }
        }
      
        public static string MSG_G0010 {
            get {
                return ResourceManager.GetString("MSG_G0010", resourceCulture);
            }
        }
      
        public static string MSG_G0011 {
            get {
                return ResourceManager.GetString("MSG_G0011", resourceCulture);
            }
        }
        
        public static string MSG_G0012 {
            get {
                return ResourceManager.GetString("MSG_G0012", resourceCulture);
            }
        }

        public static string MSG_G0013 {
            get {
                return ResourceManager.GetString("MSG_G0013", resourceCulture);
            }
        }

        public static string MSG_G0014 {
            get {
                return ResourceManager.GetString("MSG_G0014", resourceCulture);
            }
        }

        public static string MSG_G0015 {
            get {
                return ResourceManager.GetString("MSG_G0015", resourceCulture);
            }
        }
      
        public static string MSG_H0001 {
            get {
                return ResourceManager.GetString("MSG_H0001", resourceCulture);
            }
        }
      
        public static string MSG_H0002 {
            get {
                return ResourceManager.GetString("MSG_H0002", resourceCulture);
            }
        }
      
        public static string MSG_J0001 {
            get {
                return ResourceManager.GetString("MSG_J0001", resourceCulture);
            }
        }
      
        public static string MSG_K0001 {
            get {
                return ResourceManager.GetString("MSG_K0001", resourceCulture);
            }
        }
      
        public static string MSG_K0002 {
            get {
                return ResourceManager.GetString("MSG_K0002", resourceCulture);
            }
        }
      
        public static string MSG_K0003 {
            get {
                return ResourceManager.GetString("MSG_K0003", resourceCulture);
            }
        }
      
        public static string MSG_K0004 {
            get {
                return ResourceManager.GetString("MSG_K0004", resourceCulture);
            }
        }
      
        public static string MSG_K0005 {
            get {
                return ResourceManager.GetString("MSG_K0005", resourceCulture);
            }
        }
      
        public static string MSG_K0006 {
            get {
                return ResourceManager.GetString("MSG_K0006", resourceCulture);
            }
        }
      
        public static string MSG_K0008 {
            get {
                return ResourceManager.GetString("MSG_K0008", resourceCulture);
            }
        }
      
        public static string MSG_K0009 {
            get {
                return ResourceManager.GetString("MSG_K0009", resourceCulture);
            }
        }
      
        public static string MSG_K0010 {
            get {
                return ResourceManager.GetString("MSG_K0010", resourceCulture);
            }
        }
      
        public static string MSG_K0011 {
            get {
                return ResourceManager.GetString("MSG_K0011", resourceCulture);
            }
        }
      
        public static string MSG_K0012 {
            get {
                return ResourceManager.GetString("MSG_K0012", resourceCulture);
            }
        }
      
        public static string MSG_K0013 {
            get {
                return ResourceManager.GetString("MSG_K0013", resourceCulture);
            }
        }
      
        public static string MSG_K0014 {
            get {
                return ResourceManager.GetString("MSG_K0014", resourceCulture);
            }
        }
      
        public static string MSG_K0015 {
            get {
                return ResourceManager.GetString("MSG_K0015", resourceCulture);
            }
        }
      
        public static string MSG_L0001 {
            get {
                return ResourceManager.GetString("MSG_L0001", resourceCulture);
            }
        }
      
        public static string MSG_M0001 {
            get {
                return ResourceManager.GetString("MSG_M0001", resourceCulture);
            }
        }
      
        public static string MSG_M0003 {
            get {
                return ResourceManager.GetString("MSG_M0003", resourceCulture);
            }
        }
      
        public static string MSG_M0004 {
            get {
                return ResourceManager.GetString("MSG_M0004", resourceCulture);
            }
        }
      
        public static string MSG_M0005 {
            get {
                return ResourceManager.GetString("MSG_M0005", resourceCulture);
            }
        }
      
        public static string MSG_M0006 {
            get {
                return ResourceManager.GetString("MSG_M0006", resourceCulture);
            }
        }
      
        public static string MSG_M0007 {
            get {
                return ResourceManager.GetString("MSG_M0007", resourceCulture);
            }
        }
      
        public static string MSG_M0008 {
            get {
                return ResourceManager.GetString("MSG_M0008", resourceCulture);
            }
        }
      
        public static string MSG_M0009 {
            get {
                return ResourceManager.GetString("MSG_M0009", resourceCulture);
            }
        }
      
        public static string MSG_M0010 {
            get {
                return ResourceManager.GetString("MSG_M0010", resourceCulture);
            }
        }
      
        public static string MSG_M0011 {
            get {
                return ResourceManager.GetString("MSG_M0011", resourceCulture);
            }
        }
      
        public static string MSG_N0001 {
            get {
                return ResourceManager.GetString("MSG_N0001", resourceCulture);
            }
        }
      
        public static string MSG_N0002 {
            get {
                return ResourceManager.GetString("MSG_N0002", resourceCulture);
            }
        }
      
        public static string MSG_N0004 {
            get {
                return ResourceManager.GetString("MSG_N0004", resourceCulture);
            }
        }
      
        public static string MSG_N0005 {
            get {
                return ResourceManager.GetString("MSG_N0005", resourceCulture);
            }
        }
      
        public static string MSG_N0006 {
            get {
                return ResourceManager.GetString("MSG_N0006", resourceCulture);
            }
        }
      
        public static string MSG_N0007 {
            get {
                return ResourceManager.GetString("MSG_N0007", resourceCulture);
            }
        }
      
        public static string MSG_N0008 {
            get {
                return ResourceManager.GetString("MSG_N0008", resourceCulture);
            }
        }
      
        public static string MSG_N0009 {
            get {
                return ResourceManager.GetString("MSG_N0009", resourceCulture);
            }
        }
      
        public static string MSG_N0010 {
            get {
                return ResourceManager.GetString("MSG_N0010", resourceCulture);
            }
        }
      
        public static string MSG_N0011 {
            get {
                return ResourceManager.GetString("MSG_N0011", resourceCulture);
            }
        }
      
        public static string MSG_N0012 {
            get {
                return ResourceManager.GetString("MSG_N0012", resourceCulture);
            }
        }
      
        public static string MSG_N0013 {
            get {
                return ResourceManager.GetString("MSG_N0013", resourceCulture);
            }
        }
      
        public static string MSG_O0001 {
            get {
                return ResourceManager.GetString("MSG_O0001", resourceCulture);
            }
        }
      
        public static string MSG_P0001 {
            get {
                return ResourceManager.GetString("MSG_P0001", resourceCulture);
            }
        }
      
        public static string MSG_P0002 {
            get {
                return ResourceManager.GetString("MSG_P0002", resourceCulture);
            }
        }
      
        public static string MSG_P0003 {
            get {
                return ResourceManager.GetString("MSG_P0003", resourceCulture);
            }
        }
      
        public static string MSG_P0004 {
            get {
                return ResourceManager.GetString("MSG_P0004", resourceCulture);
            }
        }
      
        public static string MSG_P0005 {
            get {
                return ResourceManager.GetString("MSG_P0005", resourceCulture);
            }
        }
      
        public static string MSG_P0006 {
            get {
                return ResourceManager.GetString("MSG_P0006", resourceCulture);
            }
        }
      
        public static string MSG_Q0001 {
            get {
                return ResourceManager.GetString("MSG_Q0001", resourceCulture);
            }
        }
      
        public static string MSG_Q0002 {
            get {
                return ResourceManager.GetString("MSG_Q0002", resourceCulture);
            }
        }
      
        public static string MSG_Q0003 {
            get {
                return ResourceManager.GetString("MSG_Q0003", resourceCulture);
            }
        }
      
        public static string MSG_Q0004 {
            get {
                return ResourceManager.GetString("MSG_Q0004", resourceCulture);
            }
        }
      
        public static string MSG_Q0005 {
            get {
                return ResourceManager.GetString("MSG_Q0005", resourceCulture);
            }
        }
      
        public static string MSG_Q0006 {
            get {
                return ResourceManager.GetString("MSG_Q0006", resourceCulture);
            }
        }
      
        public static string MSG_Q0007 {
            get {
                return ResourceManager.GetString("MSG_Q0007", resourceCulture);
            }
        }
      
        public static string MSG_R0002 {
            get {
                return ResourceManager.GetString("MSG_R0002", resourceCulture);
            }
        }
      
        public static string MSG_R0003 {
            get {
                return ResourceManager.GetString("MSG_R0003", resourceCulture);
            }
        }
      
        public static string MSG_S0001 {
            get {
                return ResourceManager.GetString("MSG_S0001", resourceCulture);
            }
        }
      
        public static string MSG_T0001 {
            get {
                return ResourceManager.GetString("MSG_T0001", resourceCulture);
            }
        }
      
        public static string MSG_T0002 {
            get {
                return ResourceManager.GetString("MSG_T0002", resourceCulture);
            }
        }
      
        public static string MSG_T0003 {
            get {
                return ResourceManager.GetString("MSG_T0003", resourceCulture);
            }
        }
      
        public static string MSG_T0004 {
            get {
                return ResourceManager.GetString("MSG_T0004", resourceCulture);
            }
        }
      
        public static string MSG_T0005 {
            get {
                return ResourceManager.GetString("MSG_T0005", resourceCulture);
            }
        }
      
        public static string MSG_T0006 {
            get {
                return ResourceManager.GetString("MSG_T0006", resourceCulture);
            }
        }
      
        public static string MSG_T0007 {
            get {
                return ResourceManager.GetString("MSG_T0007", resourceCulture);
            }
        }
      
        public static string MSG_T0008 {
            get {
                return ResourceManager.GetString("MSG_T0008", resourceCulture);
            }
        }
      
        public static string MSG_T0009 {
            get {
                return ResourceManager.GetString("MSG_T0009", resourceCulture);
            }
        }
      
        public static string MSG_T0010 {
            get {
                return ResourceManager.GetString("MSG_T0010", resourceCulture);
            }
        }
      
        public static string MSG_U0001 {
            get {
                return ResourceManager.GetString("MSG_U0001", resourceCulture);
            }
        }
      
        public static string MSG_U0002 {
            get {
                return ResourceManager.GetString("MSG_U0002", resourceCulture);
            }
        }

        public static string MSG_U0003 {
            get {
                return ResourceManager.GetString("MSG_U0003", resourceCulture);
            }
        }

        public static string MSG_U0004 {
            get {
                return ResourceManager.GetString("MSG_U0004", resourceCulture);
            }
        }

        public static string MSG_U0005 {
            get {
                return ResourceManager.GetString("MSG_U0005", resourceCulture);
            }
        }

        public static string MSG_U0006 {
            get {
                return ResourceManager.GetString("MSG_U0006", resourceCulture);
            }
        }

        public static string MSG_U0007 {
            get {
                return ResourceManager.GetString("MSG_U0007", resourceCulture);
            }
        }
      
        public static string MSG_V0001 {
            get {
                return ResourceManager.GetString("MSG_V0001", resourceCulture);
            }
        }
      
        public static string MSG_V0002 {
            get {
                return ResourceManager.GetString("MSG_V0002", resourceCulture);
            }
        }
      
        public static string MSG_V0003 {
            get {
                return ResourceManager.GetString("MSG_V0003", resourceCulture);
            }
        }
      
        public static string MSG_V0004 {
            get {
                return ResourceManager.GetString("MSG_V0004", resourceCulture);
            }
        }
      
        public static string MSG_V0005 {
            get {
                return ResourceManager.GetString("MSG_V0005", resourceCulture);
            }
        }
      
        public static string MSG_V0006 {
            get {
                return ResourceManager.GetString("MSG_V0006", resourceCulture);
            }
        }
      
        public static string MSG_X0001 {
            get {
                return ResourceManager.GetString("MSG_X0001", resourceCulture);
            }
        }
      
        public static string MSG_X0002 {
            get {
                return ResourceManager.GetString("MSG_X0002", resourceCulture);
            }
        }
      
        public static string MSG_X0003 {
            get {
                return ResourceManager.GetString("MSG_X0003", resourceCulture);
            }
        }
      
        public static string MSG_X0006 {
            get {
                return ResourceManager.GetString("MSG_X0006", resourceCulture);
            }
        }
      
        public static string MSG_X0007 {
            get {
                return ResourceManager.GetString("MSG_X0007", resourceCulture);
            }
        }
      
        public static string MSG_X0008 {
            get {
                return ResourceManager.GetString("MSG_X0008", resourceCulture);
            }
        }
      
        public static string MSG_X0009 {
            get {
                return ResourceManager.GetString("MSG_X0009", resourceCulture);
            }
        }
      
        public static string MSG_X0012 {
            get {
                return ResourceManager.GetString("MSG_X0012", resourceCulture);
            }
        }
      
        public static string MSG_X0013 {
            get {
                return ResourceManager.GetString("MSG_X0013", resourceCulture);
            }
        }
      
        public static string MSG_X0014 {
            get {
                return ResourceManager.GetString("MSG_X0014", resourceCulture);
            }
        }
      
        public static string MSG_X0015 {
            get {
                return ResourceManager.GetString("MSG_X0015", resourceCulture);
            }
        }
      
        public static string MSG_X0016 {
            get {
                return ResourceManager.GetString("MSG_X0016", resourceCulture);
            }
        }
      
        public static string MSG_X0017 {
            get {
                return ResourceManager.GetString("MSG_X0017", resourceCulture);
            }
        }
      
        public static string MSG_X0018 {
            get {
                return ResourceManager.GetString("MSG_X0018", resourceCulture);
            }
        }
      
        public static string MSG_X0019 {
            get {
                return ResourceManager.GetString("MSG_X0019", resourceCulture);
            }
        }
      
        public static string MSG_X0020 {
            get {
                return ResourceManager.GetString("MSG_X0020", resourceCulture);
            }
        }
      
        public static string MSG_X0021 {
            get {
                return ResourceManager.GetString("MSG_X0021", resourceCulture);
            }
        }
      
        public static string MSG_X0022 {
            get {
                return ResourceManager.GetString("MSG_X0022", resourceCulture);
            }
        }
      
        public static string MSG_X0023 {
            get {
                return ResourceManager.GetString("MSG_X0023", resourceCulture);
            }
        }
      
        public static string MSG_X0024 {
            get {
                return ResourceManager.GetString("MSG_X0024", resourceCulture);
            }
        }
      
        public static string MSG_X0025 {
            get {
                return ResourceManager.GetString("MSG_X0025", resourceCulture);
            }
        }
      
        public static string MSG_X0026 {
            get {
                return ResourceManager.GetString("MSG_X0026", resourceCulture);
            }
        }
      
        public static string MSG_X0027 {
            get {
                return ResourceManager.GetString("MSG_X0027", resourceCulture);
            }
        }
      
        public static string MSG_X0029 {
            get {
                return ResourceManager.GetString("MSG_X0029", resourceCulture);
            }
        }
      
        public static string MSG_X0030 {
            get {
                return ResourceManager.GetString("MSG_X0030", resourceCulture);
            }
        }
      
        public static string MSG_X0031 {
            get {
                return ResourceManager.GetString("MSG_X0031", resourceCulture);
            }
        }
      
        public static string MSG_X0032 {
            get {
                return ResourceManager.GetString("MSG_X0032", resourceCulture);
            }
        }
      
        public static string MSG_X0033 {
            get {
                return ResourceManager.GetString("MSG_X0033", resourceCulture);
            }
        }
      
        public static string MSG_X0034 {
            get {
                return ResourceManager.GetString("MSG_X0034", resourceCulture);
            }
        }
      
        public static string MSG_X0035 {
            get {
                return ResourceManager.GetString("MSG_X0035", resourceCulture);
            }
        }
      
        public static string MSG_X0036 {
            get {
                return ResourceManager.GetString("MSG_X0036", resourceCulture);
            }
        }
      
        public static string MSG_X0037 {
            get {
                return ResourceManager.GetString("MSG_X0037", resourceCulture);
            }
        }
      
        public static string MSG_X0038 {
            get {
                return ResourceManager.GetString("MSG_X0038", resourceCulture);
            }
        }
      
        public static string MSG_X0039 {
            get {
                return ResourceManager.GetString("MSG_X0039", resourceCulture);
            }
        }
      
        public static string MSG_X0040 {
            get {
                return ResourceManager.GetString("MSG_X0040", resourceCulture);
            }
        }
      
        public static string MSG_X0041 {
            get {
                return ResourceManager.GetString("MSG_X0041", resourceCulture);
            }
        }
      
        public static string MSG_X0042 {
            get {
                return ResourceManager.GetString("MSG_X0042", resourceCulture);
            }
        }
      
        public static string MSG_Y0003 {
            get {
                return ResourceManager.GetString("MSG_Y0003", resourceCulture);
            }
        }
      
        public static string MSG_Y0004 {
            get {
                return ResourceManager.GetString("MSG_Y0004", resourceCulture);
            }
        }
      
        public static string MSG_Y0005 {
            get {
                return ResourceManager.GetString("MSG_Y0005", resourceCulture);
            }
        }
      
        public static string MSG_Y0006 {
            get {
                return ResourceManager.GetString("MSG_Y0006", resourceCulture);
            }
        }
      
        public static string MSG_Y0007 {
            get {
                return ResourceManager.GetString("MSG_Y0007", resourceCulture);
            }
        }
      
        public static string MSG_Y0008 {
            get {
                return ResourceManager.GetString("MSG_Y0008", resourceCulture);
            }
        }
      
        public static string MSG_Y0009 {
            get {
                return ResourceManager.GetString("MSG_Y0009", resourceCulture);
            }
        }
      
        public static string MSG_Y0010 {
            get {
                return ResourceManager.GetString("MSG_Y0010", resourceCulture);
            }
        }
      
        public static string MSG_Y0012 {
            get {
                return ResourceManager.GetString("MSG_Y0012", resourceCulture);
            }
        }
      
        public static string MSG_Y0013 {
            get {
                return ResourceManager.GetString("MSG_Y0013", resourceCulture);
            }
        }
      
        public static string MSG_Y0014 {
            get {
                return ResourceManager.GetString("MSG_Y0014", resourceCulture);
            }
        }
      
        public static string MSG_Y0015 {
            get {
                return ResourceManager.GetString("MSG_Y0015", resourceCulture);
            }
        }
      
        public static string MSG_Y0016 {
            get {
                return ResourceManager.GetString("MSG_Y0016", resourceCulture);
            }
        }
    }
}
