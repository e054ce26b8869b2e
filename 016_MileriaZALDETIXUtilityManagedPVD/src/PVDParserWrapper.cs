/*
 * These classes carry what a native definition-file parser reports to managed callers as plain
 * records: definition-file names, root tree entries, tree rows and items with their IDs, nesting,
 * data types and initial values. Each record class follows one pattern. The default constructor
 * calls Clear, the copy constructor clears and then copies every field, and op_Assign replaces the
 * caller's reference with such a copy. PVDParserWrapper owns a native module handle and releases
 * it on Dispose. The enums at the end give the shared result codes, data types, method kinds and
 * window types.
 */
using System;
using System.Runtime.CompilerServices;
using Mileria.ZALDETIX.Utility.Managed.PVD;


namespace Mileria.ZALDETIX.Utility.Managed.PVD.Parser
{
    //
    // <summary>
    // 定義ファイル構造情報
    // <dl><dd><pre>
    //  構造体,クラス情報
    // </pre></dd></dl>
    // </summary>
    //
    public class DECL_NAME_INFO
    {
        // <summary>
        // 定義ファイル名
        // </summary>
        public string szDecalName;

        // <summary>
        // 表示名
        // </summary>
        public string szTitle;

        // <summary>
        // アイコンファイルパス
        // </summary>
        public string szIconPath;

        // <summary>
        // ファイル区分
        // <dl><dd><pre>
        // 0:CMTC用
        // 1:DECALサーバ用
        // </pre></dd></dl>
        // </summary>
        public byte ucFileType;

        // <summary>
        // コピーコンストラクタ
        // </summary>
        public DECL_NAME_INFO(DECL_NAME_INFO data)
        {
            //メンバ変数の初期化
            Clear();

            //定義ファイル名
            this.szDecalName = data.szDecalName;
            //表示名
            this.szTitle = data.szTitle;
            //アイコンファイルパス
            this.szIconPath = data.szIconPath;
            //ファイル区分
            this.ucFileType = data.ucFileType;
        }

        // <summary>
        // コンストラクタ
        // </summary>
        public DECL_NAME_INFO()
        {
            // Clear runs here so a new record starts with empty strings, zero numbers and false
            // flags rather than null strings; callers can read string fields without a null check.
            Clear();
        }

        // <summary>
        // 代入演算子の定義
        // </summary>
        // <param name="ref DECL_NAME_INFO s">クラスオブジェクト</param>
        // <param name="DECL_NAME_INFO data">クラスオブジェクト</param>
        [SpecialName]
        public void op_Assign(ref DECL_NAME_INFO s, DECL_NAME_INFO data)
        {
            // Only the ref argument is changed and this instance is never read, so any instance
            // can be used to make the call; s ends up as a new object, never the same reference as
            // data. A null data throws NullReferenceException in the copy constructor before s is
            // touched.
            s = new DECL_NAME_INFO(data);
        }

        // <summary>
        // メンバ変数初期化
        // </summary>
        public unsafe void Clear()
        {
            //定義ファイル名
            this.szDecalName = "";
            //表示名
            this.szTitle = "";
            //アイコンファイルパス
            this.szIconPath = "";
            //ファイル区分
            this.ucFileType = 0;
        }

    }
    //
    // <summary>
    // ツリー情報
    // もとはC++でつくられているため、hpp/cpp間でやり取りしやすいように、Boolも8bitになっている。
    // </summary>
    //
    public class ROOT_TREE_INFO
    {
        // <summary>
        // 定義ファイル名
        // </summary>
        public string szDeclName;
        // <summary>
        // 定義ファイル先頭のアイテム名
        // <dl><dd><pre>
        // 定義ファイル先頭のアイテム名
        // </pre></dd></dl>
        // </summary>
        public string szItemName;
        // <summary>
        // ファイル区分
        // <dl><dd><pre>
        // 0:CMTC用
        // 1:DECALサーバ用
        // </pre></dd></dl>
        // </summary>
        public byte ucFileType;
        // <summary>
        // 行ナンバー
        // <dl><dd><pre>
        // 定義ファイル内での行ナンバー
        // </pre></dd></dl>
        // </summary>
        public uint dwRowNo;
        // <summary>
        // ネスト数
        // <dl><dd><pre>
        // 定義ファイル内でのネスト数
        // </pre></dd></dl>
        // </summary>
        public uint dwNest;
        // <summary>
        // 非表示フラグ
        // <dl><dd><pre>
        // 【true】非表示
        // 【false】表示
        // </pre></dd></dl>
        // </summary>
        public bool bIsHidden;
        // <summary>
        // 無効フラグ
        // <dl><dd><pre>
        // 【true】無効
        // 【false】有効
        // </pre></dd></dl>
        // </summary>
        public bool bIsInvalid;
        // <summary>
        // アイコンパス
        // <dl><dd><pre>
        // アイコンファイルのあるフルパス付きパス名です。
        // </pre></dd></dl>
        // </summary>
        public string szIconPath;

