/*
 * Caches hierarchy trees as one XML file per language and filter, and rebuilds them when needed.
 * The filters are product category, type and title, issuer, document number and download.
 * LoadProductCategory reads a cached file only for the product filter, after a corruption check
 * and a version check. In every other case it falls back to CreateHierarchy, which fetches the
 * tree from the document or download list manager and writes it straight back through
 * SaveProductCategory. Every read, write and delete finds its file through GetFilePath, so
 * language, filter and optional root folder alone decide the location. The MoveItem overloads
 * change a loaded tree in place and save it back.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Windows;

using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using static IxleRio.Module.Common.CommonConstants;
using static IxleRio.Module.Common.CommonConst;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// 製品分類のXMLを編集するクラスです。
    /// </summary>
    public class ProductCategoryStructEditor
    {
        /// <summary>
        /// ProductCategoryStructEditorのインスタンス
        /// </summary>
        private static ProductCategoryStructEditor s_productCategoryStructEditor = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ProductCategoryStructEditor()
        {
        }

        /// <summary>
        /// インスタンスを取得する。
        /// </summary>
        /// <returns>取得したインスタンス</returns>
        public static ProductCategoryStructEditor GetInstance()
        {
            // The instance is created on the first call and the same object is returned on every
            // later call; the class has no instance fields, so all callers share the same
            // behaviour.
            if (s_productCategoryStructEditor == null)
            {
                s_productCategoryStructEditor = new ProductCategoryStructEditor();
            }

            return s_productCategoryStructEditor;
        }

        /// <summary>
        /// 保存されている製品分類のxmlファイルを読み込む。
        /// 読み込みに失敗した場合はXMLを最新状態にする。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <param name="filter">並べる順序の識別</param>
        /// <param name="rootFolderPath">ルートフォルダのパス</param>
        /// <returns>分類構造体</returns>
        public ProductCategoryStruct LoadProductCategory(EnumLanguageId langId, EnumHierarchyFilter filter = EnumHierarchyFilter.product, string rootFolderPath = "")
        {
            // Stays null unless a cached file is read; a null here is what sends control to the
            // rebuild step further down.
            ProductCategoryStruct productCategoryStruct = null;

            // Only the product tree is ever read from its cached file. For any other filter this
            // block is skipped and the result is rebuilt, or is null when a root folder is given.
            if (filter == EnumHierarchyFilter.product)
            {   // 製品分類ツリーのみの読み込み
                string filePath = GetFilePath(langId, filter, rootFolderPath);
                // The file must exist and the corruption checker must report NotCorruptedFile;
                // otherwise nothing is read here and the rebuild step below decides the result.
                if (File.Exists(filePath)
                    && new XMLFileChecker().CheckXMLFileCorrupted(filePath, true, true) == CommonConstants.XmlFileCorruptedResult.NotCorruptedFile)
                {
                    // A file whose root element lacks version "2.0.0" counts as stale and is
                    // deleted instead of read.
                    if (CheckXmlVersion(filePath))
                    {
                        try
                        {
                            productCategoryStruct = new ProductCategoryStruct(langId, filter);
                            // The deserialized object is cast with as, so anything that is not a
                            // ProductCategoryStruct leaves the variable null and triggers the
                            // rebuild below.
                            productCategoryStruct = productCategoryStruct.DeserializeFromFile(filePath) as ProductCategoryStruct;
                        }
                        catch (Exception e)
                        {
                            // Errors go only to the console and the method carries on instead of
                            // rethrowing.
                            Console.WriteLine(String.Format("ProductCategoryStructEditor.LoadProductCategory: {0}", e.Message));
                        }
                    }
                    else
                    {
                        // XMLファイルバージョンが古い場合は削除する。
                        string logMessage = string.Format("旧バージョンのXMLファイル({0})を削除する。", filePath);
                        InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", logMessage, "");
                        // After the delete the variable is still null, so with no root folder the
                        // tree is rebuilt below and a new file is written in the same place.
                        OperateFolder.DeleteFile(filePath, true);
                    }
                }
            }

            // Rebuilding happens only for the default local user folder; with a custom
            // rootFolderPath and nothing loaded, the method returns null. Example: filter issue
            // with rootFolderPath "" skips the read above and always gets its tree from
            // CreateHierarchy.
            if (productCategoryStruct == null && string.IsNullOrEmpty(rootFolderPath))
            {   // 製品分類ツリーを作成する
                // CreateHierarchy also saves the tree to disk, and it returns null when fetching
                // fails, so the caller can still receive null from this path.
                productCategoryStruct = CreateHierarchy(langId, filter, DocumentDBAccessMode.Auto, true);
            }
            else if (productCategoryStruct != null)
            {   //　Parent紐づけ(Hierarchy,Folder)
                // A tree read from file gets its parent links set here; a tree built by
                // CreateHierarchy does not pass through this call.
                productCategoryStruct.SetParent();
            }

            return productCategoryStruct;
        }


        /// <summary>
        /// xmlファイルのバージョンを確認する。
        /// </summary>
        /// <param name="filePath">確認するxmlファイルのパス</param>
        /// <returns>バージョンが正しい場合はtrue、それ以外はfalse</returns>
        private bool CheckXmlVersion(string filePath)
        {
            bool result = false;

            // XElement.Load parses the whole file; the caller runs the corruption check before
            // reaching this call.
            var xdoc = XElement.Load(filePath);
            if (xdoc != null)
            {
                var xAttribute = xdoc.Attribute("version");
                // The comparison is an exact string match, so "2.0.0" passes while "2.0", "2.0.1"
                // or a missing attribute all fail.
                if (xAttribute != null && xAttribute.Value == "2.0.0")
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// 受け取った製品分類構造体をdefults/LocalUserDataに保存する。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <param name="filter">フィルターの種類</param>
        /// <param name="saveData">保存する製品分類情報</param>
        /// <param name="rootFolderPath">ルートフォルダのパス</param>
        public void SaveProductCategory(EnumLanguageId langId, EnumHierarchyFilter filter, ProductCategoryStruct saveData, string rootFolderPath = "")
        {
            // A null tree is ignored without error, so CreateHierarchy can pass along whatever the
            // manager returned without checking it first.
            if (saveData == null) return;

            // GetFilePath also creates the folder when it is missing, so the first write for a new
            // language works.
            string filePath = GetFilePath(langId, filter, rootFolderPath);
            // Overwrites any existing file for the same language, filter and root folder.
            saveData.SerializeToFile(filePath);
        }

        /// <summary>
        /// 受け取った製品分類構造体をdefults/LocalUserDataに保存する。
        /// </summary>
        /// <param name="saveData">保存する製品分類情報</param>
        public void SaveProductCategory(ProductCategoryStruct saveData)
        {
            if (saveData == null) return;

            // Takes the language and filter stored in the tree itself and always writes to the
            // default local user folder, never a custom root.
            SaveProductCategory(saveData.LanguageId, saveData.Filter, saveData);
        }

        /// <summary>
        /// 保存されている製品分類のxmlファイルを最新状態に更新する。
        /// 処理時間が長いのでバックグラウンドで動かすほうが好ましい。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <param name="documentDBAccessMode">データベースのアクセスモード</param>
        /// <param name="isCreateNew">新規取得するかどうかのフラグ</param>
        public void UpdateProductCategory(EnumLanguageId langId, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto, bool isCreateNew= false)
        {
            // Rebuilds and saves every filter for this one language; the returned trees are
            // discarded, so the only effect is the rewritten files.
            foreach (EnumHierarchyFilter filter in Enum.GetValues(typeof(EnumHierarchyFilter)))
            {
                // Exceptions are caught inside CreateHierarchy, so one failing filter does not
                // stop the remaining ones.
                CreateHierarchy(langId, filter, documentDBAccessMode, isCreateNew);
            }
        }

        /// <summary>
        /// 樹形図の要素を移動する。
        /// </summary>
        /// <param name="parent">親</param>
        /// <param name="movingIid">移動する要素のIid</param>
        /// <param name="destinationIid">移動先の隣の要素のIid</param>
        public ProductCategoryStruct MoveItem(ProductCategoryStruct parent, string movingIid, string destinationIid)
        {
            if (parent == null) return null;

            // Each top-level item searches its own subtree; the loop stops at the first item whose
            // MoveItem reports success, so at most one move happens.
            foreach (ProductCategoryItem tmp in parent.Items)
            {
                if (tmp.MoveItem(movingIid, destinationIid))
                {
                    break;
                }
            }

            // The tree is saved even when no item reported a move, under the tree's own language
            // and filter in the default folder.
            SaveProductCategory(parent);

            // Returns the same object that was passed in, now changed in place.
            return parent;
        }

        /// <summary>
        /// 樹形図の要素を移動する。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <param name="movingIid">移動する要素のIid</param>
        /// <param name="destinationIid">移動先の隣の要素のIid</param>
        public ProductCategoryStruct MoveItem(EnumLanguageId langId, string movingIid, string destinationIid)
        {
            // Loads the product tree only, so this overload always edits and saves the product
            // filter file.
            var parent = LoadProductCategory(langId);

            if (parent != null)
            {
                foreach (ProductCategoryItem tmp in parent.Items)
                {
                    if (tmp.MoveItem(movingIid, destinationIid))
                    {
                        break;
                    }
                }

                // Reached only when a tree was loaded or rebuilt; when the load gives null,
                // nothing is saved and null is returned.
                SaveProductCategory(parent);
            }

            return parent;
        }

        /// <summary>
        /// 製品分類(樹)を取得する。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <returns>製品分類(樹)</returns>
        public ProductCategoryStruct GetProductCategoryHierarchy(EnumLanguageId langId)
        {
            return LoadProductCategory(langId, filter: EnumHierarchyFilter.product);
        }

        /// <summary>
        /// 分類と文書タイトル(樹)を取得する。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <returns>分類と文書タイトル(樹)</returns>
        public ProductCategoryStruct GetProductTypeAndTitleHierarchy(EnumLanguageId langId)
        {
            // Only the product filter reads its cached file. This getter and the other non-product
            // getters below always rebuild through CreateHierarchy, which fetches from a manager
            // and rewrites the file on every call.
            return LoadProductCategory(langId, filter: EnumHierarchyFilter.typeAndTitle);
        }

        /// <summary>
        /// 文書発行元(樹)を取得する。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <returns>文書発行元(樹)</returns>
        public ProductCategoryStruct GetDocumentIssueHierarchy(EnumLanguageId langId)
        {
            return LoadProductCategory(langId, filter: EnumHierarchyFilter.issue);
        }

        /// <summary>
        /// 文書番号(樹)を取得する。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <returns>文書番号(樹)</returns>
        public ProductCategoryStruct GetDocumentNumberHierarchy(EnumLanguageId langId)
        {
            return LoadProductCategory(langId, filter: EnumHierarchyFilter.document);
        }

        /// <summary>
        /// ダウンロードファイル(樹)を取得する。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <returns>ダウンロードファイル(樹)</returns>
        public ProductCategoryStruct GetDownloadHierarchy(EnumLanguageId langId)
        {
            // Download trees come from the download list manager rather than the document manager.
            return LoadProductCategory(langId, filter: EnumHierarchyFilter.download);
        }

        /// <summary>
        /// 製品分類情報を作成する。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <param name="filter">フィルターの種類</param>
        /// <param name="documentDBAccessMode">データベースのアクセスモード</param>
        /// <param name="isCreateNew">新規取得するかどうかのフラグ</param>
        /// <returns>製品分類情報</returns>
        private ProductCategoryStruct CreateHierarchy(EnumLanguageId langId, EnumHierarchyFilter filter, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto, bool isCreateNew = false)
        {
            // Starts as an empty tree that each case replaces with the manager's result; it is
            // returned unchanged and unsaved only if the filter matches no case.
            ProductCategoryStruct productCategoryStruct = new ProductCategoryStruct(langId, filter);
            try
            {
                // Every case follows the same two steps: fetch the tree for the language, then
                // save it under this filter's file name in the default folder.
                switch (filter)
                {
                    case EnumHierarchyFilter.product:
                        // isCreateNew is passed on only for the product tree; the other fetches
                        // are called without it.
                        productCategoryStruct = InstanceCommonModule.DocumentManager.GetProductCategoryHierarchy(langId, documentDBAccessMode: documentDBAccessMode, isCreateNew: isCreateNew);
                        // A null fetch result is skipped by the save, so the old file stays in
                        // place and null is returned to the caller.
                        SaveProductCategory(langId, filter, productCategoryStruct);
                        break;
                    case EnumHierarchyFilter.typeAndTitle:
                        productCategoryStruct = InstanceCommonModule.DocumentManager.GetProductTypeAndTitleHierarchy(langId, documentDBAccessMode: documentDBAccessMode);
                        SaveProductCategory(langId, filter, productCategoryStruct);
                        break;
                    case EnumHierarchyFilter.issue:
                        productCategoryStruct = InstanceCommonModule.DocumentManager.GetDocumentIssueHierarchy(langId, documentDBAccessMode: documentDBAccessMode);
                        SaveProductCategory(langId, filter, productCategoryStruct);
                        break;
                    case EnumHierarchyFilter.document:
                        productCategoryStruct = InstanceCommonModule.DocumentManager.GetDocumentNumberHierarchy(langId, documentDBAccessMode: documentDBAccessMode);
                        SaveProductCategory(langId, filter, productCategoryStruct);
                        break;
                    case EnumHierarchyFilter.download:
                        productCategoryStruct = InstanceCommonModule.DownloadListManager.GetDownloadHierarchy(langId);
                        SaveProductCategory(langId, filter, productCategoryStruct);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(String.Format("ProductCategoryStructEditor.CreateHierarchy: {0}", e.Message));
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", String.Format("製品分類情報の作成に失敗した。({0})", e.Message), "");
                // Any exception from a fetch or a save makes the result null, after it is logged
                // to both the console and the application log.
                productCategoryStruct = null;
            }

            return productCategoryStruct;
        }

        /// <summary>
        /// 保存されている製品分類のxmlファイルを最新状態に更新する。
        /// </summary>
        /// <param name="documentDBAccessMode">データベースのアクセスモード</param>
        /// <param name="isCreateNew">新規取得するかどうかのフラグ</param>
        public void AllUpdateProductCategory(DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto, bool isCreateNew = false)
        {
            // Covers every language and every filter, with one fetch and one file write per pair,
            // so the run time grows with the size of both enums.
            foreach (EnumLanguageId langId in Enum.GetValues(typeof(EnumLanguageId)))
            {
                foreach (EnumHierarchyFilter filter in Enum.GetValues(typeof(EnumHierarchyFilter)))
                {
                    CreateHierarchy(langId, filter, documentDBAccessMode, isCreateNew);
                }
            }
        }

        /// <summary>
        /// 保存されている製品分類のxmlファイルを削除する。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <param name="filter">フィルター</param>
        public void DeleteProductCategory(EnumLanguageId langId, EnumHierarchyFilter filter)
        {
            // Uses the default local user folder only; files written under a custom root folder
            // are left alone.
            string filePath = GetFilePath(langId, filter);
            string logMessage = string.Format("★ 保存されている製品ツリー情報のxmlファイル({0})を削除する。", filePath);

            // One log entry is written before the attempt and another after it with the outcome,
            // so a failed delete still leaves a record.
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", logMessage, "");

            // The boolean result of DeleteFile selects whether the success or the failure text is
            // logged.
            if (OperateFolder.DeleteFile(filePath, true))
            {
                logMessage = string.Format("　保存されている製品ツリー情報のxmlファイル({0})を削除する。 → 成功", filePath);
            }
            else
            {
                logMessage = string.Format("　保存されている製品ツリー情報のxmlファイル({0})を削除する。 → 失敗", filePath);
            }

            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", logMessage, "");
        }


        /// <summary>
        /// 保存されている製品分類のxmlファイルをすべて削除する。
        /// </summary>
        public void AllDeleteProductCategory()
        {
            // Deletes the cached file for every language and filter pair, one
            // DeleteProductCategory call and two log entries each.
            foreach (EnumLanguageId langId in Enum.GetValues(typeof(EnumLanguageId)))
            {
                foreach (EnumHierarchyFilter filter in Enum.GetValues(typeof(EnumHierarchyFilter)))
                {
                    DeleteProductCategory(langId, filter);
                }
            }
        }

        /// <summary>
        /// 共通の保存先フォルダのフルパスを取得する。
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <param name="filter">並び順の判定</param>
        /// <param name="rootFolderPath">ルートフォルダのパス</param>
        /// <returns>共通の保存先フォルダのフルパス</returns>
        private string GetFilePath(EnumLanguageId langId, EnumHierarchyFilter filter = EnumHierarchyFilter.product, string rootFolderPath = "")
        {
            string filePath = "";
            string langCode = IxleRio.Module.Common.IxleRioUtility.ConvertLanguageCode(langId);
            // A null or empty rootFolderPath selects the per-user local folder for the language.
            // Any other value gives root, then the tree data folder name, then the language code.
            if (string.IsNullOrEmpty(rootFolderPath))
            {
                filePath = IxleRio.Module.Common.IxleRioUtility.GetLocalUserFolderPath(langCode);
            }
            else
            {
                filePath = Path.Combine(rootFolderPath, CommonConstants.TreeDataFolderName, langCode);
            }

            // The folder is created even on the delete path, so the returned path always has an
            // existing parent folder.
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            // The file name is the enum name of the filter, e.g. filter product gives
            // "product.xml" and download gives "download.xml".
            string fileName = (filter.ToString() + ".xml");
            filePath = Path.Combine(filePath, fileName);

            return filePath;
        }
    }
}
