/*
 * Developer tool that builds a folder tree of test documents under a root the user picks. It
 * creates four category roots, and under each one a folder for every language and document type in
 * the dictionaries below. For each leaf folder, ExecSelectDocumentReGenerate reads that language's
 * document list and keeps entries whose media and document class match. Depending on the option,
 * it keeps only entries flagged IsIllustTopc or only entries that have joins. It then regenerates
 * the documents from local data when asked, and writes either a text file listing their numbers or
 * a file saying none matched. With eight languages and five document types, each root gets forty
 * leaf folders.
 */
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConst;
using IxleRio.Module.Db;
using IxleRio.Module.Documents;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.XML.XMLStruct;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace IxleRio.Module.DebugModule {
    public class DebugSelectDocumentReGenerator {

        /// <summary>
        /// Extra filter applied after the media and document-class match; NoOption adds no filter.
        /// </summary>
        private enum Option {
            NoOption,
            IllustTopcOnly,
            JoinDocumentOnly,
        }
            

        /// <summary>
        /// ListCreate writes only the number list; DocumentAndListCreate also regenerates the
        /// matching documents into the leaf folder.
        /// </summary>
        public enum CreateMode {
            DocumentAndListCreate,
            ListCreate,
        }

        /// <summary>
        /// 言語別フォルダ名
        /// </summary>
        Dictionary<EnumLanguageId, string> languageFolderName = new Dictionary<EnumLanguageId, string>() {
                                                                                                            { EnumLanguageId.Japanese , "100_日本語" },
                                                                                                            { EnumLanguageId.English , "200_英語" },
                                                                                                            { EnumLanguageId.Korea , "300_韓国語" },
                                                                                                            { EnumLanguageId.ChineseSimplified , "400_中国語(簡体字)" },
                                                                                                            { EnumLanguageId.ChineseTraditional , "500_中国語(繁体字)" },
                                                                                                            { EnumLanguageId.German , "600_ドイツ語" },
                                                                                                            { EnumLanguageId.Italian , "700_イタリア語" },
                                                                                                            { EnumLanguageId.Other , "800_その他言語" },
                                                                                                            };
        /// <summary>
        /// DocumentTypeフォルダ名
        /// </summary>
        Dictionary<EnumDocType, string> docTypeFolderName = new Dictionary<EnumDocType, string>() {
                                                                                                            { EnumDocType.catalog , "100_カタログ" },
                                                                                                            { EnumDocType.manual , "200_マニュアル" },
                                                                                                            { EnumDocType.techdata , "300_技術資料" },
                                                                                                            { EnumDocType.technews , "400_テクニカルニュース" },
                                                                                                            { EnumDocType.user , "600_ユーザドキュメント" },
                                                                                                            };

        /// <summary>
        /// DocumentMediaフォルダ名
        /// </summary>
        Dictionary<EnumDocMedia, string> docMediaFolderName = new Dictionary<EnumDocMedia, string>() {
                                                                                                            { EnumDocMedia.sydalix , "100_emaファイル" },
                                                                                                            { EnumDocMedia.empf , "200_emppファイル" },
                                                                                                            };

        /// <summary>
        /// Shows a modal WinForms folder dialog, so it needs a UI (STA) thread. Cancelling returns
        /// before any folder is created.
        /// </summary>
        public void CrateTestData(CreateMode createMode = CreateMode.DocumentAndListCreate) {
            string rootCratedata = "";

            using (var folderDialog = new FolderBrowserDialog()) {
                if (folderDialog.ShowDialog() == DialogResult.OK) {
                    rootCratedata = folderDialog.SelectedPath;
                } else {
                    return;
                }
            }
            /// 開発のテストデータ用のフォルダ作成
            string sydalixFolderPath = Path.Combine(rootCratedata , "100_emaファイル");
            // The first root is searched with EnumDocMedia.sydalix and no extra filter.
            OperateFolder.CreateFolder(sydalixFolderPath, false);
            foreach (var enumLanguageId in languageFolderName) {
                var languageFolderPath = Path.Combine(sydalixFolderPath , enumLanguageId.Value);
                OperateFolder.CreateFolder(languageFolderPath, false);

                /// EnumDocTypeフォルダ生成
                foreach (var enumDocType in docTypeFolderName) {
                    var docTypeFolderPath = Path.Combine(languageFolderPath , enumDocType.Value);
                    OperateFolder.CreateFolder(docTypeFolderPath , false);
                    // The leaf folder is created before this call because the list file or the
                    // no-data file is written directly into it.
                    ExecSelectDocumentReGenerate(createMode, docTypeFolderPath, enumLanguageId.Key, EnumDocMedia.sydalix, enumDocType.Key);
                }
            }

            /// 開発のテストデータ用のフォルダ作成
            string empfFolderPath = Path.Combine(rootCratedata , "101_empfファイル");
            // Same language and document-type nesting as the first root, but documents are
            // selected with EnumDocMedia.empf.
            OperateFolder.CreateFolder(empfFolderPath, false);
            foreach (var enumLanguageId in languageFolderName) {
                var languageFolderPath = Path.Combine(empfFolderPath , enumLanguageId.Value);
                OperateFolder.CreateFolder(languageFolderPath , false);

                /// EnumDocTypeフォルダ生成
                foreach (var enumDocType in docTypeFolderName) {
                    var docTypeFolderPath = Path.Combine(languageFolderPath , enumDocType.Value);
                    OperateFolder.CreateFolder(docTypeFolderPath, false);
                    ExecSelectDocumentReGenerate(createMode, docTypeFolderPath, enumLanguageId.Key, EnumDocMedia.empf, enumDocType.Key);
                }
            }


            /// 開発のテストデータ用のフォルダ作成
            string illTopCfptFolderPath = Path.Combine(rootCratedata, "102_イラスト目次付きドキュメントファイル");
            // Still sydalix media, narrowed by Option.IllustTopcOnly to entries whose IsIllustTopc
            // flag is set.
            OperateFolder.CreateFolder(illTopCfptFolderPath, false);
            foreach (var enumLanguageId in languageFolderName) {
                var languageFolderPath = Path.Combine(illTopCfptFolderPath, enumLanguageId.Value);
                OperateFolder.CreateFolder(languageFolderPath, false);

                /// EnumDocTypeフォルダ生成
                foreach (var enumDocType in docTypeFolderName) {
                    var docTypeFolderPath = Path.Combine(languageFolderPath, enumDocType.Value);
                    OperateFolder.CreateFolder(docTypeFolderPath, false);
                    ExecSelectDocumentReGenerate(createMode, docTypeFolderPath, enumLanguageId.Key, EnumDocMedia.sydalix, enumDocType.Key, Option.IllustTopcOnly);
                }
            }

            /// 開発のテストデータ用のフォルダ作成
            string joinDocFolderPath = Path.Combine(rootCratedata, "103_分冊ドキュメントファイル");
            // Sydalix media narrowed by Option.JoinDocumentOnly to entries whose GetJoins result
            // is not empty.
            OperateFolder.CreateFolder(joinDocFolderPath, false);
            foreach (var enumLanguageId in languageFolderName) {
                var languageFolderPath = Path.Combine(joinDocFolderPath, enumLanguageId.Value);
                OperateFolder.CreateFolder(languageFolderPath, false);

                /// EnumDocTypeフォルダ生成
                foreach (var enumDocType in docTypeFolderName) {
                    var docTypeFolderPath = Path.Combine(languageFolderPath, enumDocType.Value);
                    OperateFolder.CreateFolder(docTypeFolderPath, false);
                    ExecSelectDocumentReGenerate(createMode, docTypeFolderPath, enumLanguageId.Key, EnumDocMedia.sydalix, enumDocType.Key, Option.JoinDocumentOnly);
                }
            }

        }
        /// <summary>
        /// Collects the ManualModel of every document for the language whose ManualMedia and
        /// ManualDoccl equal the integer values of the given enums. It then regenerates those
        /// documents when the mode asks for it and always leaves one text file in the folder
        /// describing the outcome.
        /// </summary>
        private void ExecSelectDocumentReGenerate(
                                        CreateMode createMode,
                                        string regeneratFolderPath, 
                                        EnumLanguageId enumLanguageId, 
                                        EnumDocMedia  enumDocMedia,
                                        EnumDocType  enumDocType, 
                                        Option option = Option.NoOption) {

            var documentNumbers = new List<string>();    
            /// documentListを検索して，
            /// メディア区分と資料区分が一致するドキュメントを全取得
            InstanceCommonModule.DocumentManager.GetDocumentInformation(enumLanguageId)
                .ForEach((item) => {
                    // Inside the ForEach lambda, return skips only the current item, like continue
                    // in a loop.
                    if(!(item.ManualMedia == (int)enumDocMedia && item.ManualDoccl == (int)enumDocType) ) {
                        return;
                    }

                    // NoOption has no case, so matching items go straight to the Add below.
                    switch(option) {
                        case Option.IllustTopcOnly:
                            if(item.IsIllustTopc == false) {
                                return;
                            }
                            break;
                        case Option.JoinDocumentOnly:
                            // GetJoins is called for each item; an empty collection excludes the
                            // document.
                            if(item.GetJoins().Count == 0) {
                                return;
                            }
                            break;
                    }     

                    documentNumbers.Add(item.ManualModel);


                });

            // Regeneration runs before the list file is written. With DocumentAndListCreate, an
            // exception from regeneration propagates and no list file is written for that folder.
            if(documentNumbers.Count > 0) {

                if(createMode == CreateMode.DocumentAndListCreate) {
                    var documentRegenerat = new DocumentRegenerat();
                   // All matching numbers are passed in a single call, in LocalData mode.
                   documentRegenerat.ExecDocumentRegenerat(documentNumbers, regeneratFolderPath, CommonConstants.DocumentRegeneratMode.LocalData);
                }


                /// 該当の資料番号一覧を、テストデータの出力フォルダに出力
                using (var fs = new StreamWriter(Path.Combine(regeneratFolderPath , "_該当のドキュメント番号一覧.txt"))) {

                    // The StreamWriter(path) constructor overwrites any earlier file with this
                    // name, so a rerun replaces the list. This header line comes before the
                    // numbers, which are written one per line.
                    fs.WriteLine("ダウンロート経由で該当データを取得したい場合は，下記番号を検索してダウンロードください。");


                    /// 該当のドキュメント番号一覧をtxtファイルに出力
                    foreach(var num in documentNumbers) {
                        fs.WriteLine(num);
                    }
                }

            }else {
                /// 該当データがない場合
                using (var fs = new StreamWriter(Path.Combine(regeneratFolderPath , "_該当データはありません.txt"))) {
                    // The empty case still writes a marker file, so every leaf folder shows a
                    // result. A list file left by an earlier run that found matches is not removed
                    // and stays beside it.
                    fs.WriteLine("該当データはありません");
                }
            }
        }
    }
}
