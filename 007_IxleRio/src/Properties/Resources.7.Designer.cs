namespace IxleRio.Properties {
    
    
    public partial class Resources {
        
        public static string TIP_ZZ_L0013 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0013", resourceCulture);
            }
        }
        
        public static string TIP_ZZ_P0001 {
            get {
                return ResourceManager.GetString("TIP_ZZ_P0001", resourceCulture);
            }
        }
        
        public static string TIP_ZZ_P0002 {
            get {
                return ResourceManager.GetString("TIP_ZZ_P0002", resourceCulture);
            }
        }
    }
}
