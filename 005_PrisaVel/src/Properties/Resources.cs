/*
 * Exposes each localized display string as a static read-only property that passes its own key,
 * together with resourceCulture, to ResourceManager.GetString, so every read is a fresh lookup for
 * that culture. No getter stores its result. The ResourceManager keeps its own cache of loaded
 * resource sets, so a repeated read costs a table lookup rather than an assembly load. Each getter
 * depends only on the ResourceManager and resourceCulture members of this partial class. There is
 * no call order to keep beyond those two being usable before the first read.
 */
namespace PrisaVel.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The literal passed to GetString must match the key in the resource table exactly. The
        /// property name and the key are identical by convention only, so renaming one without the
        /// other compiles cleanly. The getter then returns null at run time, because GetString
        /// returns null for a key found in no culture.
        /// </summary>
        public static string LBL_ZZ_L0023 {
            get {
                // When resourceCulture is null, the ResourceManager uses the thread's
                // CurrentUICulture. It then falls back from a specific culture to its neutral
                // parent and finally to the default resources. For example, with ja-JP it tries
                // ja-JP, then ja, then the default table, and returns the first match.
                return ResourceManager.GetString("LBL_ZZ_L0023", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read repeats the lookup, so a change to resourceCulture or to the UI culture shows
        /// up on the next read of any property. A caller that stored an earlier result keeps the
        /// old text.
        /// </summary>
        public static string LBL_ZZ_L0024 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0024", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key matching is case-sensitive unless the ResourceManager's IgnoreCase flag is set. So
        /// "lbl_zz_l0025" would not find this entry under the default setting.
        /// </summary>
        public static string LBL_ZZ_L0025 {
            get {
                return ResourceManager.GetString("LBL_ZZ_L0025", resourceCulture);
			}
		}

		/// <summary>
		/// Brace layout and indentation differ from the getters above, but the behavior is the
		/// same: one GetString call per read.
		/// </summary>
		public static string LBL_ZZ_L0026
		{
			get
			{
				// A key that exists only in the default table still resolves for every culture
				// through fallback. The text then appears untranslated rather than as null.
				return ResourceManager.GetString("LBL_ZZ_L0026", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0027
		{
			get
			{
				// An entry stored with an empty value returns an empty string, not null. Callers
				// that test for null alone will treat it as found and show nothing.
				return ResourceManager.GetString("LBL_ZZ_L0027", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0028
		{
			get
			{
				// If the stored value under this key is not a string, such as an image or a
				// stream, GetString throws InvalidOperationException instead of returning null.
				return ResourceManager.GetString("LBL_ZZ_L0028", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0029
		{
			get
			{
				// Loading a culture's resource set for the first time happens inside this call, on
				// whichever thread reads the property first. Later reads for the same culture
				// reuse the loaded set.
				return ResourceManager.GetString("LBL_ZZ_L0029", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0030
		{
			get
			{
				// If the ResourceManager finds no usable resource set at all, not even the default
				// one, GetString throws MissingManifestResourceException. This is a different
				// outcome from a single absent key, which yields null.
				return ResourceManager.GetString("LBL_ZZ_L0030", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0031
		{
			get
			{
				// The getter does no formatting or trimming, so any placeholders or line breaks in
				// the stored text reach the caller exactly as stored.
				return ResourceManager.GetString("LBL_ZZ_L0031", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0032
		{
			get
			{
				// Nothing in this getter guards against null. Code that concatenates or measures
				// the result has to handle a null return for an absent key.
				return ResourceManager.GetString("LBL_ZZ_L0032", resourceCulture);
			}
		}

      /// <summary>
      /// This getter is laid out like the later ones but behaves exactly like the tab-indented ones
      /// around it. Layout carries no meaning in this file.
      /// </summary>
      public static string LBL_ZZ_L0033 {
         get {
            return ResourceManager.GetString("LBL_ZZ_L0033", resourceCulture);
         }
      }
            
		public static string LBL_ZZ_L0034
		{
			get
			{
				// Every property is static, so the text belongs to the type rather than to any
				// instance. All windows reading it at the same moment get the same culture's
				// value.
				return ResourceManager.GetString("LBL_ZZ_L0034", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0035
		{
			get
			{
				// The getter has no setter, so text can only be changed by editing the resource
				// entries, not by assigning to the property.
				return ResourceManager.GetString("LBL_ZZ_L0035", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0036
		{
			get
			{
				// Adding a new text takes two steps: create the entry in the resource table, then
				// add a getter whose literal matches the key. Skipping the first step leaves a
				// property that returns null.
				return ResourceManager.GetString("LBL_ZZ_L0036", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0037
		{
			get
			{
				// Deleting this getter breaks callers at compile time. Deleting only its resource
				// entry breaks them silently at run time with a null string.
				return ResourceManager.GetString("LBL_ZZ_L0037", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0038
		{
			get
			{
				// The properties are ordered by key, but nothing reads them by position, so
				// reordering them has no effect.
				return ResourceManager.GetString("LBL_ZZ_L0038", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0039
		{
			get
			{
				// Two getters passing the same literal would return the same text. Nothing here
				// prevents that, so keep each literal unique to its property.
				return ResourceManager.GetString("LBL_ZZ_L0039", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0040
		{
			get
			{
				// Satellite resources for a culture, once found, are used for every key in that
				// culture. A translation missing in one satellite falls back per key, not per
				// file.
				return ResourceManager.GetString("LBL_ZZ_L0040", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0041
		{
			get
			{
				// The key numbers here run one after another, but no code builds keys from
				// numbers, so a gap or a renumbering has no effect unless the literal itself
				// changes.
				return ResourceManager.GetString("LBL_ZZ_L0041", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0042
		{
			get
			{
				// The resourceCulture value is read on each call rather than captured, so it must
				// be set before the first read whose text should follow it.
				return ResourceManager.GetString("LBL_ZZ_L0042", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0043
		{
			get
			{
				// The result is whatever string object the ResourceManager returns. The getter
				// adds no copying or interning of its own.
				return ResourceManager.GetString("LBL_ZZ_L0043", resourceCulture);
			}
		}

		public static string LBL_ZZ_L0044
		{
			get
			{
				// This is the last entry of the L-numbered run. The M, N, P, Q and R runs that
				// follow use the same one-call pattern with their own keys.
				return ResourceManager.GetString("LBL_ZZ_L0044", resourceCulture);
			}
		}

      /// <summary>
      /// The key letter segment only groups related keys. GetString treats the whole literal as one
      /// opaque name and applies no prefix matching.
      /// </summary>
      public static string LBL_ZZ_M0001 {
         get {
            return ResourceManager.GetString("LBL_ZZ_M0001", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_M0002 {
         get {
            return ResourceManager.GetString("LBL_ZZ_M0002", resourceCulture);
         }
      }
            
      /// <summary>
      /// An absent translation for this key under the current culture still returns the default
      /// text through fallback, as long as the default table has the entry.
      /// </summary>
      public static string LBL_ZZ_M0003 {
         get {
            return ResourceManager.GetString("LBL_ZZ_M0003", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_M0004 {
         get {
            return ResourceManager.GetString("LBL_ZZ_M0004", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_M0005 {
         get {
            return ResourceManager.GetString("LBL_ZZ_M0005", resourceCulture);
         }
      }
            
      /// <summary>
      /// This getter starts the N-numbered run; like all others it makes one lookup and returns the
      /// result unchanged.
      /// </summary>
      public static string LBL_ZZ_N0001 {
         get {
            return ResourceManager.GetString("LBL_ZZ_N0001", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_N0002 {
         get {
            return ResourceManager.GetString("LBL_ZZ_N0002", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_N0003 {
         get {
            return ResourceManager.GetString("LBL_ZZ_N0003", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_N0004 {
         get {
            return ResourceManager.GetString("LBL_ZZ_N0004", resourceCulture);
         }
      }
            
      /// <summary>
      /// Two keys form this run. A lookup against one never affects the other, since each getter
      /// passes only its own literal.
      /// </summary>
      public static string LBL_ZZ_P0001 {
         get {
            return ResourceManager.GetString("LBL_ZZ_P0001", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_P0002 {
         get {
            return ResourceManager.GetString("LBL_ZZ_P0002", resourceCulture);
         }
      }
            
      /// <summary>
      /// The Q-numbered run is the longest among the keys sharing this prefix. Each of its getters
      /// is independent, so one absent entry leaves the others working.
      /// </summary>
      public static string LBL_ZZ_Q0001 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0001", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0002 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0002", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0003 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0003", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0004 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0004", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0005 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0005", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0006 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0006", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0007 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0007", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0008 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0008", resourceCulture);
         }
      }
            
      /// <summary>
      /// Under fallback, a culture that translates only part of this run shows a mix of translated
      /// and default texts on the same screen.
      /// </summary>
      public static string LBL_ZZ_Q0009 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0009", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0010 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0010", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0011 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0011", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0012 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0012", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0013 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0013", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0014 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0014", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0015 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0015", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0016 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0016", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0017 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0017", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0018 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0018", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0019 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0019", resourceCulture);
         }
      }
            
      /// <summary>
      /// The literal includes the whole key with its prefix. Copying a getter and changing only the
      /// property name keeps the old literal and returns the wrong text.
      /// </summary>
      public static string LBL_ZZ_Q0020 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0020", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0021 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0021", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0022 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0022", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0023 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0023", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0024 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0024", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0025 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0025", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0026 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0026", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0027 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0027", resourceCulture);
         }
      }
            
      public static string LBL_ZZ_Q0028 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0028", resourceCulture);
         }
      }
            
      /// <summary>
      /// This is the last Q-numbered key. Its getter behaves the same as its neighbours.
      /// </summary>
      public static string LBL_ZZ_Q0029 {
         get {
            return ResourceManager.GetString("LBL_ZZ_Q0029", resourceCulture);
         }
      }
            
      /// <summary>
      /// This is the only key in its R-numbered run, looked up the same way as the rest.
      /// </summary>
      public static string LBL_ZZ_R0001 {
         get {
            return ResourceManager.GetString("LBL_ZZ_R0001", resourceCulture);
         }
      }
            
      /// <summary>
      /// The keys with the second prefix start here. GetString applies the same culture fallback,
      /// null-on-absent and exception-on-non-string rules to them.
      /// </summary>
      public static string MSG_A0002 {
         get {
            return ResourceManager.GetString("MSG_A0002", resourceCulture);
         }
      }
            
      /// <summary>
      /// This is the only companion key in its short run, with no shared logic between the two
      /// getters.
      /// </summary>
      public static string MSG_A0003 {
         get {
            return ResourceManager.GetString("MSG_A0003", resourceCulture);
         }
      }
            
      /// <summary>
      /// The AA-numbered run is long and contiguous. Each getter still performs its own separate
      /// lookup with no loop or table in code.
      /// </summary>
      public static string MSG_AA0001 {
         get {
            return ResourceManager.GetString("MSG_AA0001", resourceCulture);
         }
      }
            
      public static string MSG_AA0002 {
         get {
            return ResourceManager.GetString("MSG_AA0002", resourceCulture);
         }
      }
            
      public static string MSG_AA0003 {
         get {
            return ResourceManager.GetString("MSG_AA0003", resourceCulture);
         }
      }
            
      public static string MSG_AA0004 {
         get {
            return ResourceManager.GetString("MSG_AA0004", resourceCulture);
         }
      }
            
      public static string MSG_AA0005 {
         get {
            return ResourceManager.GetString("MSG_AA0005", resourceCulture);
         }
      }
            
      public static string MSG_AA0006 {
         get {
            return ResourceManager.GetString("MSG_AA0006", resourceCulture);
         }
      }
            
      public static string MSG_AA0007 {
         get {
            return ResourceManager.GetString("MSG_AA0007", resourceCulture);
         }
      }
            
      public static string MSG_AA0008 {
         get {
            return ResourceManager.GetString("MSG_AA0008", resourceCulture);
         }
      }
            
      public static string MSG_AA0009 {
         get {
            return ResourceManager.GetString("MSG_AA0009", resourceCulture);
         }
      }
            
      public static string MSG_AA0010 {
         get {
            return ResourceManager.GetString("MSG_AA0010", resourceCulture);
         }
      }
            
      public static string MSG_AA0011 {
         get {
            return ResourceManager.GetString("MSG_AA0011", resourceCulture);
         }
      }
            
      /// <summary>
      /// Because nothing here caches results, a text edited in the resource table shows up on the
      /// next read after the resources are rebuilt. No code in this class needs changing.
      /// </summary>
      public static string MSG_AA0012 {
         get {
            return ResourceManager.GetString("MSG_AA0012", resourceCulture);
         }
      }
            
      public static string MSG_AA0013 {
         get {
            return ResourceManager.GetString("MSG_AA0013", resourceCulture);
         }
      }
            
      public static string MSG_AA0014 {
         get {
            return ResourceManager.GetString("MSG_AA0014", resourceCulture);
         }
      }
            
      public static string MSG_AA0015 {
         get {
            return ResourceManager.GetString("MSG_AA0015", resourceCulture);
         }
      }
            
      public static string MSG_AA0016 {
         get {
            return ResourceManager.GetString("MSG_AA0016", resourceCulture);
         }
      }
            
      public static string MSG_AA0017 {
         get {
            return ResourceManager.GetString("MSG_AA0017", resourceCulture);
         }
      }
            
      public static string MSG_AA0018 {
         get {
            return ResourceManager.GetString("MSG_AA0018", resourceCulture);
         }
      }
            
      public static string MSG_AA0019 {
         get {
            return ResourceManager.GetString("MSG_AA0019", resourceCulture);
         }
      }
            
      public static string MSG_AA0020 {
         get {
            return ResourceManager.GetString("MSG_AA0020", resourceCulture);
         }
      }
            
      public static string MSG_AA0021 {
         get {
            return ResourceManager.GetString("MSG_AA0021", resourceCulture);
         }
      }
            
      /// <summary>
      /// The getter passes resourceCulture as given. When it is null the current UI culture
      /// decides, so the same build can show different texts on machines with different UI
      /// languages.
      /// </summary>
      public static string MSG_AA0022 {
         get {
            return ResourceManager.GetString("MSG_AA0022", resourceCulture);
         }
      }
            
      public static string MSG_AA0023 {
         get {
            return ResourceManager.GetString("MSG_AA0023", resourceCulture);
         }
      }
            
      public static string MSG_AA0024 {
         get {
            return ResourceManager.GetString("MSG_AA0024", resourceCulture);
         }
      }
            
      public static string MSG_AA0025 {
         get {
            return ResourceManager.GetString("MSG_AA0025", resourceCulture);
         }
      }
            
      public static string MSG_AA0026 {
         get {
            return ResourceManager.GetString("MSG_AA0026", resourceCulture);
         }
      }
            
      public static string MSG_AA0027 {
         get {
            return ResourceManager.GetString("MSG_AA0027", resourceCulture);
         }
      }
            
      public static string MSG_AA0028 {
         get {
            return ResourceManager.GetString("MSG_AA0028", resourceCulture);
         }
      }
            
      public static string MSG_AA0029 {
         get {
            return ResourceManager.GetString("MSG_AA0029", resourceCulture);
         }
      }
            
      public static string MSG_AA0030 {
         get {
            return ResourceManager.GetString("MSG_AA0030", resourceCulture);
         }
      }
            
      public static string MSG_AA0031 {
         get {
            return ResourceManager.GetString("MSG_AA0031", resourceCulture);
         }
      }
            
      /// <summary>
      /// Any text returned here is used as stored. Placeholders inside it stay literal unless a
      /// caller formats them.
      /// </summary>
      public static string MSG_AA0032 {
         get {
            return ResourceManager.GetString("MSG_AA0032", resourceCulture);
         }
      }
            
      public static string MSG_AA0033 {
         get {
            return ResourceManager.GetString("MSG_AA0033", resourceCulture);
         }
      }
            
      public static string MSG_AA0034 {
         get {
            return ResourceManager.GetString("MSG_AA0034", resourceCulture);
         }
      }
            
      public static string MSG_AA0035 {
         get {
            return ResourceManager.GetString("MSG_AA0035", resourceCulture);
         }
      }
            
      public static string MSG_AA0036 {
         get {
            return ResourceManager.GetString("MSG_AA0036", resourceCulture);
         }
      }
            
      public static string MSG_AA0037 {
         get {
            return ResourceManager.GetString("MSG_AA0037", resourceCulture);
         }
      }
            
      public static string MSG_AA0038 {
         get {
            return ResourceManager.GetString("MSG_AA0038", resourceCulture);
         }
      }
            
      public static string MSG_AA0039 {
         get {
            return ResourceManager.GetString("MSG_AA0039", resourceCulture);
         }
      }
            
      public static string MSG_AA0040 {
         get {
            return ResourceManager.GetString("MSG_AA0040", resourceCulture);
         }
      }
            
      public static string MSG_AA0041 {
         get {
            return ResourceManager.GetString("MSG_AA0041", resourceCulture);
         }
      }
            
      /// <summary>
      /// A lookup error in this run surfaces only when a caller reads the property, never at
      /// application start, since no getter runs until it is read.
      /// </summary>
      public static string MSG_AA0042 {
         get {
            return ResourceManager.GetString("MSG_AA0042", resourceCulture);
         }
      }
            
      public static string MSG_AA0043 {
         get {
            return ResourceManager.GetString("MSG_AA0043", resourceCulture);
         }
      }
            
      public static string MSG_AA0044 {
         get {
            return ResourceManager.GetString("MSG_AA0044", resourceCulture);
         }
      }
            
      public static string MSG_AA0045 {
         get {
            return ResourceManager.GetString("MSG_AA0045", resourceCulture);
         }
      }
            
      public static string MSG_AA0046 {
         get {
            return ResourceManager.GetString("MSG_AA0046", resourceCulture);
         }
      }
            
      public static string MSG_AA0047 {
         get {
            return ResourceManager.GetString("MSG_AA0047", resourceCulture);
         }
      }
            
      public static string MSG_AA0048 {
         get {
            return ResourceManager.GetString("MSG_AA0048", resourceCulture);
         }
      }
            
      public static string MSG_AA0049 {
         get {
            return ResourceManager.GetString("MSG_AA0049", resourceCulture);
         }
      }
            
      public static string MSG_AA0050 {
         get {
            return ResourceManager.GetString("MSG_AA0050", resourceCulture);
         }
      }
            
      public static string MSG_AA0051 {
         get {
            return ResourceManager.GetString("MSG_AA0051", resourceCulture);
         }
      }
            
      /// <summary>
      /// Keys in this run that exist only in one language table resolve for other cultures through
      /// fallback to the default entry.
      /// </summary>
      public static string MSG_AA0052 {
         get {
            return ResourceManager.GetString("MSG_AA0052", resourceCulture);
         }
      }
            
      public static string MSG_AA0053 {
         get {
            return ResourceManager.GetString("MSG_AA0053", resourceCulture);
         }
      }
            
      public static string MSG_AA0054 {
         get {
            return ResourceManager.GetString("MSG_AA0054", resourceCulture);
         }
      }
            
      public static string MSG_AA0055 {
         get {
            return ResourceManager.GetString("MSG_AA0055", resourceCulture);
         }
      }
            
      public static string MSG_AA0056 {
         get {
            return ResourceManager.GetString("MSG_AA0056", resourceCulture);
         }
      }
            
      public static string MSG_AA0057 {
         get {
            return ResourceManager.GetString("MSG_AA0057", resourceCulture);
         }
      }
            
      public static string MSG_AA0058 {
         get {
            return ResourceManager.GetString("MSG_AA0058", resourceCulture);
         }
      }
            
      public static string MSG_AA0059 {
         get {
            return ResourceManager.GetString("MSG_AA0059", resourceCulture);
         }
      }
            
      public static string MSG_AA0060 {
         get {
            return ResourceManager.GetString("MSG_AA0060", resourceCulture);
         }
      }
            
      public static string MSG_AA0061 {
         get {
            return ResourceManager.GetString("MSG_AA0061", resourceCulture);
         }
      }
            
      /// <summary>
      /// Each literal here is unique. Sharing a literal between two getters would make them return
      /// identical text.
      /// </summary>
      public static string MSG_AA0062 {
         get {
            return ResourceManager.GetString("MSG_AA0062", resourceCulture);
         }
      }
            
      public static string MSG_AA0063 {
         get {
            return ResourceManager.GetString("MSG_AA0063", resourceCulture);
         }
      }
            
      public static string MSG_AA0064 {
         get {
            return ResourceManager.GetString("MSG_AA0064", resourceCulture);
         }
      }
            
      public static string MSG_AA0065 {
         get {
            return ResourceManager.GetString("MSG_AA0065", resourceCulture);
         }
      }
            
      public static string MSG_AA0066 {
         get {
            return ResourceManager.GetString("MSG_AA0066", resourceCulture);
         }
      }
            
      public static string MSG_AA0067 {
         get {
            return ResourceManager.GetString("MSG_AA0067", resourceCulture);
         }
      }
            
      public static string MSG_AA0068 {
         get {
            return ResourceManager.GetString("MSG_AA0068", resourceCulture);
         }
      }
            
      public static string MSG_AA0069 {
         get {
            return ResourceManager.GetString("MSG_AA0069", resourceCulture);
         }
      }
            
      public static string MSG_AA0070 {
         get {
            return ResourceManager.GetString("MSG_AA0070", resourceCulture);
         }
      }
            
      public static string MSG_AA0071 {
         get {
            return ResourceManager.GetString("MSG_AA0071", resourceCulture);
         }
      }
            
      /// <summary>
      /// This is the final AA-numbered key. The AB-numbered run follows with non-contiguous
      /// numbers.
      /// </summary>
      public static string MSG_AA0072 {
         get {
            return ResourceManager.GetString("MSG_AA0072", resourceCulture);
         }
      }
            
      /// <summary>
      /// The AB-numbered keys skip numbers such as 0003 and 0005. No code derives keys from
      /// sequence, so the gaps affect nothing. Each getter is found only by its literal.
      /// </summary>
      public static string MSG_AB0002 {
         get {
            return ResourceManager.GetString("MSG_AB0002", resourceCulture);
         }
      }
            
      public static string MSG_AB0004 {
         get {
            return ResourceManager.GetString("MSG_AB0004", resourceCulture);
         }
      }
            
      public static string MSG_AB0006 {
         get {
            return ResourceManager.GetString("MSG_AB0006", resourceCulture);
         }
      }
            
      public static string MSG_AB0007 {
         get {
            return ResourceManager.GetString("MSG_AB0007", resourceCulture);
         }
      }
            
      public static string MSG_AB0008 {
         get {
            return ResourceManager.GetString("MSG_AB0008", resourceCulture);
         }
      }
            
      /// <summary>
      /// The numbering jumps from 0008 to 0016 here. As above, only the exact literal matters to
      /// the lookup.
      /// </summary>
      public static string MSG_AB0016 {
         get {
            return ResourceManager.GetString("MSG_AB0016", resourceCulture);
         }
      }
            
      public static string MSG_AB0017 {
         get {
            return ResourceManager.GetString("MSG_AB0017", resourceCulture);
         }
      }
            
      public static string MSG_AB0018 {
         get {
            return ResourceManager.GetString("MSG_AB0018", resourceCulture);
         }
      }
            
      public static string MSG_AB0019 {
         get {
            return ResourceManager.GetString("MSG_AB0019", resourceCulture);
         }
      }
            
      public static string MSG_AB0020 {
         get {
            return ResourceManager.GetString("MSG_AB0020", resourceCulture);
         }
      }
            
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
            
      /// <summary>
      /// 0024 is not among the AB-numbered keys, so a caller expecting it has no property to read
      /// and fails at compile time rather than at run time.
      /// </summary>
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
            
      /// <summary>
      /// The AC-numbered run starts at 0003 and skips 0008. Each getter stands alone and is
      /// resolved by its full literal.
      /// </summary>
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
            
      /// <summary>
      /// A culture lacking this key still returns the default text, as long as the default table
      /// has it. Null results only when no table in the fallback chain has the key.
      /// </summary>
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
            
      /// <summary>
      /// The AD-numbered run holds four keys, each resolved with the same single GetString call.
      /// </summary>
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
            
      /// <summary>
      /// The AE-numbered run is the largest after AA and skips 0009 and 0010. Numbering carries no
      /// logic, and each getter looks up only its own key.
      /// </summary>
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
            
      /// <summary>
      /// The numbering resumes at 0011 after the gap. This getter behaves exactly like 0008 before
      /// it.
      /// </summary>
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
            
      /// <summary>
      /// Reading several of these properties in a row makes one lookup each. Code that needs a
      /// consistent set across a culture change should read them together after the change.
      /// </summary>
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
            
      /// <summary>
      /// A non-string value stored under any key in this run makes its getter throw
      /// InvalidOperationException. Stored values must stay plain text.
      /// </summary>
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
            
      /// <summary>
      /// This is the last AE-numbered key; the short AG-numbered run follows.
      /// </summary>
      public static string MSG_AE0045 {
         get {
            return ResourceManager.GetString("MSG_AE0045", resourceCulture);
         }
      }
            
      /// <summary>
      /// The AG-numbered run starts at 0001 and skips 0002. No getter exists for that number, so
      /// nothing can read it through this class.
      /// </summary>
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
            
      /// <summary>
      /// This is the last getter in the file. Like every other one, it returns null for a key found
      /// in no table and the stored text otherwise.
      /// </summary>
      public static string MSG_AG0004 {
         get {
            return ResourceManager.GetString("MSG_AG0004", resourceCulture);
         }
      }
    }
}
