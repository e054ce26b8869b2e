namespace PrisaVel.Properties {
    /// <summary>
    ///   厳密に型指定されたリソース クラスなどを検索するためのキー付きのリソース。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    public partial class Resources {
        
        /// <summary>
        ///   指定はｙ予定日より{0}ｙ以上経過しています。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AE_A0012 {
            get {
                return ResourceManager.GetString("TIP_AE_A0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   同時に編集中のレコードがあります。レコードを開きなおしてください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AE_A0016 {
            get {
                return ResourceManager.GetString("TIP_AE_A0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ver.{x}よりバージョンアップします。バージョンアップしますか。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AE_A0017 {
            get {
                return ResourceManager.GetString("TIP_AE_A0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (任意)削除含みグリップ再利用を含む場合、入力してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AG_B0002 {
            get {
                return ResourceManager.GetString("TIP_AG_B0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除処理が実行されると、アップローダ・ダウンローダが使用しているカメラの容量を綱引きからアププカメラの容量へ即時反映します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AG_B0003 {
            get {
                return ResourceManager.GetString("TIP_AG_B0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ここに指定したファイル群の最小容量以上のカメラの容量を逐次削除を行います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AG_B0004 {
            get {
                return ResourceManager.GetString("TIP_AG_B0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップローダ・ダウンローダへ黄色信号（警告域）と見なす空き容量の残りを指定します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AG_B0005 {
            get {
                return ResourceManager.GetString("TIP_AG_B0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップローダ・ダウンローダへ無条件で残す容量を指定します。非共有日数判定を含みます。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AG_B0006 {
            get {
                return ResourceManager.GetString("TIP_AG_B0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タイプごとに分割した任意の刻みにおける自動共有設定については製品としては非サポートとします。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AG_B0007 {
            get {
                return ResourceManager.GetString("TIP_AG_B0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップローダ・ダウンローダへ赤色信号（注意域）と見なす空き容量の残りを指定します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AG_B0008 {
            get {
                return ResourceManager.GetString("TIP_AG_B0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「fc」拡張子の付いたファイルだけを共有容量算出時の件数カウントの対象とします。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AG_B0009 {
            get {
                return ResourceManager.GetString("TIP_AG_B0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   経年設定値超過フォルダの内部検索を行います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AG_B0010 {
            get {
                return ResourceManager.GetString("TIP_AG_B0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (任意)グループ名 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_AG_C0002 {
            get {
                return ResourceManager.GetString("TIP_AG_C0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1より大きい値を入力してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0001 {
            get {
                return ResourceManager.GetString("TIP_B_A0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   500より大きい値を入力してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0002 {
            get {
                return ResourceManager.GetString("TIP_B_A0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画像フォルダを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0003 {
            get {
                return ResourceManager.GetString("TIP_B_A0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モニターフォルダを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0004 {
            get {
                return ResourceManager.GetString("TIP_B_A0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップロードフォルダを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0005 {
            get {
                return ResourceManager.GetString("TIP_B_A0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードフォルダを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0006 {
            get {
                return ResourceManager.GetString("TIP_B_A0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップローダイメージフォルダを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0007 {
            get {
                return ResourceManager.GetString("TIP_B_A0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップローダダウンロードフォルダを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0008 {
            get {
                return ResourceManager.GetString("TIP_B_A0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PTPモニタフォルダを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0009 {
            get {
                return ResourceManager.GetString("TIP_B_A0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンローダイメージフォルダを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0010 {
            get {
                return ResourceManager.GetString("TIP_B_A0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンローダリクエストフォルダを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0011 {
            get {
                return ResourceManager.GetString("TIP_B_A0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンローダ移動画像フォルダを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0012 {
            get {
                return ResourceManager.GetString("TIP_B_A0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画像フォルダを配置すると、必要に応じて下位に「jpg」フォルダがあるかどうかロールバックしてフォルダを取得します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0013 {
            get {
                return ResourceManager.GetString("TIP_B_A0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「iPhone」フォルダが複数存在しうる点に注意してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0014 {
            get {
                return ResourceManager.GetString("TIP_B_A0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (任意)優先してDCIM配下のサブフォルダ自動探査するときに使います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0015 {
            get {
                return ResourceManager.GetString("TIP_B_A0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画像フォルダを配下のフォルダを参照指定しないでください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0016 {
            get {
                return ResourceManager.GetString("TIP_B_A0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップローダダウンロードフォルダ配下のフォルダを参照指定しないでください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0017 {
            get {
                return ResourceManager.GetString("TIP_B_A0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンローダイメージフォルダ配下のフォルダを参照指定しないてください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0018 {
            get {
                return ResourceManager.GetString("TIP_B_A0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップロードフォルダ配下のフォルダを参照指定しないてください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0019 {
            get {
                return ResourceManager.GetString("TIP_B_A0019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップローダイメージフォルダ配下のフォルダを参照指定しないでください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0020 {
            get {
                return ResourceManager.GetString("TIP_B_A0020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PTPモニタフォルダ配下のフォルダを参照指定しないでください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0021 {
            get {
                return ResourceManager.GetString("TIP_B_A0021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンローダ移動画像フォルダ配下のフォルダを参照指定しないでください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0022 {
            get {
                return ResourceManager.GetString("TIP_B_A0022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンローダリクエストフォルダ配下のフォルダを参照指定しないでください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0023 {
            get {
                return ResourceManager.GetString("TIP_B_A0023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モニターフォルダ配下のフォルダを参照指定しないでください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0024 {
            get {
                return ResourceManager.GetString("TIP_B_A0024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップロードフォルダを選ぶと、下位に必ず「upload」フォルダを自動作成してフォルダを取得します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0026 {
            get {
                return ResourceManager.GetString("TIP_B_A0026", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンローダイメージフォルダを配置すると、下位に「印刷可否」有りフォルダ、「印刷可否」無しフォルダを自動作成してフォルダを取得します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0027 {
            get {
                return ResourceManager.GetString("TIP_B_A0027", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンローダイメージフォルダを配置すると、下位に「印刷可否」有りフォルダが自動作成してフォルダを取得します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0028 {
            get {
                return ResourceManager.GetString("TIP_B_A0028", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンローダイメージフォルダを配置すると、下位に「印刷可否」無しフォルダが自動作成してフォルダを取得します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_A0029 {
            get {
                return ResourceManager.GetString("TIP_B_A0029", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ルートフォルダを配置すると、必要に応じて下位に「dcim」フォルダがあるかどうかロールバックしてフォルダを取得します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_C0001 {
            get {
                return ResourceManager.GetString("TIP_B_C0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示するトップの階層のフォルダを配置してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_C0002 {
            get {
                return ResourceManager.GetString("TIP_B_C0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取り込んだカメラ装置が複数管理対象ベースフォルダに跨っている可能性があります。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_C0003 {
            get {
                return ResourceManager.GetString("TIP_B_C0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ルートフォルダを配置すると、下位に、必ず「dcim」フォルダを自動作成します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_B_C0004 {
            get {
                return ResourceManager.GetString("TIP_B_C0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイル設定」タブ の共有フォルダアクセス権設定を正しく行ってください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_A0001 {
            get {
                return ResourceManager.GetString("TIP_C_A0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リトライ回数を超えました。ダウンロードできません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_A0002 {
            get {
                return ResourceManager.GetString("TIP_C_A0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リトライ回数を超えました。アップロードできません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_A0003 {
            get {
                return ResourceManager.GetString("TIP_C_A0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   初期状態 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_B0001 {
            get {
                return ResourceManager.GetString("TIP_C_B0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ドラッグアンドドロップの結果を反映 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_B0002 {
            get {
                return ResourceManager.GetString("TIP_C_B0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザが手入力するか、参照ダイアログボックスで登録した値を反映する点に注意してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_B0003 {
            get {
                return ResourceManager.GetString("TIP_C_B0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ドラッグアンドドロップで不適当なカメラ装置やフォルダを混在させた場合はエラーを表示し反映しません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_B0004 {
            get {
                return ResourceManager.GetString("TIP_C_B0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ( 共有設定対象月リストのどちらか一方でも指定した場合は共有設定対象月セットとなるので、)共有設定対象月セットを選んでください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_C0003 {
            get {
                return ResourceManager.GetString("TIP_C_C0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   GoBack準備のリトライ回数を超えました。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_C0004 {
            get {
                return ResourceManager.GetString("TIP_C_C0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   撮影年月日を経年を加味して算出し値を参照して書き込みます。表示は作成日時での仕分けのままです。EXIFの撮影年月日があればそれを優先します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_C0005 {
            get {
                return ResourceManager.GetString("TIP_C_C0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定内容の名称 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_C_D0001 {
            get {
                return ResourceManager.GetString("TIP_C_D0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存ファイルに不正な項目が含まれています。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0001 {
            get {
                return ResourceManager.GetString("TIP_D_A0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存ファイルに「SydalixDataDownloader」と「SydalixDataUploader」のいずれか一方を混在させて取り込んだ場合は、エラーとして取り扱います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0002 {
            get {
                return ResourceManager.GetString("TIP_D_A0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存ファイルのプログラムが違います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0003 {
            get {
                return ResourceManager.GetString("TIP_D_A0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存ファイルの世代が違います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0004 {
            get {
                return ResourceManager.GetString("TIP_D_A0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存ファイルの年月が違います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0005 {
            get {
                return ResourceManager.GetString("TIP_D_A0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存ファイルの種別が違います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0006 {
            get {
                return ResourceManager.GetString("TIP_D_A0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存ファイルはアップロード用です。ダウンロード用の保存ファイルを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0007 {
            get {
                return ResourceManager.GetString("TIP_D_A0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存ファイルはダウンロード用です。アップロード用の保存ファイルを指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0008 {
            get {
                return ResourceManager.GetString("TIP_D_A0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内容に誤りがあります。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0009 {
            get {
                return ResourceManager.GetString("TIP_D_A0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内容が正しくありません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0010 {
            get {
                return ResourceManager.GetString("TIP_D_A0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップロードファイルでアップロードです。指定したファイル内容と、書きだす内容が違います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0011 {
            get {
                return ResourceManager.GetString("TIP_D_A0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップロードファイルでアップロードです。指定したファイル内容と、書きだす内容が違います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0012 {
            get {
                return ResourceManager.GetString("TIP_D_A0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードファイルでアップロードです。指定したファイル内容と、書きだす内容が違います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0013 {
            get {
                return ResourceManager.GetString("TIP_D_A0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードファイルでアップロードです。指定したファイル内容と、書きだす内容が違います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_D_A0014 {
            get {
                return ResourceManager.GetString("TIP_D_A0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   無効なファイル名です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_E_A0001 {
            get {
                return ResourceManager.GetString("TIP_E_A0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   無効なフォルダです。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_E_A0002 {
            get {
                return ResourceManager.GetString("TIP_E_A0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   該当するファイルがありません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_E_A0004 {
            get {
                return ResourceManager.GetString("TIP_E_A0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ホームページの案内 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_H_A0001 {
            get {
                return ResourceManager.GetString("TIP_H_A0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   共有月指定はYYYYMMの一種類で指定してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_L_B0003 {
            get {
                return ResourceManager.GetString("TIP_L_B0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   同じ月は入力できません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_L_B0004 {
            get {
                return ResourceManager.GetString("TIP_L_B0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   月単位検索対象で指定する月文字列が表しうる大きさ以内にしてください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_L_B0005 {
            get {
                return ResourceManager.GetString("TIP_L_B0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定は文字数&lt;6である6桁の月文字列にしてください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_L_B0006 {
            get {
                return ResourceManager.GetString("TIP_L_B0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定は月とともに{年月文字列}です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_L_B0007 {
            get {
                return ResourceManager.GetString("TIP_L_B0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定は文字数= 6である数値文字列です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_L_B0008 {
            get {
                return ResourceManager.GetString("TIP_L_B0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定は指定範囲外の数値文字列です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_L_B0009 {
            get {
                return ResourceManager.GetString("TIP_L_B0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   共有設定対象月の先頭要素です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_L_B0010 {
            get {
                return ResourceManager.GetString("TIP_L_B0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   2度押ししないでください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_O_A0001 {
            get {
                return ResourceManager.GetString("TIP_O_A0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定値を[左】キーと【右】キーでいじるとき一度に切替えシフトする頻度を指定します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_O_B0010 {
            get {
                return ResourceManager.GetString("TIP_O_B0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (任意)セットをローダに送信するときの宛先となるカスタム文言。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_O_B0012 {
            get {
                return ResourceManager.GetString("TIP_O_B0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SydalixCopyFileの不具合などで取り込んだファイルを処理できないとき、切り離して残り容量制限を行うために必要なディレクトリ。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_O_B0013 {
            get {
                return ResourceManager.GetString("TIP_O_B0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   該当するカメラ装置が設定の取り込み対象に存在しません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_P_A0002 {
            get {
                return ResourceManager.GetString("TIP_P_A0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表記が{0}文字のカメラ装置は存在しません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_P_A0003 {
            get {
                return ResourceManager.GetString("TIP_P_A0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表記が{0}文字を超えるカメラ装置はありえません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_P_A0004 {
            get {
                return ResourceManager.GetString("TIP_P_A0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表記が{0}文字のカメラ装置は複数存在するので個別にできません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_P_A0005 {
            get {
                return ResourceManager.GetString("TIP_P_A0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   振り分け設定をするとき、振り分け衝突原因になり得る。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_A0007 {
            get {
                return ResourceManager.GetString("TIP_R_A0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   （システム全体で）管理対象ベースに集約しようとすると必ず振り分け設定の矛盾が発生する。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_A0008 {
            get {
                return ResourceManager.GetString("TIP_R_A0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   異なる管理対象ベースから取り込んだ結果は衝突しているが処理できない。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_A0009 {
            get {
                return ResourceManager.GetString("TIP_R_A0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   少なくとも1つのカメラ装置を除外してシステム構造を見直すと満たすこともある。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_A0010 {
            get {
                return ResourceManager.GetString("TIP_R_A0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実装の隔たりがある。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_A0011 {
            get {
                return ResourceManager.GetString("TIP_R_A0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   目的（特定の管理対象ベースへ集約しないとだめ）のままであれば、システム前提条件が間違っている。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_A0012 {
            get {
                return ResourceManager.GetString("TIP_R_A0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///    に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_B0001 {
            get {
                return ResourceManager.GetString("TIP_R_B0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   異常となる列です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_B0005 {
            get {
                return ResourceManager.GetString("TIP_R_B0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   結果の列です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_B0006 {
            get {
                return ResourceManager.GetString("TIP_R_B0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   異常原因です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_B0007 {
            get {
                return ResourceManager.GetString("TIP_R_B0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   上が「{0}」の列です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_B0008 {
            get {
                return ResourceManager.GetString("TIP_R_B0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   左が「{0}」の列です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_R_B0009 {
            get {
                return ResourceManager.GetString("TIP_R_B0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ドキュメント共有設定切替えの設定が抜けています。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_S_A0001 {
            get {
                return ResourceManager.GetString("TIP_S_A0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ドキュメント共有設定切替えの設定に誤りがあります。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_S_A0002 {
            get {
                return ResourceManager.GetString("TIP_S_A0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ドキュメント共有設定切替えに失敗しました。管理者に連絡してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_S_B0001 {
            get {
                return ResourceManager.GetString("TIP_S_B0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムエラーが発生しました。管理者に連絡してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_S_B0002 {
            get {
                return ResourceManager.GetString("TIP_S_B0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   他のドキュメント共有処理を実行中です。終了後、もう一度実行してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_S_B0003 {
            get {
                return ResourceManager.GetString("TIP_S_B0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理を中止しましたが、変更済みとしてマークしたカメラ装置があります。管理者に連絡してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_S_B0004 {
            get {
                return ResourceManager.GetString("TIP_S_B0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   共有設定対象月指定の変更が発生しました。共有設定の課金を終了するため、共有管理対象月を空欄にしてください に類似した文字列を検索します。
        /// </summary>
        public static string TIP_S_B0005 {
            get {
                return ResourceManager.GetString("TIP_S_B0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   共有中管理対象月を共有管理対象月に縮小しました。共有管理対象月を空欄にしてください に類似した文字列を検索します。
        /// </summary>
        public static string TIP_S_B0006 {
            get {
                return ResourceManager.GetString("TIP_S_B0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定は内部キューが空のようですが。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_V_A0003 {
            get {
                return ResourceManager.GetString("TIP_V_A0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定は{0}以降の日付のうち、ファイルを反映した最新の撮影日だったと思います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_V_A0004 {
            get {
                return ResourceManager.GetString("TIP_V_A0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   そこに、最初にき、再送信「送信に失敗したファイル」フォルダのファイルを重ねて統合してローラする、リトライ回数を超えたあと移す先です。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_V_A0005 {
            get {
                return ResourceManager.GetString("TIP_V_A0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   これに複数ファイルがあるとき、さらに、更新日付が新しい順にカメカメ装置の容量残存計算をするまでーリングします。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_V_A0006 {
            get {
                return ResourceManager.GetString("TIP_V_A0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定は{0}以降の日付のうち、ファイルを反映した最新の更新日だったと思います。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_V_A0007 {
            get {
                return ResourceManager.GetString("TIP_V_A0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップロードしたファイルのうちカメラ設定済みフラグが下がっているファイルがあります。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0002 {
            get {
                return ResourceManager.GetString("TIP_X_B0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   分割書き込みを続行するか削除しますか。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0003 {
            get {
                return ResourceManager.GetString("TIP_X_B0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   除外リストのファイルが一手に集中した結果、リストが残存しないおそれがあります。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0004 {
            get {
                return ResourceManager.GetString("TIP_X_B0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンローダは絞込み条件にダンウロード権を加えて再参照してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0005 {
            get {
                return ResourceManager.GetString("TIP_X_B0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   絞込みを確認してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0006 {
            get {
                return ResourceManager.GetString("TIP_X_B0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   本当に削除しますか。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0007 {
            get {
                return ResourceManager.GetString("TIP_X_B0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   万が一、中止処理と複製し、部分的にコピーミスしたら整合性を保てないのでただ中止するだけにしてください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0008 {
            get {
                return ResourceManager.GetString("TIP_X_B0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アップロードファイルの読み取りに失敗しました」エラーが発生したときの行き場や残りページサイズ計算対象にしないためです。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0011 {
            get {
                return ResourceManager.GetString("TIP_X_B0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検索後の2番目以降のページをクリックして検索結果を一括で反映するときは「ページ送り」をしないとクリック回数に比例して負荷が上がるのでご注意ください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0031 {
            get {
                return ResourceManager.GetString("TIP_X_B0031", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検索対象以外の列が淡色表示になります。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0032 {
            get {
                return ResourceManager.GetString("TIP_X_B0032", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検索対象がニュートラルの場合淡色表示は行われず、一行ごと判定した結果が検索要素すべてにマッチする行をすべて反映します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0033 {
            get {
                return ResourceManager.GetString("TIP_X_B0033", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定は0ページ目でマッチしない数値sです。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_X_B0041 {
            get {
                return ResourceManager.GetString("TIP_X_B0041", resourceCulture);
            }
        }
        
        /// <summary>
        ///    に類似した文字列を検索します。
        /// </summary>
        public static string TIP_Z_A0002 {
            get {
                return ResourceManager.GetString("TIP_Z_A0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォルダをドラッグアンドドロップし取り込む場合は、 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_Z_A0003 {
            get {
                return ResourceManager.GetString("TIP_Z_A0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   （「ページ送り」ボタンを押した後）反映ボタンをクリック or @がはじめから入力していると w:a の入力べで終了、@が無い場合はwwwから入力して終了します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_Z_A0004 {
            get {
                return ResourceManager.GetString("TIP_Z_A0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォルダを取り込みたい日数を入力して反映ボタンをクリック or 「aa」などを入力して終了します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_Z_A0005 {
            get {
                return ResourceManager.GetString("TIP_Z_A0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カメラ装置番号を入力して反映ボタンをクリック or 「Test@Sydalix」を入力して終了します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_Z_A0006 {
            get {
                return ResourceManager.GetString("TIP_Z_A0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   memo.txt や requests.txtが出来上がり、一番下の方に一連のエントリーログが記入されます。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_Z_A0007 {
            get {
                return ResourceManager.GetString("TIP_Z_A0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バージョン管理対象ファイルが用意されます。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_Z_A0008 {
            get {
                return ResourceManager.GetString("TIP_Z_A0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このアプリケーションが読み取れるファイルサイズは、uploadフォルダ、nonprintフォルダ、printフォルダ、pendingフォルダが対象で、解釈できます。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_Z_A0009 {
            get {
                return ResourceManager.GetString("TIP_Z_A0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///    に類似した文字列を検索します。
        /// </summary>
        public static string TIP_Z_A0017 {
            get {
                return ResourceManager.GetString("TIP_Z_A0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///    に類似した文字列を検索します。
        /// </summary>
        public static string TIP_Z_A0018 {
            get {
                return ResourceManager.GetString("TIP_Z_A0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   除外リストに登録しました。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0001 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   除外リストから登録を解除しました。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0002 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IDが重複していました。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0003 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コンパイルエラーの原因になる情報を保持していました。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0004 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   念のため全部削除して書き込みを終了します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0005 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   解除
        ///
        ///つまり、正解となる解釈を入力してください。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0006 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   念のため全部削除して書き込みを終了します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0007 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「転送処理なし」にしたときは、「撮影日」設定の列か、「撮影日」と「リサイズ」設定の列のいずれか一方の列を使うようにしています。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0008 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データがなくなるガベージコレクションをするか、消去動作せずに強制的にデータをダンプして実行を終了するするかは実行モジュール側に任せてあります。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0009 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   除外リストにあるカメラ装置に対してこのアプリケーションが実行できる処理はありません。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0010 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   絞込み条件によって含まれるカメラ装置全体が異常であれば正常な設定値を使うように補完する設計で列を用意してあります。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0011 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   照合するファイルに送信したものと送信元が異なる場合、バージョン管理ファイルを送信します。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0012 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   imagesフォルダを作成して、そこへ指定ファイルをすべて移し替えます。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_L0013 {
            get {
                return ResourceManager.GetString("TIP_ZZ_L0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   書き込みの検査が完了しました。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_P0001 {
            get {
                return ResourceManager.GetString("TIP_ZZ_P0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み取りの検査が完了しました。 に類似した文字列を検索します。
        /// </summary>
        public static string TIP_ZZ_P0002 {
            get {
                return ResourceManager.GetString("TIP_ZZ_P0002", resourceCulture);
            }
        }
    }
}
