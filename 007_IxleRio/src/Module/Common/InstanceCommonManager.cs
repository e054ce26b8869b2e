/*
 * Keeps one process-wide static reference to the dialog shown while waiting during a built-in
 * database switch, so other code can reach it and read its result; it is null until something
 * assigns it.
 */
namespace IxleRio.Module.Common
{
    using IxleRio.Dialog.EmanualDataShare;

    /// <summary>
    /// モジュールのインスタンスマネージャー
    /// </summary>
    public class InstanceCommonManager
    {
        //内蔵DB一時切り替え時ダイアログ(DialogResult取得を切り替え結果で取るため、ここで保持する)
        private static DataSyncStayDialog s_dataSyncStayDialog = null;

        /// <summary>
        /// 内蔵DB共有時の一時待機中に表示しているダイアログ
        /// </summary>
        public static DataSyncStayDialog DataSyncStayDialog
        {
            get => s_dataSyncStayDialog;
            set => s_dataSyncStayDialog = value;
        }
    }
}
