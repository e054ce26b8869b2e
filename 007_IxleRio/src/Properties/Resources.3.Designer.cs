namespace IxleRio.Properties {
    public partial class Resources {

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
        
        public static string LBL_G_A0047 {
            get {
                return ResourceManager.GetString("LBL_G_A0047", resourceCulture);
            }
        }
        
        public static string LBL_G_A0048 {
            get {
                return ResourceManager.GetString("LBL_G_A0048", resourceCulture);
            }
        }
        
        public static string LBL_G_A0049 {
            get {
                return ResourceManager.GetString("LBL_G_A0049", resourceCulture);
            }
        }

        public static string LBL_G_A0050 {
            get {
                return ResourceManager.GetString("LBL_G_A0050", resourceCulture);
            }
        }
        
        public static string LBL_G_A0051 {
            get {
                return ResourceManager.GetString("LBL_G_A0051", resourceCulture);
            }
        }
        
        public static string LBL_G_A0052 {
            get {
                return ResourceManager.GetString("LBL_G_A0052", resourceCulture);
            }
        }
        
        public static string LBL_G_A0053 {
            get {
                return ResourceManager.GetString("LBL_G_A0053", resourceCulture);
            }
        }
        
        public static string LBL_G_A0054 {
            get {
                return ResourceManager.GetString("LBL_G_A0054", resourceCulture);
            }
        }
        
        public static string LBL_G_A0055 {
            get {
                return ResourceManager.GetString("LBL_G_A0055", resourceCulture);
            }
        }
        
        public static string LBL_G_A0056 {
            get {
                return ResourceManager.GetString("LBL_G_A0056", resourceCulture);
            }
        }
        
        public static string LBL_G_A0058 {
            get {
                return ResourceManager.GetString("LBL_G_A0058", resourceCulture);
            }
        }
        
        public static string LBL_G_A0059 {
            get {
                return ResourceManager.GetString("LBL_G_A0059", resourceCulture);
            }
        }
        
        public static string LBL_G_A0060 {
            get {
                return ResourceManager.GetString("LBL_G_A0060", resourceCulture);
            }
        }
        
        public static string LBL_G_B0001 {
            get {
                return ResourceManager.GetString("LBL_G_B0001", resourceCulture);
            }
        }
        
        public static string LBL_G_B0002 {
            get {
                return ResourceManager.GetString("LBL_G_B0002", resourceCulture);
            }
        }
        
        public static string LBL_G_B0003 {
            get {
                return ResourceManager.GetString("LBL_G_B0003", resourceCulture);
            }
        }
        
        public static string LBL_G_B0004 {
            get {
                return ResourceManager.GetString("LBL_G_B0004", resourceCulture);
            }
        }
        
        public static string LBL_G_B0005 {
            get {
                return ResourceManager.GetString("LBL_G_B0005", resourceCulture);
            }
        }
        
        public static string LBL_G_B0006 {
            get {
                return ResourceManager.GetString("LBL_G_B0006", resourceCulture);
            }
        }
        
        public static string LBL_G_B0007 {
            get {
                return ResourceManager.GetString("LBL_G_B0007", resourceCulture);
            }
        }
        
        public static string LBL_G_B0008 {
            get {
                return ResourceManager.GetString("LBL_G_B0008", resourceCulture);
            }
        }
        
        public static string LBL_G_B0009 {
            get {
                return ResourceManager.GetString("LBL_G_B0009", resourceCulture);
            }
        }
        
        public static string LBL_G_B0010 {
            get {
                return ResourceManager.GetString("LBL_G_B0010", resourceCulture);
            }
        }
        
        public static string LBL_G_B0011 {
            get {
                return ResourceManager.GetString("LBL_G_B0011", resourceCulture);
            }
        }
        
        public static string LBL_G_B0012 {
            get {
                return ResourceManager.GetString("LBL_G_B0012", resourceCulture);
            }
        }
        
        public static string LBL_G_C0001 {
            get {
                return ResourceManager.GetString("LBL_G_C0001", resourceCulture);
            }
        }
        
        public static string LBL_G_D0001 {
            get {
                return ResourceManager.GetString("LBL_G_D0001", resourceCulture);
            }
        }
        
        public static string LBL_G_D0002 {
            get {
                return ResourceManager.GetString("LBL_G_D0002", resourceCulture);
            }
        }
        
        public static string LBL_H_A0001 {
            get {
                return ResourceManager.GetString("LBL_H_A0001", resourceCulture);
            }
        }
        
        public static string LBL_H_A0002 {
            get {
                return ResourceManager.GetString("LBL_H_A0002", resourceCulture);
            }
        }
        
        public static string LBL_H_A0003 {
            get {
                return ResourceManager.GetString("LBL_H_A0003", resourceCulture);
            }
        }
        
        public static string LBL_J_A0001 {
            get {
                return ResourceManager.GetString("LBL_J_A0001", resourceCulture);
            }
        }
        
        public static string LBL_J_A0002 {
            get {
                return ResourceManager.GetString("LBL_J_A0002", resourceCulture);
            }
        }
        
        public static string LBL_J_A0003 {
            get {
                return ResourceManager.GetString("LBL_J_A0003", resourceCulture);
            }
        }
        
        public static string LBL_J_A0004 {
            get {
                return ResourceManager.GetString("LBL_J_A0004", resourceCulture);
            }
        }
        
        public static string LBL_J_B0001 {
            get {
                return ResourceManager.GetString("LBL_J_B0001", resourceCulture);
            }
        }
        
        public static string LBL_J_B0002 {
            get {
                return ResourceManager.GetString("LBL_J_B0002", resourceCulture);
            }
        }
        
        public static string LBL_J_B0003 {
            get {
                return ResourceManager.GetString("LBL_J_B0003", resourceCulture);
            }
        }
        
        public static string LBL_J_B0005 {
            get {
                return ResourceManager.GetString("LBL_J_B0005", resourceCulture);
            }
        }
        
        public static string LBL_J_B0006 {
            get {
                return ResourceManager.GetString("LBL_J_B0006", resourceCulture);
            }
        }
        
        public static string LBL_J_B0007 {
            get {
                return ResourceManager.GetString("LBL_J_B0007", resourceCulture);
            }
        }
        
        public static string LBL_J_C0001 {
            get {
                return ResourceManager.GetString("LBL_J_C0001", resourceCulture);
            }
        }
        
        public static string LBL_J_C0002 {
            get {
                return ResourceManager.GetString("LBL_J_C0002", resourceCulture);
            }
        }
        
        public static string LBL_K_A0021 {
            get {
                return ResourceManager.GetString("LBL_K_A0021", resourceCulture);
            }
        }
        
        public static string LBL_K_B0001 {
            get {
                return ResourceManager.GetString("LBL_K_B0001", resourceCulture);
            }
        }
        
        public static string LBL_K_C0001 {
            get {
                return ResourceManager.GetString("LBL_K_C0001", resourceCulture);
            }
        }
        
        public static string LBL_K_C0002 {
            get {
                return ResourceManager.GetString("LBL_K_C0002", resourceCulture);
            }
        }
        
        public static string LBL_K_D0001 {
            get {
                return ResourceManager.GetString("LBL_K_D0001", resourceCulture);
            }
        }
        
        public static string LBL_L_B0001 {
            get {
                return ResourceManager.GetString("LBL_L_B0001", resourceCulture);
            }
        }
        
        public static string LBL_L_B0002 {
            get {
                return ResourceManager.GetString("LBL_L_B0002", resourceCulture);
            }
        }
        
        public static string LBL_L_B0011 {
            get {
                return ResourceManager.GetString("LBL_L_B0011", resourceCulture);
            }
        }
        
        public static string LBL_L_B0012 {
            get {
                return ResourceManager.GetString("LBL_L_B0012", resourceCulture);
            }
        }
        
        public static string LBL_M_A0006 {
            get {
                return ResourceManager.GetString("LBL_M_A0006", resourceCulture);
            }
        }
        
        public static string LBL_M_B0005 {
            get {
                return ResourceManager.GetString("LBL_M_B0005", resourceCulture);
            }
        }
        
        public static string LBL_N_A0003 {
            get {
                return ResourceManager.GetString("LBL_N_A0003", resourceCulture);
            }
        }
        
        public static string LBL_N_A0004 {
            get {
                return ResourceManager.GetString("LBL_N_A0004", resourceCulture);
            }
        }
        
        public static string LBL_N_A0008 {
            get {
                return ResourceManager.GetString("LBL_N_A0008", resourceCulture);
            }
        }
        
        public static string LBL_N_B0002 {
            get {
                return ResourceManager.GetString("LBL_N_B0002", resourceCulture);
            }
        }
        
        public static string LBL_N_B0003 {
            get {
                return ResourceManager.GetString("LBL_N_B0003", resourceCulture);
            }
        }
        
        public static string LBL_N_B0004 {
            get {
                return ResourceManager.GetString("LBL_N_B0004", resourceCulture);
            }
        }
        
        public static string LBL_N_B0006 {
            get {
                return ResourceManager.GetString("LBL_N_B0006", resourceCulture);
            }
        }
        
        public static string LBL_N_C0005 {
            get {
                return ResourceManager.GetString("LBL_N_C0005", resourceCulture);
            }
        }
        
        public static string LBL_N_E0001 {
            get {
                return ResourceManager.GetString("LBL_N_E0001", resourceCulture);
            }
        }
        
        public static string LBL_N_E0003 {
            get {
                return ResourceManager.GetString("LBL_N_E0003", resourceCulture);
            }
        }
        
        public static string LBL_N_E0005 {
            get {
                return ResourceManager.GetString("LBL_N_E0005", resourceCulture);
            }
        }
        
        public static string LBL_N_E0006 {
            get {
                return ResourceManager.GetString("LBL_N_E0006", resourceCulture);
            }
        }
        
        public static string LBL_N_F0001 {
            get {
                return ResourceManager.GetString("LBL_N_F0001", resourceCulture);
            }
        }
        
        public static string LBL_N_F0002 {
            get {
                return ResourceManager.GetString("LBL_N_F0002", resourceCulture);
            }
        }
        
        public static string LBL_N_G0001 {
            get {
                return ResourceManager.GetString("LBL_N_G0001", resourceCulture);
            }
        }
        
        public static string LBL_O_B0001 {
            get {
                return ResourceManager.GetString("LBL_O_B0001", resourceCulture);
            }
        }
        
        public static string LBL_O_B0002 {
            get {
                return ResourceManager.GetString("LBL_O_B0002", resourceCulture);
            }
        }
        
        public static string LBL_O_B0003 {
            get {
                return ResourceManager.GetString("LBL_O_B0003", resourceCulture);
            }
        }
        
        public static string LBL_O_B0004 {
            get {
                return ResourceManager.GetString("LBL_O_B0004", resourceCulture);
            }
        }
        
        public static string LBL_O_B0005 {
            get {
                return ResourceManager.GetString("LBL_O_B0005", resourceCulture);
            }
        }
        
        public static string LBL_O_B0006 {
            get {
                return ResourceManager.GetString("LBL_O_B0006", resourceCulture);
            }
        }
        
        public static string LBL_O_B0007 {
            get {
                return ResourceManager.GetString("LBL_O_B0007", resourceCulture);
            }
        }
        
        public static string LBL_O_B0008 {
            get {
                return ResourceManager.GetString("LBL_O_B0008", resourceCulture);
            }
        }
        
        public static string LBL_O_B0009 {
            get {
                return ResourceManager.GetString("LBL_O_B0009", resourceCulture);
            }
        }
        
        public static string LBL_O_B0011 {
            get {
                return ResourceManager.GetString("LBL_O_B0011", resourceCulture);
            }
        }
        
        public static string LBL_O_B0012 {
            get {
                return ResourceManager.GetString("LBL_O_B0012", resourceCulture);
            }
        }
        
        public static string LBL_O_B0013 {
            get {
                return ResourceManager.GetString("LBL_O_B0013", resourceCulture);
            }
        }
        
        public static string LBL_O_B0015 {
            get {
                return ResourceManager.GetString("LBL_O_B0015", resourceCulture);
            }
        }
        
        public static string LBL_Q_A0001 {
            get {
                return ResourceManager.GetString("LBL_Q_A0001", resourceCulture);
            }
        }
        
        public static string LBL_Q_A0002 {
            get {
                return ResourceManager.GetString("LBL_Q_A0002", resourceCulture);
            }
        }
        
        public static string LBL_Q_A0003 {
            get {
                return ResourceManager.GetString("LBL_Q_A0003", resourceCulture);
            }
        }
        
        public static string LBL_Q_A0004 {
            get {
                return ResourceManager.GetString("LBL_Q_A0004", resourceCulture);
            }
        }
        
        public static string LBL_Q_A0005 {
            get {
                return ResourceManager.GetString("LBL_Q_A0005", resourceCulture);
            }
        }
        
        public static string LBL_Q_A0006 {
            get {
                return ResourceManager.GetString("LBL_Q_A0006", resourceCulture);
            }
        }
        
        public static string LBL_Q_A0009 {
            get {
                return ResourceManager.GetString("LBL_Q_A0009", resourceCulture);
            }
        }
        
        public static string LBL_R_A0001 {
            get {
                return ResourceManager.GetString("LBL_R_A0001", resourceCulture);
            }
        }
        
        public static string LBL_R_A0006 {
            get {
                return ResourceManager.GetString("LBL_R_A0006", resourceCulture);
            }
        }
        
        public static string LBL_R_A0007 {
            get {
                return ResourceManager.GetString("LBL_R_A0007", resourceCulture);
            }
        }
        
        public static string LBL_R_A0008 {
            get {
                return ResourceManager.GetString("LBL_R_A0008", resourceCulture);
            }
        }
        
        public static string LBL_R_A0009 {
            get {
                return ResourceManager.GetString("LBL_R_A0009", resourceCulture);
            }
        }
        
        public static string LBL_R_A0010 {
            get {
                return ResourceManager.GetString("LBL_R_A0010", resourceCulture);
            }
        }
        
        public static string LBL_R_A0011 {
            get {
                return ResourceManager.GetString("LBL_R_A0011", resourceCulture);
            }
        }
        
        public static string LBL_R_A0034 {
            get {
                return ResourceManager.GetString("LBL_R_A0034", resourceCulture);
            }
        }
        
        public static string LBL_R_A0035 {
            get {
                return ResourceManager.GetString("LBL_R_A0035", resourceCulture);
            }
        }
        
        public static string LBL_R_A0036 {
            get {
                return ResourceManager.GetString("LBL_R_A0036", resourceCulture);
            }
        }
        
        public static string LBL_R_A0044 {
            get {
                return ResourceManager.GetString("LBL_R_A0044", resourceCulture);
            }
        }
        
        public static string LBL_R_A0045 {
            get {
                return ResourceManager.GetString("LBL_R_A0045", resourceCulture);
            }
        }
        
        public static string LBL_R_A0046 {
            get {
                return ResourceManager.GetString("LBL_R_A0046", resourceCulture);
            }
        }
        
        public static string LBL_R_A0047 {
            get {
                return ResourceManager.GetString("LBL_R_A0047", resourceCulture);
            }
        }
        
        public static string LBL_R_B0001 {
            get {
                return ResourceManager.GetString("LBL_R_B0001", resourceCulture);
            }
        }
        
        public static string LBL_R_B0003 {
            get {
                return ResourceManager.GetString("LBL_R_B0003", resourceCulture);
            }
        }
        
        public static string LBL_R_B0004 {
            get {
                return ResourceManager.GetString("LBL_R_B0004", resourceCulture);
            }
        }
        
        public static string LBL_R_B0006 {
            get {
                return ResourceManager.GetString("LBL_R_B0006", resourceCulture);
            }
        }
        
        public static string LBL_R_B0007 {
            get {
                return ResourceManager.GetString("LBL_R_B0007", resourceCulture);
            }
        }
        
        public static string LBL_S_A0001 {
            get {
                return ResourceManager.GetString("LBL_S_A0001", resourceCulture);
            }
        }
        
        public static string LBL_S_A0002 {
            get {
                return ResourceManager.GetString("LBL_S_A0002", resourceCulture);
            }
        }
        
        public static string LBL_S_A0003 {
            get {
                return ResourceManager.GetString("LBL_S_A0003", resourceCulture);
            }
        }
        
        public static string LBL_S_A0004 {
            get {
                return ResourceManager.GetString("LBL_S_A0004", resourceCulture);
            }
        }
        
        public static string LBL_S_A0005 {
            get {
                return ResourceManager.GetString("LBL_S_A0005", resourceCulture);
            }
        }
        
        public static string LBL_S_A0006 {
            get {
                return ResourceManager.GetString("LBL_S_A0006", resourceCulture);
            }
        }
        
        public static string LBL_S_A0007 {
            get {
                return ResourceManager.GetString("LBL_S_A0007", resourceCulture);
            }
        }
        
        public static string LBL_S_A0008 {
            get {
                return ResourceManager.GetString("LBL_S_A0008", resourceCulture);
            }
        }
        
        public static string LBL_S_A0009 {
            get {
                return ResourceManager.GetString("LBL_S_A0009", resourceCulture);
            }
        }
        
        public static string LBL_S_A0010 {
            get {
                return ResourceManager.GetString("LBL_S_A0010", resourceCulture);
            }
        }
        
        public static string LBL_S_A0011 {
            get {
                return ResourceManager.GetString("LBL_S_A0011", resourceCulture);
            }
        }
        
        public static string LBL_S_A0012 {
            get {
                return ResourceManager.GetString("LBL_S_A0012", resourceCulture);
            }
        }
        
        public static string LBL_S_A0013 {
            get {
                return ResourceManager.GetString("LBL_S_A0013", resourceCulture);
            }
        }
        
        public static string LBL_S_A0014 {
            get {
                return ResourceManager.GetString("LBL_S_A0014", resourceCulture);
            }
        }
        
        public static string LBL_S_A0015 {
            get {
                return ResourceManager.GetString("LBL_S_A0015", resourceCulture);
            }
        }
        
        public static string LBL_S_A0016 {
            get {
                return ResourceManager.GetString("LBL_S_A0016", resourceCulture);
            }
        }
        
        public static string LBL_S_A0017 {
            get {
                return ResourceManager.GetString("LBL_S_A0017", resourceCulture);
            }
        }
        
        public static string LBL_S_A0018 {
            get {
                return ResourceManager.GetString("LBL_S_A0018", resourceCulture);
            }
        }
        
        public static string LBL_S_A0019 {
            get {
                return ResourceManager.GetString("LBL_S_A0019", resourceCulture);
            }
        }
        
        public static string LBL_S_A0020 {
            get {
                return ResourceManager.GetString("LBL_S_A0020", resourceCulture);
            }
        }
        
        public static string LBL_S_A0021 {
            get {
                return ResourceManager.GetString("LBL_S_A0021", resourceCulture);
            }
        }
        
        public static string LBL_S_A0022 {
            get {
                return ResourceManager.GetString("LBL_S_A0022", resourceCulture);
            }
        }
        
        public static string LBL_S_A0023 {
            get {
                return ResourceManager.GetString("LBL_S_A0023", resourceCulture);
            }
        }
        
        public static string LBL_S_A0024 {
            get {
                return ResourceManager.GetString("LBL_S_A0024", resourceCulture);
            }
        }
        
        public static string LBL_S_A0025 {
            get {
                return ResourceManager.GetString("LBL_S_A0025", resourceCulture);
            }
        }
        
        public static string LBL_S_A0026 {
            get {
                return ResourceManager.GetString("LBL_S_A0026", resourceCulture);
            }
        }
        
        public static string LBL_S_A0027 {
            get {
                return ResourceManager.GetString("LBL_S_A0027", resourceCulture);
            }
        }
        
        public static string LBL_S_A0028 {
            get {
                return ResourceManager.GetString("LBL_S_A0028", resourceCulture);
            }
        }
        
        public static string LBL_S_A0029 {
            get {
                return ResourceManager.GetString("LBL_S_A0029", resourceCulture);
            }
        }
        
        public static string LBL_S_A0030 {
            get {
                return ResourceManager.GetString("LBL_S_A0030", resourceCulture);
            }
        }
        
        public static string LBL_S_B0001 {
            get {
                return ResourceManager.GetString("LBL_S_B0001", resourceCulture);
            }
        }
        
        public static string LBL_S_B0002 {
            get {
                return ResourceManager.GetString("LBL_S_B0002", resourceCulture);
            }
        }
        
        public static string LBL_S_B0003 {
            get {
                return ResourceManager.GetString("LBL_S_B0003", resourceCulture);
            }
        }
        
        public static string LBL_S_B0004 {
            get {
                return ResourceManager.GetString("LBL_S_B0004", resourceCulture);
            }
        }
        
        public static string LBL_S_B0005 {
            get {
                return ResourceManager.GetString("LBL_S_B0005", resourceCulture);
            }
        }
        
        public static string LBL_S_B0006 {
            get {
                return ResourceManager.GetString("LBL_S_B0006", resourceCulture);
            }
        }
        
        public static string LBL_S_B0007 {
            get {
                return ResourceManager.GetString("LBL_S_B0007", resourceCulture);
            }
        }
        
        public static string LBL_S_B0008 {
            get {
                return ResourceManager.GetString("LBL_S_B0008", resourceCulture);
            }
        }
        
        public static string LBL_S_B0009 {
            get {
                return ResourceManager.GetString("LBL_S_B0009", resourceCulture);
            }
        }
        
        public static string LBL_S_B0010 {
            get {
                return ResourceManager.GetString("LBL_S_B0010", resourceCulture);
            }
        }
        
        public static string LBL_S_B0011 {
            get {
                return ResourceManager.GetString("LBL_S_B0011", resourceCulture);
            }
        }
        
        public static string LBL_S_B0012 {
            get {
                return ResourceManager.GetString("LBL_S_B0012", resourceCulture);
            }
        }
        
        public static string LBL_S_B0013 {
            get {
                return ResourceManager.GetString("LBL_S_B0013", resourceCulture);
            }
        }
        
        public static string LBL_S_B0014 {
            get {
                return ResourceManager.GetString("LBL_S_B0014", resourceCulture);
            }
        }
        
        public static string LBL_T_A0003 {
            get {
                return ResourceManager.GetString("LBL_T_A0003", resourceCulture);
            }
        }
        
        public static string LBL_T_A0004 {
            get {
                return ResourceManager.GetString("LBL_T_A0004", resourceCulture);
            }
        }
        
        public static string LBL_T_A0005 {
            get {
                return ResourceManager.GetString("LBL_T_A0005", resourceCulture);
            }
        }
        
        public static string LBL_T_A0006 {
            get {
                return ResourceManager.GetString("LBL_T_A0006", resourceCulture);
            }
        }
        
        public static string LBL_T_A0009 {
            get {
                return ResourceManager.GetString("LBL_T_A0009", resourceCulture);
            }
        }
        
        public static string LBL_T_A0011 {
            get {
                return ResourceManager.GetString("LBL_T_A0011", resourceCulture);
            }
        }
        
        public static string LBL_T_A0012 {
            get {
                return ResourceManager.GetString("LBL_T_A0012", resourceCulture);
            }
        }
        
        public static string LBL_T_C0001 {
            get {
                return ResourceManager.GetString("LBL_T_C0001", resourceCulture);
            }
        }
        
        public static string LBL_T_D0001 {
            get {
                return ResourceManager.GetString("LBL_T_D0001", resourceCulture);
            }
        }
        
        public static string LBL_T_D0005 {
            get {
                return ResourceManager.GetString("LBL_T_D0005", resourceCulture);
            }
        }
        
        public static string LBL_T_E0001 {
            get {
                return ResourceManager.GetString("LBL_T_E0001", resourceCulture);
            }
        }
        
        public static string LBL_U_A0001 {
            get {
                return ResourceManager.GetString("LBL_U_A0001", resourceCulture);
            }
        }
        
        public static string LBL_U_A0002 {
            get {
                return ResourceManager.GetString("LBL_U_A0002", resourceCulture);
            }
        }
        
        public static string LBL_V_A0001 {
            get {
                return ResourceManager.GetString("LBL_V_A0001", resourceCulture);
            }
        }
        
        public static string LBL_V_A0002 {
            get {
                return ResourceManager.GetString("LBL_V_A0002", resourceCulture);
            }
        }
        
        public static string LBL_V_A0003 {
            get {
                return ResourceManager.GetString("LBL_V_A0003", resourceCulture);
            }
        }
        
        public static string LBL_V_A0004 {
            get {
                return ResourceManager.GetString("LBL_V_A0004", resourceCulture);
            }
        }
        
        public static string LBL_V_A0005 {
            get {
                return ResourceManager.GetString("LBL_V_A0005", resourceCulture);
            }
        }
        
        public static string LBL_V_A0006 {
            get {
                return ResourceManager.GetString("LBL_V_A0006", resourceCulture);
            }
        }
        
        public static string LBL_V_A0007 {
            get {
                return ResourceManager.GetString("LBL_V_A0007", resourceCulture);
            }
        }
        
        public static string LBL_V_A0010 {
            get {
                return ResourceManager.GetString("LBL_V_A0010", resourceCulture);
            }
        }
        
        public static string LBL_X_B0001 {
            get {
                return ResourceManager.GetString("LBL_X_B0001", resourceCulture);
            }
        }
        
        public static string LBL_X_B0002 {
            get {
                return ResourceManager.GetString("LBL_X_B0002", resourceCulture);
            }
        }
        
        public static string LBL_X_B0003 {
            get {
                return ResourceManager.GetString("LBL_X_B0003", resourceCulture);
            }
        }
        
        public static string LBL_X_B0004 {
            get {
                return ResourceManager.GetString("LBL_X_B0004", resourceCulture);
            }
        }
        
        public static string LBL_X_B0005 {
            get {
                return ResourceManager.GetString("LBL_X_B0005", resourceCulture);
            }
        }
        
        public static string LBL_X_B0006 {
            get {
                return ResourceManager.GetString("LBL_X_B0006", resourceCulture);
            }
        }
        
        public static string LBL_X_B0007 {
            get {
                return ResourceManager.GetString("LBL_X_B0007", resourceCulture);
            }
        }
        
        public static string LBL_X_B0008 {
            get {
                return ResourceManager.GetString("LBL_X_B0008", resourceCulture);
            }
        }
        
        public static string LBL_X_B0011 {
            get {
                return ResourceManager.GetString("LBL_X_B0011", resourceCulture);
            }
        }
        
        public static string LBL_X_B0017 {
            get {
                return ResourceManager.GetString("LBL_X_B0017", resourceCulture);
            }
        }
        
        public static string LBL_X_B0021 {
            get {
                return ResourceManager.GetString("LBL_X_B0021", resourceCulture);
            }
        }
        
        public static string LBL_X_B0022 {
            get {
                return ResourceManager.GetString("LBL_X_B0022", resourceCulture);
            }
        }
        
        public static string LBL_X_B0023 {
            get {
                return ResourceManager.GetString("LBL_X_B0023", resourceCulture);
            }
        }
        
        public static string LBL_X_B0024 {
            get {
                return ResourceManager.GetString("LBL_X_B0024", resourceCulture);
            }
        }
        
        public static string LBL_X_B0025 {
            get {
                return ResourceManager.GetString("LBL_X_B0025", resourceCulture);
            }
        }
        
        public static string LBL_X_B0026 {
            get {
                return ResourceManager.GetString("LBL_X_B0026", resourceCulture);
            }
        }
        
        public static string LBL_X_B0027 {
            get {
                return ResourceManager.GetString("LBL_X_B0027", resourceCulture);
            }
        }
        
        public static string LBL_X_B0028 {
            get {
                return ResourceManager.GetString("LBL_X_B0028", resourceCulture);
            }
        }
        
        public static string LBL_X_B0029 {
            get {
                return ResourceManager.GetString("LBL_X_B0029", resourceCulture);
            }
        }
        
        public static string LBL_X_B0030 {
            get {
                return ResourceManager.GetString("LBL_X_B0030", resourceCulture);
            }
        }
        
        public static string LBL_X_B0031 {
            get {
                return ResourceManager.GetString("LBL_X_B0031", resourceCulture);
            }
        }
        
        public static string LBL_X_B0033 {
            get {
                return ResourceManager.GetString("LBL_X_B0033", resourceCulture);
            }
        }
        
        public static string LBL_X_B0034 {
            get {
                return ResourceManager.GetString("LBL_X_B0034", resourceCulture);
            }
        }
        
        public static string LBL_X_B0036 {
            get {
                return ResourceManager.GetString("LBL_X_B0036", resourceCulture);
            }
        }
        
        public static string LBL_X_B0037 {
            get {
                return ResourceManager.GetString("LBL_X_B0037", resourceCulture);
            }
        }
        
        public static string LBL_X_B0038 {
            get {
                return ResourceManager.GetString("LBL_X_B0038", resourceCulture);
            }
        }
        
        public static string LBL_X_B0039 {
            get {
                return ResourceManager.GetString("LBL_X_B0039", resourceCulture);
            }
        }
        
        public static string LBL_X_B0040 {
            get {
                return ResourceManager.GetString("LBL_X_B0040", resourceCulture);
            }
        }
        
        public static string LBL_X_C0001 {
            get {
                return ResourceManager.GetString("LBL_X_C0001", resourceCulture);
            }
        }
        
        public static string LBL_X_C0002 {
            get {
                return ResourceManager.GetString("LBL_X_C0002", resourceCulture);
            }
        }
        
        public static string LBL_X_C0003 {
            get {
                return ResourceManager.GetString("LBL_X_C0003", resourceCulture);
            }
        }
        
        public static string LBL_X_C0004 {
            get {
                return ResourceManager.GetString("LBL_X_C0004", resourceCulture);
            }
        }
        
        public static string LBL_X_C0005 {
            get {
                return ResourceManager.GetString("LBL_X_C0005", resourceCulture);
            }
        }
        
        public static string LBL_X_C0006 {
            get {
                return ResourceManager.GetString("LBL_X_C0006", resourceCulture);
            }
        }
        
        public static string LBL_X_C0007 {
            get {
                return ResourceManager.GetString("LBL_X_C0007", resourceCulture);
            }
        }
        
        public static string LBL_X_C0008 {
            get {
                return ResourceManager.GetString("LBL_X_C0008", resourceCulture);
            }
        }
        
        public static string LBL_X_C0009 {
            get {
                return ResourceManager.GetString("LBL_X_C0009", resourceCulture);
            }
        }
        
        public static string LBL_X_C0010 {
            get {
                return ResourceManager.GetString("LBL_X_C0010", resourceCulture);
            }
        }
        
        public static string LBL_X_C0011 {
            get {
                return ResourceManager.GetString("LBL_X_C0011", resourceCulture);
            }
        }
        
        public static string LBL_X_C0012 {
            get {
                return ResourceManager.GetString("LBL_X_C0012", resourceCulture);
            }
        }
        
        public static string LBL_X_C0013 {
            get {
                return ResourceManager.GetString("LBL_X_C0013", resourceCulture);
            }
        }
        
        public static string LBL_X_C0014 {
            get {
                return ResourceManager.GetString("LBL_X_C0014", resourceCulture);
            }
        }
    }
}
