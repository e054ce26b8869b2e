/*
 * Brings a share folder's owner data up to the current format. It loads the emaowner structure,
 * asks it for its support state, and then accepts it, upgrades and saves it, or refuses it. Every
 * failure, including an unreadable file or any exception, is logged and returned as false.
 */
using System;
using IxleRio.Module.Common;
using IxleRio.Module.XML.XMLStruct;

namespace IxleRio.Module.DataConvert
{
    /// <summary>
    /// 共有データを現在の形式に変換する
    /// </summary>
    public class ShareDataConverter
    {
        /// <summary>
        /// 共有フォルダのemaownerファイルを調べ、更新が必要な形式（旧Ver）なら現在のVerに書き換える
        /// </summary>
        /// <param name="sharePath">共有フォルダパス</param>
        /// <returns>共有データが現在の形式になっていればtrue、変換できない・共有データでない場合はfalse</returns>
        public bool ExecShareDataConvert(string sharePath)
        {
            IxleRioUtility.WriteApplicationLog("共有データ({0})の変換を実行。", sharePath);

            try
            {
                // A null result means the owner file could not be read, and the data is treated as
                // not convertible.
                var sydalixOwnerStruct = InstanceCommonModule.SydalixOwnerStructEditor.LoadEmaownerStruct(sharePath);
                if (sydalixOwnerStruct == null)
                {
                    IxleRioUtility.WriteApplicationErrorLog("共有データ({0})の変換を実行。 → emaownerファイルを読み込めない", sharePath);
                    return false;
                }

                switch (sydalixOwnerStruct.CheckSupportShareData())
                {
                    case CommonConstants.CheckSupportShareDataResult.SupportedData:
                        return true;

                    case CommonConstants.CheckSupportShareDataResult.NeedUpdateData:
                        // Only the version, the Update value and a missing Owner element are taken
                        // from a fresh current structure; all other stored owner data is kept.
                        var currentStruct = new SydalixOwnerStruct().NewStruct();
                        // Without this, an old file lacking Owner would throw on the Update line
                        // and end in the catch with false.
                        if (sydalixOwnerStruct.emaownerStruct_Owner == null)
                        {
                            sydalixOwnerStruct.emaownerStruct_Owner = currentStruct.emaownerStruct_Owner;
                        }
                        sydalixOwnerStruct.Ver = currentStruct.Ver;
                        sydalixOwnerStruct.emaownerStruct_Owner.Update = currentStruct.emaownerStruct_Owner.Update;
                        InstanceCommonModule.SydalixOwnerStructEditor.SaveEmaownerStruct(sydalixOwnerStruct, sharePath);
                        IxleRioUtility.WriteApplicationLog("共有データ({0})の変換を実行。 → Ver{1}に変換", sharePath, sydalixOwnerStruct.Ver);
                        return true;

                    // Any other support result is refused and the file is left as it is.
                    default:
                        IxleRioUtility.WriteApplicationErrorLog("共有データ({0})の変換を実行。 → 共有できないデータ(Ver{1})", sharePath, sydalixOwnerStruct.Ver);
                        return false;
                }
            }
            catch (Exception e)
            {
                IxleRioUtility.WriteApplicationErrorLog("共有データ({0})の変換を実行。 → {1}：{2}", sharePath, e.GetType().Name, e.Message);
                return false;
            }
        }
    }
}