        // <summary>
        // コピーコンストラクタ
        // </summary>
        public ROOT_TREE_INFO(ROOT_TREE_INFO data)
        {
            //メンバ変数の初期化
            Clear();

            //定義ファイル名
            this.szDeclName = data.szDeclName;
            //定義ファイル先頭のアイテム名
            this.szItemName = data.szItemName;
            //ファイル区分
            this.ucFileType = data.ucFileType;
            //行ナンバー
            this.dwRowNo = data.dwRowNo;
            //ネスト数
            this.dwNest = data.dwNest;
            //非表示フラグ
            this.bIsHidden = data.bIsHidden;
            //無効フラグ
            this.bIsInvalid = data.bIsInvalid;
            //アイコンパス
            this.szIconPath = data.szIconPath;
        }

        // <summary>
        // コンストラクタ
        // </summary>
        public ROOT_TREE_INFO()
        {
            // Clear sets every field here, including szIconPath, so a default-built root entry has
            // no null fields and false for both flags.
            Clear();
        }

        // <summary>
        // 代入演算子の定義
        // </summary>
        // <param name="ref ROOT_TREE_INFO s">クラスオブジェクト</param>
        // <param name="ROOT_TREE_INFO data">クラスオブジェクト</param>
        [SpecialName]
        public void op_Assign(ref ROOT_TREE_INFO s, ROOT_TREE_INFO data)
        {
            // The same replace-by-copy rule as in the other records holds: s is given a new
            // ROOT_TREE_INFO built from data, and later edits to s do not reach data. String
            // fields are shared references, which is harmless because .NET strings are immutable.
            s = new ROOT_TREE_INFO(data);
        }

        // <summary>
        // メンバ変数初期化
        // </summary>
        public unsafe void Clear()
        {
            //定義ファイル名
            this.szDeclName = "";
            //定義ファイル先頭のアイテム名
            this.szItemName = "";
            //ファイル区分
            this.ucFileType = 0;
            //行ナンバー
            this.dwRowNo = 0;
            //ネスト数
            this.dwNest = 0;
            //非表示フラグ
            this.bIsHidden = false;
            //無効フラグ
            this.bIsInvalid = false;
            //アイコンパス
            this.szIconPath = "";
        }
    }
    //
    // <summary>
    // ツリー配列情報
    // </summary>
    //
    public class TREE_INFO 
    {
        // <summary>
        // 定義ファイル先頭のアイテム名
        // <dl><dd><pre>
        // 定義ファイル先頭のアイテム名
        // </pre></dd></dl>
        // </summary>
        public string szItemName;
        // <summary>
        // 行ナンバー
        // <dl><dd><pre>
        // 定義ファイル内での行ナンバー
        // </pre></dd></dl>
        // </summary>
        public uint dwRowNo;
        // <summary>
        // ネスト数
        // <dl><dd><pre>
        // 定義ファイル内でのネスト数
        // </pre></dd></dl>
        // </summary>
        public uint dwNest;
        // <summary>
        // 非表示フラグ
        // <dl><dd><pre>
        // 【true】非表示
        // 【false】表示
        // </pre></dd></dl>
        // </summary>
        public bool bIsHidden;
        // <summary>
        // 無効フラグ
        // <dl><dd><pre>
        // 【true】無効
        // 【false】有効
        // </pre></dd></dl>
        // </summary>
        public bool bIsInvalid;
        // <summary>
        // 親アイテムかどうかを表すフラグ
        // <dl><dd><pre>
        // 【true】親
        // 【false】子、孫
        // </pre></dd></dl>
        // </summary>
        public bool bIsParent;
        // <summary>
        // 折りたたみフラグ
        // <dl><dd><pre>
        // 【true】折りたたみフラグON
        // 【false】折りたたみフラグOFF
        // <note>この情報はGUI側では操作しない</note>
        // </pre></dd></dl>
        // </summary>
        public bool bCollapsed;
        // <summary>
        // 親のデータが一致するか
        // <dl><dd><pre>
        // 【true】親のデータ一致する
        // 【false】親のデータ一致しない
        // </pre></dd></dl>
        // </summary>
        public bool bIsDetail;

