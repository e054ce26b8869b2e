namespace IxleRio.Module.EmanualRegister
{
    public interface ITabLockControl
    {
        /// <summary>
        /// タブを操作不可状態に変更するメソッド。
        /// </summary>
        void LockDocumentTabs();
        /// <summary>
        /// 操作不可状態のタブを操作可能状態に変更するメソッド。
        /// </summary>
        /// <param name="isOpenDocumentFocus">文書アクセス用のフォーカスフラグ(True or False)文書アクセスでタブが操作可能状態になったらフォーカスを与えない場合にfalseで明示的に呼び出すときに使用</param>
        void UnlockLockedTabs(bool isOpenDocumentFocus = true);
    }
}
