/*
 * Drives the label auto-complete popup for an editor: it decides whether typed text can be
 * completed, splits it into a program-block part and a label part, asks LabelData for matching
 * candidates, and shows or hides the dialog. A request runs from ShowAutoComplete through
 * JudgeLabel and GetTokenData to AutoCompleteDisplayRequest and PrepareData. Key presses from the
 * host are routed through AutoCompleteKeyDown while the popup is visible. When the user confirms a
 * row, the dialog raises AutoCompleteDecided, which is forwarded to the host callback before the
 * dialog is hidden and reset. The one dialog instance, created in the constructor, is shared by
 * every method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using GalleRex.Elvivia.LoggingToolAutoComplete.Common;
using GalleRex.Elvivia.LoggingToolAutoComplete.Dialog;

namespace GalleRex.Elvivia.LoggingToolAutoComplete
{
    /// <summary>
    /// Query parameters built from one input string and passed down to LabelData and DataManager;
    /// CallID and ListMaxSize come from the caller of ShowAutoComplete, the other fields from
    /// GetTokenData.
    /// </summary>
    public class Token
    {
        /// <summary>
        /// Upper bound on candidates fetched in one query; GXW3ProjectAccessor sizes its result
        /// array with this value.
        /// </summary>
        public UInt32 ListMaxSize;
        //POU名.プログラム名失敗時 System.String.Empty. 
        public string PrgBlockName;
        //POU名.プログラム名.ラベル名 
        public string LabelName;
        //POU名.プログラム名.ラベル名フィルタ 
        public string Filter;
        //取得ラベルオブジェクト種別 
        public Int32 ObjectType;
        // 16Byte ラベルアサインメントコールID
        public byte[] CallID;
    }

    /// <summary>
    /// 入力補完コントローラクラス
    /// </summary>
    public class AutoCompleteController : IAutoCompleteController, IDisposable
    {
        #region Private members
        #region Dispose pattern定義用
        // Dispose
        private bool m_bDisposed;
        #endregion Dispose pattern定義用
        /// <summary>
        /// Host callback that receives the confirmed selection; it is set in the constructor and
        /// used only from AutoCompleteDecided.
        /// </summary>
        private IAutoCompleteCallback m_callback;
        /// <summary>
        /// The dialog used for all display and key handling, created in the constructor and not
        /// reassigned anywhere in this class.
        /// </summary>
        private IAutoComplete m_DlgIF;
        #endregion Private members

        #region Destructor and Dispose method

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~AutoCompleteController()
        {
            //MS推奨の方法に従う
            Dispose(false);
            Dispose();
        }

        /// <summary>
        /// オブジェクトの終了
        /// </summary>
        public void Dispose()
        {
            //MS推奨に従うとこう書く。
            Dispose(true);
            // After an explicit Dispose the finalizer no longer runs, so the destructor's Dispose
            // calls do not follow.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// オブジェクトの終了
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // The flag makes every call after the first one do nothing.
            if (!m_bDisposed)
            {
                if (disposing)
                {
                    // Dialogを力づくで閉じるようにする
                    // このDispose(true)が呼ばれない場合，ダイアログがLogEditorより
                    // 後に解放され，ErrorExceptionが発生することを回避する。
                    m_DlgIF.CloseDialog();
                }

                // Dispose実行済みフラグ
                m_bDisposed = true;
            }       
        }
        
        #endregion Destructor and Dispose method
        #region Public method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="callBack"></param>
        public AutoCompleteController(IAutoCompleteCallback callBack)
        {
            // Dialog生成
            if (m_DlgIF == null)
            {
                // A new instance always has m_DlgIF null here, so each controller creates exactly
                // one dialog.
                m_DlgIF = new AutoCompleteDialog();
                // Binding here routes every confirmation to AutoCompleteDecided; m_callback is
                // assigned just below, before any dialog can be shown.
                m_DlgIF.AutoCompleteDecided += AutoCompleteDecided;	// ユーザ操作通知発生のイベントをバインド
                m_DlgIF.ChangeFontInControl("MS UI Gothic");		// MS Gothic相当のフォントに変更
            }

            m_callback = callBack;
        }

        /// <summary>
        /// 入力補完ダイアログを閉じた時と同じ動作
        /// ・ダイアログを非表示（非アクティブ）にする。
        /// ・ダイアログの表示データも初期化する。
        /// ※ダイアログを非表示にするのであり閉じないので注意。CloseAutoComplete()は本物の閉じる
        /// </summary>
        public void HideAutoComplete()
        {
            // ダイアログ非表示
            m_DlgIF.HideDialog();

            // ダイアログの表示データ初期化
            m_DlgIF.Initialize();
        }

        /// <summary>
        /// ダイアログを閉じる
        /// </summary>
        public void CloseAutoComplete()
        {
            // ダイアログを閉じる
            if (m_DlgIF != null)
            {
                // Unlike HideAutoComplete, this closes the dialog instead of only hiding it.
                m_DlgIF.CloseDialog();
            }
        }

        /// <summary>
        /// 強制的に該当行を確定する
        /// </summary>
        public void DecideCurrentRow()
        {
            if (m_DlgIF != null)
            {
                // Same call the Enter key makes in AutoCompleteKeyDown.
                m_DlgIF.decideCurrentRow();
            }
        }
        /// <summary>
        /// 入力補完ダイアログを表示
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="inputData"></param>
        /// <param name="pt"></param>
        /// <param name="labelMaxSize"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public int ShowAutoComplete(byte[] callID,  string inputData, Point pt, UInt32 labelMaxSize, Form owner)
        {
            // Stays 0 when the input is rejected and the dialog is hidden, so only a lookup can
            // produce a nonzero code.
            int rtn = 0;

            // ラベル名判断
            if (this.JudgeLabel(inputData))
            {
                // トークンの編集
                Token data = new Token();
                data.CallID = callID;
                data.ListMaxSize = labelMaxSize;                            // ラベル候補の最大表示行数。一度に表示できる行数を言っているのではない。一度に取得する最大の行数。
                // Fills PrgBlockName, LabelName, Filter and ObjectType from the text; CallID and
                // ListMaxSize are already set above.
                GetTokenData(inputData, ref data);
                // Returns the code from PrepareData; the dialog itself is shown only when rows
                // came back.
                rtn = AutoCompleteDisplayRequest(pt, data, owner);
            }
            else
            {
                // ダイアログ非表示要求
                this.HideAutoComplete();
            }
            return rtn;		// エラーコードを返す
        }

        /// <summary>
        /// Key押下イベントを処理
        ///		上下キーで選択行を移動、PageUp/PageDownでページ単位にスクロール
        ///		エンターが押下されたら選択行を確定
        /// </summary>
        /// <param name="inputKey"></param>
        public bool AutoCompleteKeyDown(Keys inputKey)
        {
            // True tells the host the key was consumed by the popup; while hidden, or for any
            // other key, false is returned so the host handles the key itself.
            bool rtn = false;
            //表示中の場合のみ押下されたKeyが操作対象Keyか確認
            if (m_DlgIF.IsVisible == true)
            {
                switch (inputKey)
                {
                    case Keys.Up:
                        m_DlgIF.CurrentRow--;
                        rtn = true;
                        break;
                    case Keys.Down:
                        m_DlgIF.CurrentRow++;
                        rtn = true;
                        break;
                    case Keys.PageUp:
                        m_DlgIF.scrollPageUp();
                        rtn = true;
                        break;
                    case Keys.PageDown:
                        m_DlgIF.scrollPageDown();
                        rtn = true;
                        break;
                    case Keys.Enter:
                        m_DlgIF.decideCurrentRow();
                        rtn = true;
                        break;
                    default:
                        break;
                }
            }

            return rtn;
        }

        /// <summary>
        /// ダイアログが見えているかを確認
        /// </summary>
        /// <returns></returns>
        public bool AutoCompleteIsVisible()
        {
            // Lets the host test visibility before routing keys, the same test AutoCompleteKeyDown
            // makes.
            return m_DlgIF.IsVisible;
        }

        #endregion Public method

        #region Private method

        /// <summary>
        /// ラベル名かの判定（入力項目が入力補完の対象となるか)
        /// </summary>
        /// <param name="inputData"></param>
        /// <returns></returns>
        private bool JudgeLabel(string inputData)
        {
            // Accepts text with no slash, or with exactly one slash that is neither first nor
            // last. Examples: "Main/Lbl" and "Lbl" pass; "/Lbl", "Main/" and "A/B/C" are rejected.
            bool rtn = true;

            // 未入力
            if (string.IsNullOrEmpty(inputData) == true)
            {
                //入力補完対象外
                rtn = false;
                return rtn;
            }

            // With no slash index is -1; none of the checks below match it, because Length - 1 is
            // at least 0 for non-empty text.
            int index = inputData.IndexOf("/");
            if (index == 0)
            {
                //入力補完対象外
                rtn = false;
            }
            else if (inputData.Length - 1 == index)
            {
                //入力補完対象外
                rtn = false;
            }
            else if (0 < index && inputData.Substring(index + 1).Contains("/"))
            {
                //入力補完対象外
                rtn = false;
            }

            return rtn;
        }

        /// <summary>
        /// ポークブロック名／ラベル名を取得
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="outputData">出力データ</param>
        private void GetTokenData(string inputData, ref Token outputData)
        {
            // Tokenの生成
            string prgBlockName = System.String.Empty;                         // 未入力はワイルドカードに変換（orはカレントPOUを表す）
            string labelName = System.String.Empty;
            string filter = System.String.Empty;
            int objectType = 0;
            
            // 入力文字より、POU名部分／ラベル名部分を切り分ける
            int index = inputData.IndexOf("/");
            // A slash after position 0 selects a program label lookup, and JudgeLabel has already
            // ruled out a leading, trailing or second slash. Example: "Main/Cnt.Val" gives
            // PrgBlockName "Main", LabelName "Cnt.Val", ObjectType 4.
            if (0 < index)
            {
                prgBlockName = inputData.Substring(0, index);
                labelName    = inputData.Substring(index + 1);
                objectType = (int)AutoCompleteEnums.GXW3CALL_OBJ_POU_PRG_LABEL;				// 取得ラベルオブジェクト種別（プログラムラベル）
            }
            else
            {
                // Without a slash the whole text is a global label looked up under block name "*":
                // "Cnt" gives PrgBlockName "*", LabelName "Cnt", ObjectType 2048.
                prgBlockName = "*";
                labelName = inputData;
                objectType = (int)AutoCompleteEnums.GXW3CALL_OBJ_GLOBAL_LABEL;				// 取得ラベルオブジェクト種別（グローバルラベル）
            }
            
            // ラベル名部分よりフィルタを作成　
            // ラベル名部分にピリオドが存在するなら、最後にあるピリオドの後、なければラベル名部分全体を対象としたフィルタとする
            int lastIndex = labelName.LastIndexOf(".");
            // Only a period after position 0 splits the name: "Cnt.Val" gives filter "Val", while
            // "Cnt" or ".Val" keep the whole label name as the filter.
            if (0 < lastIndex)
            {
                filter = labelName.Substring(lastIndex + 1);
            }
            else
            {
                filter = labelName;
            }

            outputData.PrgBlockName = prgBlockName;
            outputData.LabelName    = labelName;
            outputData.Filter = filter;
            outputData.ObjectType = objectType;
        }

        /// <summary>
        /// データ取得し、ダイアログへ表示
        /// </summary>
        /// <param name="data">スレッドへの入力情報</param>
        /// <param name="dt">取得データ</param>
        /// <returns>処理結果(エラーコード)</returns>
        private int PrepareData(Token data, ref System.Data.DataTable dt)
        {
            // ラベル候補情報検索
            LabelData lData = new LabelData();
            // Initialize must run before MakeData because it creates the table MakeData fills;
            // each request uses a fresh LabelData, so rows never carry over between requests.
            lData.Initialize(null);

            // データ取得
            int iRet = lData.MakeData(data, ref dt);
            return iRet;
        }

        /// <summary>
        /// 入力補完を開始するためにダイアログへのデータ登録と表示を行う要求
        /// </summary>
        /// <param name="pt">ダイアログ表示位置</param>
        /// <param name="data">入力補完処理で利用する情報(CallId、最大ラベル取得数、POUラベル構成)を保管。</param>
        /// <param name="owner">このダイアログの親Dialog</param>
        /// <returns>入力補完データを探す検索処理結果</returns>
        private Int32 AutoCompleteDisplayRequest(Point pt, Token data, Form owner)
        {
            // 入力情報より対象データ一覧を取得
            DataTable dt = new DataTable();
            
            // When MakeData fails it returns before assigning dt, so dt stays the empty table
            // created above and the branch below hides the dialog.
            int iRet = PrepareData(data, ref dt);

            // The dialog is shown whenever at least one candidate survived filtering, whatever
            // iRet holds.
            if (0 < dt.Rows.Count)
            {
                // データ取得成功ならダイアログへデータを登録して表示
                m_DlgIF.DataSource = dt;
                // DataSource is set before Show, and MoveToFit runs after Show to place the
                // displayed dialog at pt.
                m_DlgIF.Show(data.LabelName, m_DlgIF.KeyColumn, owner);
                m_DlgIF.MoveToFit(pt);
            }
            else
            {
                // ヒット無かったら非表示にする
                HideAutoComplete();
            }
            return iRet;
        }

        /// <summary>
        /// 度入力補完ダイアログの確定を受ける
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoCompleteDecided(object sender, AutoCompleteDecidedEventArgs e)
        {
            //イベント通知
            m_callback.AutoCompleteDecided(e);

            //ダイアログの非表示要求
            this.HideAutoComplete();
        }

        #endregion Private method
    }
}