        // <summary>
        // コピーコンストラクタ
        // </summary>
        public TREE_INFO(TREE_INFO data)
        {
            //メンバ変数の初期化
            Clear();

            //定義ファイル先頭のアイテム名
            this.szItemName = data.szItemName;
            //行ナンバー
            this.dwRowNo = data.dwRowNo;
            //ネスト数
            this.dwNest = data.dwNest;
            //非表示フラグ
            this.bIsHidden = data.bIsHidden;
            //無効フラグ
            this.bIsInvalid = data.bIsInvalid;
            //親フラグ
            this.bIsParent = data.bIsParent;
            //折りたたみフラグ
            this.bCollapsed = data.bCollapsed;
            //親のデータが一致するか
            this.bIsDetail = data.bIsDetail;
        }

        // <summary>
        // コンストラクタ
        // </summary>
        public TREE_INFO()
        {
            // The constructor leaves all four flags false and dwNest zero through Clear, so a
            // default row reads as a visible, valid, non-parent, expanded item at nest 0.
            Clear();
        }

        // <summary>
        // 代入演算子の定義
        // </summary>
        // <param name="ref TREE_INFO s">クラスオブジェクト</param>
        // <param name="TREE_INFO data">クラスオブジェクト</param>
        [SpecialName]
        public void op_Assign(ref TREE_INFO s, TREE_INFO data)
        {
            // s receives a field-by-field copy of data, so a caller may keep changing the copy,
            // for example toggling bCollapsed, without affecting the source row.
            s = new TREE_INFO(data);
        }

        // <summary>
        // メンバ変数初期化
        // </summary>
        public unsafe void Clear()
        {
            //定義ファイル先頭のアイテム名
            this.szItemName = "";
            //行ナンバー
            this.dwRowNo = 0;
            //ネスト数
            this.dwNest = 0;
            //非表示フラグ
            this.bIsHidden = false;
            //無効フラグ
            this.bIsInvalid = false;
            //親フラグ
            this.bIsParent = false;
            //折りたたみフラグ
            this.bCollapsed = false;
            //親のデータが一致するか
            this.bIsDetail = false;
        }
    }
    //
    // <summary>
    // ツリー情報アイテム情報
    // </summary>
    //
    public class ITEM_INFO
    {
        // <summary>
        // パスID
        // <dl><dd><pre>
        // ツリーを構成するアイテムにユニークで定義されたIDになります。
        // </pre></dd></dl>
        // </summary>
        public uint dwPathId;
        // <summary>
        // データID
        // <dl><dd><pre>
        // ツリーを構成するアイテムにユニークで定義されたIDになります。
        // </pre></dd></dl>
        // </summary>
        public uint dwDataId;
        // <summary>
        // 行ナンバー
        // <dl><dd><pre>
        // 定義ファイル内での行番号が1スタートで設定されます。
        // </pre></dd></dl>
        // </summary>
        public uint dwRowNo;
        // <summary>
        // ネスト数
        // <dl><dd><pre>
        // 定義ファイル上、親アイテムの階層が1スタートで設定されます。
        // </pre></dd></dl>
        // </summary>
        public uint dwNest;
        // <summary>
        // データ型
        // <param kpre="undef" full_ref="ePvdDataTypeDefine">
        // <dl><dd><pre>
        // ツリーを構成するアイテムの型(enum値)が設定されていて、アイテム型によっては関連定義ファイルがあり、
        // それを取得する為に使用したり、GUI側のツリー上で表示/非表示にしたい場合に目印として使用したり、
        // ｹﾞｰﾀﾜｲのテーブル内に作成するアレイの型の情報として使用します。
        //
        //<table border="1">
        //<tr><td>定義名称（文字列）</td><td>ePvdDataTypeDefine</td></tr>
        //<tr><td>定義内容</td>		<td>ファイルから読み込んだ時の型情報</td>	</tr>
        //</table >
        // </pre></dd></dl>
        // </param>
        // </summary>
        public Data_Type ucDataType;
        // <summary>
        // 親アイテムかどうかを表すフラグ
        // <dl><dd><pre>
        // 【true】親
        // 【false】子、孫
        // </pre></dd></dl>
        // </summary>
        public bool bIsParent;
        // <summary>
        // 非表示フラグ
        // <dl><dd><pre>
        // 【true】非表示
        // 【false】表示
        // </pre></dd></dl>
        // </summary>
        public bool bIsHidden;
        // <summary>
        // 無効フラグ
        // <dl><dd><pre>
        // 【true】無効
        // 【false】有効
        // </pre></dd></dl>
        // </summary>
        public bool bIsInvalid;
        // <summary>
        // アイテム名
        // <dl><dd><pre>
        // ツリーを構成するアイテムに使用されているネーミング文字列が設定されています。
        // 定義ファイル上でアイテーム名+データ型の列がネーミング、データ型という意味になります。
        // </pre></dd></dl>
        // </summary>
        public string szItemName;
        // <summary>
        // パス名
        // <dl><dd><pre>
        // ツリーを構成するアイテムのパス文字列が設定されています。
        // 定義ファイル上、各ネスト毎の親アイテムの存在するパス表現文字列（プロパティから取得できる表示用のパス表現文字列と同じ）
        // </pre></dd></dl>
        // </summary>
        public string szItemPath;
        // <summary>
        // データ型名
        // <dl><dd><pre>
        // ツリーを構成するアイテムが使用している型を示す文字列が設定されます。 ucDataTypeと合わせて使用します。
        // 構造体の場合、構造体定義ファイルが使用します。
        // </pre></dd></dl>
        // </summary>
        public string szDataTypeName;
        // <summary>
        // 初期値
        // <dl><dd><pre>
        // ツリーを構成するアイテムに設定されている初期値文字列が設定されています。
        // 子要素が存在する場合は、子要素に設定されている初期値の内、一番最初に見つかったものが設定されます。
        // </pre></dd></dl>
        // </summary>
        public string szInitValue;

