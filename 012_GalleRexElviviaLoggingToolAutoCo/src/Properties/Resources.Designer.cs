namespace GalleRex.Elvivia.LoggingToolAutoComplete.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GalleRex.Elvivia.LoggingToolAutoComplete.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcGvlConst {
            get {
                object obj = ResourceManager.GetObject("PrgAcGvlConst", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcGvlNone {
            get {
                object obj = ResourceManager.GetObject("PrgAcGvlNone", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcGvlRetain {
            get {
                object obj = ResourceManager.GetObject("PrgAcGvlRetain", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcGvlVar {
            get {
                object obj = ResourceManager.GetObject("PrgAcGvlVar", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcGvlVar_Safe_To_Std {
            get {
                object obj = ResourceManager.GetObject("PrgAcGvlVar_Safe_To_Std", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcGvlVar_Std_To_Safe {
            get {
                object obj = ResourceManager.GetObject("PrgAcGvlVar_Std_To_Safe", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcLvlConst {
            get {
                object obj = ResourceManager.GetObject("PrgAcLvlConst", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcLvlInOut {
            get {
                object obj = ResourceManager.GetObject("PrgAcLvlInOut", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcLvlInput {
            get {
                object obj = ResourceManager.GetObject("PrgAcLvlInput", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcLvlNone {
            get {
                object obj = ResourceManager.GetObject("PrgAcLvlNone", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcLvlOutput {
            get {
                object obj = ResourceManager.GetObject("PrgAcLvlOutput", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcLvlOutputRetain {
            get {
                object obj = ResourceManager.GetObject("PrgAcLvlOutputRetain", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcLvlPublic {
            get {
                object obj = ResourceManager.GetObject("PrgAcLvlPublic", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcLvlPublicRetain {
            get {
                object obj = ResourceManager.GetObject("PrgAcLvlPublicRetain", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcLvlRetain {
            get {
                object obj = ResourceManager.GetObject("PrgAcLvlRetain", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcLvlVar {
            get {
                object obj = ResourceManager.GetObject("PrgAcLvlVar", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon PrgAcStruct {
            get {
                object obj = ResourceManager.GetObject("PrgAcStruct", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
    }
}
