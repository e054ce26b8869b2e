/*
 * Loads attachment lists stored as .axml files into AttachStruct objects, through one shared
 * instance handed out by GetInstance. LoadAttachStruct briefly renames the .axml file to .xml,
 * deserializes it through XmlBase, and renames it back. It returns null for a missing file, a
 * wrong extension or any failure along the way.
 */
using IxleRio.Module.XML.XMLStruct;
using System.IO;
using static IxleRio.Module.Common.CommonConstants;
using System.Windows;

namespace IxleRio.Module.XML.XMLStruct
{
    public class AttachStructEditor
    {
        private AttachStructEditor()
        {

        }

        /// <summary>
        /// Created on the first GetInstance call and reused after that.
        /// </summary>
        private static AttachStructEditor s_AttachStructEditor;

        public static AttachStructEditor GetInstance()
        {
            if (s_AttachStructEditor == null)
            {
                s_AttachStructEditor = new AttachStructEditor();
            }

            return s_AttachStructEditor;
        }

        /// <summary>
        /// 文書番号で登録済み添付ファイルXMLを読み込む。
        /// 指定文書番号の添付ファイルXMLが存在しない場合や、読み込めない場合はnullを返す。
        /// </summary>
        /// <returns></returns>
        public AttachStruct LoadRegisteredAttachStruct(string documentNumber, DataAccessMode dataAccessMode = DataAccessMode.AutoPath)
        {
            AttachStruct attachStruct = new AttachStruct();

            // GetTargetAttachFilePath resolves the documentNumber_*.axml pattern into one path.
            // LoadAttachStruct then returns null if that path does not exist or lacks the .axml
            // extension.
            string attachXmlFilePath = Common.IxleRioUtility.GetTargetAttachFilePath(documentNumber + "_*.axml", dataAccessMode);
            attachStruct = LoadAttachStruct(attachXmlFilePath);

            return attachStruct;
        }

        /// <summary>
        /// 添付ファイルXMLを読み込みAttachStructを取得する。
        /// 読込失敗時、添付ファイルXMLを読み込み不可能な書式状態や空の場合はnullが返される。
        /// </summary>
        /// <param name="attachXmlFilePath"></param>
        /// <returns></returns>
        public AttachStruct LoadAttachStruct(string attachXmlFilePath)
        {
            AttachStruct attachStruct = new AttachStruct();

            if (File.Exists(attachXmlFilePath) == false)
            {
                //添付ファイルデータ無し
                return null;
            }

            //添付ファイル本体であれば読み込まない
            if (Path.GetExtension(attachXmlFilePath) != ".axml")
            {
                // 添付ファイル.axmlのみが使用可能です。
                return null;
            }

            //deserializeのために拡張子は.axmlから.xmlに変更する
            string xmlFilePath = Path.ChangeExtension(attachXmlFilePath, "xml");

            try
            {
                // File.Move throws if a file with the .xml name already exists. That lands in the
                // catch and gives null.
                File.Move(attachXmlFilePath, xmlFilePath);

                attachStruct = (AttachStruct)attachStruct.DeserializeFromFile(xmlFilePath);

                File.Move(xmlFilePath, attachXmlFilePath);
            }
            catch
            {
                // The .axml name is restored only when the first rename succeeded and the rename
                // back did not, so the data is not left under the .xml name. Errors during this
                // restore are swallowed.
                try
                {
                    if (File.Exists(attachXmlFilePath) == false && File.Exists(xmlFilePath))
                    {
                        File.Move(xmlFilePath, attachXmlFilePath);
                    }
                }
                catch
                {
                }

                attachStruct = null;
            }

            return attachStruct;
        }
    }
}