        // <summary>
        // コピーコンストラクタ
        // </summary>
        public ITEM_INFO(ITEM_INFO data)
        {
            //メンバ変数の初期化
            Clear();

            //パスID
            this.dwPathId = data.dwPathId;
            //データID
            this.dwDataId = data.dwDataId;
            //行ナンバー
            this.dwRowNo = data.dwRowNo;
            //ネスト数
            this.dwNest = data.dwNest;
            //データ型
            this.ucDataType = data.ucDataType;
            //親フラグ
            this.bIsParent = data.bIsParent;
            //非表示フラグ
            this.bIsHidden = data.bIsHidden;
            //無効フラグ
            this.bIsInvalid = data.bIsInvalid;
            //アイテム名
            this.szItemName = data.szItemName;
            //パス名
            this.szItemPath = data.szItemPath;
            //データ型名
            this.szDataTypeName = data.szDataTypeName;
            //初期値
            this.szInitValue = data.szInitValue;
        }

        // <summary>
        // コンストラクタ
        // </summary>
        public ITEM_INFO()
        {
            // ucDataType starts as Data_Type_NA, value 0, through Clear; a default item therefore
            // holds no type until the parser's values are copied in.
            Clear();
        }

        // <summary>
        // 代入演算子の定義
        // </summary>
        // <param name="ref ITEM_INFO s">クラスオブジェクト</param>
        // <param name="ITEM_INFO data">クラスオブジェクト</param>
        [SpecialName]
        public void op_Assign(ref ITEM_INFO s, ITEM_INFO data)
        {
            // As in the other records, s is replaced by a new ITEM_INFO copied from data. Both IDs
            // are copied, so GetItemID on s returns the same value as on data.
            s = new ITEM_INFO(data);
        }

        // <summary>
        // メンバ変数初期化
        // </summary>
        public unsafe void Clear()
        {
            //パスID
            this.dwPathId = 0;
            //データID
            this.dwDataId = 0;
            //行ナンバー
            this.dwRowNo = 0;
            //ネスト数
            this.dwNest = 0;
            //データ型
            this.ucDataType = Data_Type.Data_Type_NA;
            //親フラグ
            this.bIsParent = false;
            //非表示フラグ
            this.bIsHidden = false;
            //無効フラグ
            this.bIsInvalid = false;
            //アイテム名
            this.szItemName = "";
            //パス名
            this.szItemPath = "";
            //データ型名
            this.szDataTypeName = "";
            //初期値
            this.szInitValue = "";
        }

