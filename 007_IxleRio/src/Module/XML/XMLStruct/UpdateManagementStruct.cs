/*
 * XML model of an update-management file: an emvreq root holding writer elements, one per machine
 * and user that recorded an update. FindOwnIndex locates the current machine's entry through the
 * editor's IsOwnData. GetSelectUserWriterItem looks up an entry for an explicitly given MAC
 * address, host and user.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using IxleRio.Module.Common;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// 更新管理ファイルの構造体
    /// </summary>
    [XmlRoot("emvreq")]
    public class UpdateManagementStruct : XmlBase
    {
        /// <summary>
        /// ライター 要素
        /// </summary>
        [XmlElement("writer")]
        public List<WriterItem> WriterItemList { get; set; } = new List<WriterItem>();

        /// <summary>
        /// 自身が登録したデータのインデックスを取得する(存在しない場合は-1)
        /// </summary>
        /// <returns></returns>
        public int FindOwnIndex()
        {
            int index = -1;

            // Returns the first match only, so if duplicate own entries exist, the later ones are
            // never found.
            for (int i = 0; i < this.WriterItemList.Count; i++)
            {
                if (InstanceCommonModule.UpdateManagementStructEditor.IsOwnData(this.WriterItemList[i]))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// ユーザー情報を取得
        /// </summary>
        /// <param name="macAddress"></param>
        /// <param name="host"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public WriterItem GetSelectUserWriterItem(string macAddress, string host, string user)
        {
            WriterItem selectUser = null;

            foreach (WriterItem writerItem in WriterItemList)
            {
                // All three strings must match exactly with ordinal, case-sensitive ==; null is
                // returned when no entry does.
                if (writerItem.MacAddress == macAddress
                && writerItem.Host == host
                && writerItem.User == user)
                {
                    selectUser = writerItem;
                    break;
                }
            }

            return selectUser;
        }
    }
}
