/*
 * Compares the document lists of the old and new download folders and turns each difference into a
 * news row for a new, updated or discontinued document. CheckXmlFileDifference reads both folders
 * into dictionaries through DownloadListManager, and CompareDownloadList walks the new entries per
 * key and document kind. CompareDocument matches each new entry by name against the old list and
 * builds the row. For documents found in the manual table, it also counts the row in DiffResult
 * and records its model and series. Rows are inserted in one bulk call, and the model list is
 * saved afterwards even when nothing changed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Download;
using IxleRio.Module.XML.XMLStruct;

namespace IxleRio.Module.News
{
    public class XmlDiffCheck
    {

        /// <summary>
        /// Counts and flags build up during one CheckXmlFileDifference call; a fresh instance
        /// starts with every count at zero and every flag false.
        /// </summary>
        private XmlDiffResutl _diffResult;
        private NewsModelListStructEditor _newsModelListEditor;
        /// <summary>
        /// Gathers models and series during the comparison and is written back at the end of
        /// CheckXmlFileDifference.
        /// </summary>
        private NewsModelListStruct _newsModelList;

        /// <summary>
        /// Anchored at both ends, so "A" and "AB" match while "A1", "ABC" and "a" do not.
        /// </summary>
        private string _versionPattern = @"^([A-Z][A-Z]?)$";

        public XmlDiffCheck()
        {
            _newsModelListEditor = new NewsModelListStructEditor();
            _newsModelList = _newsModelListEditor.GetNewtStruct();
            _diffResult = new XmlDiffResutl();
        }

        /// <summary>
        /// XMLファイルの差分チェックの結果
        /// </summary>
        public XmlDiffResutl DiffResult
        {
            get
            {
                return _diffResult;
            }
        }

        /// <summary>
        /// XMLファイルの差分をチェック
        /// </summary>
        /// <param name="oldFolderPath">oldフォルダへのパス</param>
        /// <param name="newFolderPath">newフォルダへのパス</param>
        public void CheckXmlFileDifference(string oldFolderPath, string newFolderPath)
        {
            // oldフォルダ内のxmlファイルを全て取得
            List<string> oldXmlFilePathList = new List<string>(Directory.GetFiles(oldFolderPath, "*.xml", System.IO.SearchOption.TopDirectoryOnly));

            // newフォルダ内のxmlファイルを全て取得
            List<string> newXmlFilePathList = new List<string>(Directory.GetFiles(newFolderPath, "*.xml", System.IO.SearchOption.TopDirectoryOnly));


            //ファイルの一覧から、oldフォルダ内のドキュメント情報のリスト
            var oldDownloadList = GetDownloadList(oldXmlFilePathList);

            // newフォルダ内のドキュメント情報のリスト
            var newDownloadList = GetDownloadList(newXmlFilePathList);

            //新規/更新/廃版のDBに登録するリスト
            var entityList = CompareDownloadList(oldDownloadList, newDownloadList);

            if (entityList.Count > 0) //2020.06.29 ニュースがない場合に、ニュースXMLに（ドットのみの）1行空白が入る場合があるため 回避
            {
                var manager = new DbNewsManager();
                manager.InsertAllEntityListBulk(entityList);
            }
            // Saved on every call, even when there are no rows, so models added while counting are
            // kept.
            _newsModelListEditor.Save(_newsModelList, "");

        }

        /// <summary>
        /// xmlファイルのドキュメント情報から、ドキュメント分類 > 言語 > カタログ/マニュアル/テクニカル > モデル名でディクショナリを作成
        /// </summary>
        /// <param name="xmlFiles">xmlファイルのリスト</param>
        /// <returns>ドキュメント情報のディクショナリ</returns>
        private Dictionary<string, DownloadListStruct> GetDownloadList(List<string> xmlFiles)
        {
            // A single manager collects every file, so the returned dictionary merges all XML
            // files of the folder.
            var manager = new DownloadListManager();
            foreach (var xmlFile in xmlFiles)
            {
                //2020.06.26 旧バージョンファイルが含まれていると Exeのバージョンがずれる。
                if (!xmlFile.Contains(@"eManualViewerVerlist.xml"))
                {
                    // The check is a substring test on the full path, so any path containing that
                    // file name is left out.
                    manager.SetDownloadList(xmlFile);
                }
            }

            return manager.DownloadList;
        }

        /// <summary>
        /// oldフォルダのドキュメント情報と、newフォルダのドキュメント情報と比較
        /// </summary>
        /// <param name="oldDownloadList">oldフォルダのドキュメント情報のディクショナリ</param>
        /// <param name="newDownloadList">newフォルダのドキュメント情報のディクショナリ</param>
        /// <returns>新規/更新/廃版にて、ニュースのDBに登録するリスト</returns>
        private List<NewsEntity> CompareDownloadList(Dictionary<string, DownloadListStruct> oldDownloadList, Dictionary<string, DownloadListStruct> newDownloadList)
        {
            // 結果：[ドキュメント番号] > NewsEntityのデータ全て
            List<NewsEntity> newsEntityList = new List<NewsEntity>();
            int index;
            // ドキュメント分類
            //		KeyCollectionの１つ目のインデックスはdoc_kindを表す
            //		例 newDownloadList.Keys.ElementAt(0)は"13"となり、カタログの分類を意味する
            //		ループ文の終了条件におけるKeyCollectionのインデックス２つについては、１つ目のインデックスにおけるListのサイズ分の回数ループする
            for (int i = 0; i < newDownloadList.Keys.Count; i++)
            {
                // Keys are read by position from the new dictionary; a key missing from old is
                // skipped, so a whole group that is new in this run produces no news.
                var key = newDownloadList.Keys.ElementAt(i);

                if (!oldDownloadList.ContainsKey(key))
                {
                    continue;
                }

                NewsEntity newsEntityNewOld;
                // Matched entries are removed from this list as the loop goes, so two new entries
                // with the same name pair with two different old entries.
                var oldCatalog = oldDownloadList[key].Catalogs;
                //　カタログ
                foreach (var catalog in newDownloadList[key].Catalogs)
                {
                    // A new entry whose version fails the pattern is skipped and produces no row.
                    if (!CheckVersionRange(catalog))
                    {
                        continue;
                    }
                    // index is the matched position in this same old list, which RemoveAt relies
                    // on; newsEntityNewOld is null when the match shows no change.
                    index = CompareDocument(catalog, oldCatalog, CommonConst.EnumDocType.catalog, out newsEntityNewOld);

                    if (index != -1) //同じカタログがあれば、oldのリストから削除
                    {
                        oldCatalog.RemoveAt(index);
                    }

                    if (newsEntityNewOld != null)
                    {
                        newsEntityList.Add(newsEntityNewOld);
                    }
                }

                // マニュアル
                var oldManual = oldDownloadList[key].Manuals;
                // Same steps as the catalog loop, applied to manuals against their own old list.
                foreach (var manual in newDownloadList[key].Manuals)
                {
                    if (!CheckVersionRange(manual))
                    {
                        continue;
                    }
                    index = CompareDocument(manual, oldManual, CommonConst.EnumDocType.manual, out newsEntityNewOld);

                    if (index != -1) //同じマニュアルがあれば、oldのリストから削除
                    {
                        oldManual.RemoveAt(index);
                    }

                    if (newsEntityNewOld != null)
                    {
                        newsEntityList.Add(newsEntityNewOld);
                    }
                }

                // テクニカルデータ
                var oldTechnical = oldDownloadList[key].Techdatas;
                // Same steps again for technical data.
                foreach (var technical in newDownloadList[key].Techdatas)
                {
                    if (!CheckVersionRange(technical))
                    {
                        continue;
                    }
                    index = CompareDocument(technical, oldTechnical, CommonConst.EnumDocType.techdata, out newsEntityNewOld);

                    if (index != -1) //同じテクニカルデータがあれば、oldのリストから削除
                    {
                        oldTechnical.RemoveAt(index);
                    }

                    if (newsEntityNewOld != null)
                    {
                        newsEntityList.Add(newsEntityNewOld);
                    }
                }
                    

            }
            // Old entries left unmatched, that is documents found only in old, produce no row.
            return newsEntityList;
        }

        /// <summary>
        /// oldフォルダのドキュメント情報と、newフォルダのドキュメント情報と比較
        /// ドキュメントタイプ（カタログ、マニュアル、テクニカルデータ）、ドキュメント分類（CommonConst.EnumDocType）、ドキュメント番号
        /// を比較し、更新日が異なる場合はニュースのDBに登録するリストへ追加
        /// </summary>
        /// <param name="searchItem">新ドキュメント情報（カタログ、マニュアル、テクニカルデータ）</param>
        /// <param name="items">旧ドキュメント情報のリスト（カタログ、マニュアル、テクニカルデータ）</param>
        /// <returns></returns>
        private int CompareDocument(IDocumentClassItem searchItem, IEnumerable<IDocumentClassItem> items, CommonConst.EnumDocType enumDocType, out NewsEntity newsEntitiy)
        {
            // A value of -1 means no usable old entry with the same name was found.
            var index = -1;
            var i = 0;
            NewsEntity newsEntity = null;
            foreach (var item in items)
            {
                if (searchItem.Name == item.Name)
                {
                    // An old entry whose version fails the pattern is passed over and the scan
                    // goes on, so if every same-name entry fails, the document is treated as new.
                    if (!CheckVersionRange(item))
                    {
                        i++;
                        continue;
                    }
                    // A version change wins over discontinuation. For example, old "A" and new "B"
                    // gives an update row. Old "A" and new "A", newly discontinued, gives a
                    // discontinued row. Equal versions with no change in the discontinued flag
                    // keep the match but produce no row.
                    if (searchItem.Version != item.Version)
                    {
                        newsEntity = SetNewsEntity(searchItem, CommonConst.EnumNewsType.UpdateDocument, enumDocType);
                    }
                    else if (searchItem.IsDiscontinued && !item.IsDiscontinued)
                    {
                        newsEntity = SetNewsEntity(searchItem, CommonConst.EnumNewsType.DiscontinuedDocument, enumDocType);
                    }
                    index = i;
                    break;
                }
                i++;
            }
            if (index == -1)
            {
                //新規ドキュメント
                newsEntity = SetNewsEntity(searchItem, CommonConst.EnumNewsType.NewDocument, enumDocType);
            }

            newsEntitiy = newsEntity;

            //対象ドキュメントがPDF-XMLデータの一覧に存在しているかを調べて、対象のPDFが存在する場合のみモデルと開発符号を処理してあげれば良い
            string documentNumber = searchItem.Name.Replace("-", "");
            // The row is returned either way; only the model list and the counters depend on this
            // lookup.
            if (InstanceCommonModule.DbInfoTblManual.IsExists(documentNumber))
            {
                int langId = (int)IxleRioUtility.ConvertLanguageId(searchItem.Lang);
                _newsModelList.AddItem(searchItem.Model, searchItem.Series, langId.ToString());
                if (newsEntity != null)
                {
                    // Rows are counted by NewsClass values 1, 2 and 3, and each case raises its
                    // flag together with its count.
                    if (newsEntity.NewsClass == 1) //新規
                    {
                        _diffResult.IsNewDocument = true;
                        _diffResult.NewDocumentCount++;
                    }

                    if (newsEntity.NewsClass == 2) //更新
                    {
                        _diffResult.IsUpdateDocument = true;
                        _diffResult.UpdateDocumentCount++;
                    }

                    if (newsEntity.NewsClass == 3) //廃版
                    {
                        _diffResult.IsDiscontinuedDocument = true;
                        _diffResult.DiscontinuedDocumentCount++;
                    }

                }
            }

            return index;
        }

        /// <summary>
        /// 新ドキュメント情報のリスト（カタログ、マニュアル、テクニカルデータ）のデータを、ニュースのDBに登録するリスト(NewsEntity型)にセットする
        /// </summary>
        /// <param name="item">新ドキュメント情報のリスト（カタログ、マニュアル、テクニカルデータ）のデータ</param>
        /// <param name="enumNewsType">ニュース分類(CommonConst.EnumNewsType)</param>
        /// <param name="enumDocType">ドキュメント分類（CommonConst.EnumDocType）</param>
        /// <returns></returns>
        private NewsEntity SetNewsEntity(IDocumentClassItem item, CommonConst.EnumNewsType enumNewsType, CommonConst.EnumDocType enumDocType)
        {
            // Every field is filled from the new document. The issue date is split into unpadded
            // strings, so 5 March gives "3" and "5" for month and day. Update holds the current
            // Unix time in seconds.
            return new NewsEntity()
            {
                NewsClass = (int)enumNewsType,
                Language = (int)IxleRioUtility.ConvertLanguageId(item.Lang),
                DocumentNumber = item.Name,
                DocumentVersion = item.Version,
                DocumentClass = (int)enumDocType,
                NewsTitle = item.Title,
                IssueY = item.IssueDate.Date.Year.ToString(),
                IssueM = item.IssueDate.Date.Month.ToString(),
                IssueD = item.IssueDate.Date.Day.ToString(),
                Model = item.Model,
                Series = item.Series,
                Update = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds)
            };
        }

        private bool CheckVersionRange(IDocumentClassItem item)
        {
            // Used to filter both new entries and the old entries they are matched against.
            return Regex.IsMatch(item.Version, _versionPattern);
        }
    }
}