        // <summary>
        // アイテムID
        // <dl><dd><pre>
        // パスID、データIDを連結した値を返却します。
        // </pre></dd></dl>
        // </summary>
        public ulong GetItemID()
        {
            // The path ID is widened to ulong before the shift because C# masks a shift count of a
            // 32-bit value to five bits, so shifting a uint by 32 would leave it unshifted.
            // Example: dwPathId 2 and dwDataId 5 give 0x0000000200000005, which is 8589934597; the
            // upper half always holds the path ID and the lower half the data ID, so the value is
            // unique only as long as the pair is unique.
            return (((ulong)this.dwPathId) << 32) | this.dwDataId;
        }

    }

    public partial class PVDParserWrapper : IDisposable
    {
        /// <summary>
        /// The handle starts as null, which dtor reads as having no module to free. A wrapper
        /// disposed without a module ever being loaded therefore skips FreeLibrary.
        /// </summary>
        unsafe public PVDParserWrapper()
        {
            m_hParser = null;
        }

        /// <summary>
        /// Destroy adds nothing of its own and passes straight to dtor, so it releases the same
        /// things as Dispose except that it does not suppress finalization.
        /// </summary>
        private void Destroy()
        {
            dtor();
        }

        /// <summary>
        /// dtor is the single teardown path that Destroy and both branches of Dispose share.
        /// </summary>
        unsafe private void dtor()
        {
            // Terminate runs before the module handle is released and runs on every call to dtor,
            // even when the handle is already null from an earlier call.
            Terminate();
            // Repeated calls are guarded here: the handle is freed only while it is non-null and
            // is cleared right after, so a second Dispose never calls FreeLibrary twice on the
            // same handle.
            if (null != m_hParser)
            {
                // FreeLibrary drops this wrapper's reference on the loaded native module. After it
                // returns, pointers into that module must not be used.
                Module1.FreeLibrary(m_hParser);
                // Resetting to null marks the handle as released; it is what keeps a repeated dtor
                // call from freeing the handle again.
                m_hParser = null;
            }
            // KeepAlive keeps this object reachable until teardown finishes, so the garbage
            // collector cannot treat it as dead while the native handle is still being released.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The attribute affects only catch blocks inside this method, letting them see
        /// corrupted-state exceptions raised during native teardown.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing) 
        {
            // Both branches run dtor, so the native handle is released the same way whether the
            // call comes from Dispose or with disposing false.
            if (disposing)
            {
                // Dispose時に行う処理の呼び出し。
                dtor();
            }
            else
            {
                dtor();
            }	
        }

        /// <summary>
        /// Dispose runs the managed-side path with disposing true and then tells the garbage
        /// collector not to finalize this object, since its native handle is already released.
        /// </summary>
        public void Dispose()
        { 
            // IDisposeable.Disposeで行う処理。
            // Dispose(true)
            //   disposing == true
            // として動作します。
            Dispose(true);

            // ＧＣにＤｅｓｔｒｕｃｔｏｒの停止を命令。
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The handle is a raw native pointer, which is why the members touching it are marked
        /// unsafe. It is owned by this wrapper, and null means there is nothing to free.
        /// </summary>
        unsafe HINSTANCE__* m_hParser;
    }


} // namespace Mileria.ZALDETIX.Utility.Managed.PVD.Parser

namespace Mileria.ZALDETIX.Utility.Managed.PVD
{
    using Mileria.ZALDETIX.Utility.Managed.PVD.Parser;

    /// <summary>
    /// Success is 0 and each member after it counts up by one unless it is given a value. Inserting
    /// or removing a member therefore shifts every implicit value after it, and any code that
    /// compares raw numeric codes relies on these values.
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// Only this value means success; every other member is an error code, so a caller can test
        /// for success by comparing against zero.
        /// </summary>
        Result_Error_Success = 0,
        Result_Error_Exception,
        Result_Error_Memory,
        Result_Error_Interface,
        Result_Error_Internal,
        Result_Error_Argument,
        Result_Error_TimeOut,
        Result_Error_NotInitialized,
        Result_Error_NotCreated,
        Result_Error_NotAnalyzed,
        Result_Error_NotRegistered,
        Result_Error_NotSupported,
        Result_Error_FileVersion_MinorNew,
        Result_Error_FileVersion_MinorOld,
        Result_Error_FileVersion_MajorNew,
        Result_Error_FileVersion_MajorOld,
        Result_Error_FileVersion_Invalid,
        Result_Error_FileSize,
        Result_Error_FileNotFound,
        Result_Error_FileCorruption,
        Result_Error_FileOpen,
        Result_Error_FileReference,
        Result_Error_DataSize,
        Result_Error_DataNotFound,
        Result_Error_DataCorruption,
        Result_Error_DataAccess,
        Result_Error_InputRange,
        Result_Error_InputIncrement,
        Result_Error_InputLength,
        Result_Error_InputChar,
        /// <summary>
        /// The explicit 31 leaves 30 unassigned, since Result_Error_InputChar is 29. Members after
        /// this one continue from 31: Result_Error_VariableDefinition is 32.
        /// </summary>
        Result_Error_InputValues = 31,
        Result_Error_VariableDefinition,
        Result_Error_IfDefininiton,
        Result_Error_FunctionDefinition,
        /// <summary>
        /// This is the last member, and with the gap at 30 its value is 35.
        /// </summary>
        Result_Error_End,
    }
}
namespace Mileria.ZALDETIX.Utility.Managed.PVD.Parser
{
    /// <summary>
    /// Members from BOOL through WSTRING count up from 1 to 10. The composite kinds are placed in
    /// separate ranges: ENUM is 32 and STRUCT 33, DETAIL 48, TEMPLATE 64 and DUMMY 80. A new simple
    /// type added after WSTRING gets 11 and does not collide with them.
    /// </summary>
    public enum Data_Type
    {
        /// <summary>
        /// Zero is the value ITEM_INFO.Clear assigns, so it marks an item whose type has not been
        /// set.
        /// </summary>
        Data_Type_NA = 0,
        Data_Type_BOOL,
        Data_Type_WORD,
        Data_Type_DWORD,
        Data_Type_INT,
        Data_Type_DINT,
        Data_Type_REAL,
        Data_Type_LREAL,
        Data_Type_TIME,
        Data_Type_STRING,
        Data_Type_WSTRING,
        /// <summary>
        /// STRUCT follows ENUM as 0x21. ITEM_INFO pairs these composite kinds with szDataTypeName,
        /// which names the type itself.
        /// </summary>
        Data_Type_ENUM = 0x20,
        Data_Type_STRUCT,
        Data_Type_DETAIL = 0x30,
        Data_Type_TEMPLATE = 0x40,
        Data_Type_DUMMY = 0x50,
    }

    //メソッド種別
    public enum Param_Kind
    {
        /// <summary>
        /// Every member after this one sets a single bit, so kinds can be combined with bitwise OR.
        /// For example, PKind_PR | PKind_MD is 2 | 4, which is 6. The enum has no Flags attribute,
        /// so ToString prints such a combination as the number 6.
        /// </summary>
        PKind_NA = 0,
        /// <summary>
        /// This is bit 0 with value 1, and PKind_MDCST ends the run at bit 5 with value 32, so all
        /// kinds together take the value 63.
        /// </summary>
        PKind_PRCST = 1 << 0,
        PKind_PR = 1 << 1,	//出力処理対象
        PKind_MD = 1 << 2,	//モデル操作
        PKind_CD = 1 << 3,
        PKind_PTECD = 1 << 4,	//PTEのコード実行
        PKind_MDCST = 1 << 5,	//モデル制約/計算
    }
    //ウインドウタイプ
    public enum Window_Type
    {
        /// <summary>
        /// The values are implicit: WorkWindow is 0, CreateNew 1 and Property 2. Removing
        /// WorkWindow would renumber the other two.
        /// </summary>
        Window_Type_WorkWindow,			//作業ウインドウ　※統合では使用しなくなったが、ビルドの都合上、いちおう消さないでおく
        Window_Type_CreateNew,			//新規作成
        Window_Type_Property,			//プロパティウインドウ
    }
} // namespace Mileria.ZALDETIX.Utility.Managed.PVD.Parser
