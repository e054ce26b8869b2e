/*
 * Collects the PVD plugin data for a unit type code into a PvdDataGroup, one PvdData entry per
 * plugin name. The constructor prepares the parser and the plugin directory. GetPvdPluginData then
 * picks a plugin name list by unit code; for each plugin it recreates the single PVDAccessor, runs
 * the parser's analysis chain and turns each usable root declaration into a PvdAxisType whose Md
 * and Cd structures hold the visible items. Each step reports an int code where 0 is success, and
 * the first nonzero code stops the run and is returned.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using Mileria.ZALDETIX.Utility.Managed.PVD;
using Mileria.ZALDETIX.Utility.Managed.PVD.Parser;
using GalleRex.Elvivia.MotionLabelInputAssist.Common;

namespace GalleRex.Elvivia.MotionLabelInputAssist.LabelOperation
{
    /// <summary>
    /// PVDプラグインデータを取得する管理クラス
    /// </summary>
    public class PVDManager
    {
        /// <summary>
        /// プラグインディレクトリパス
        /// </summary>
        private string m_pluginDirPath;

        /// <summary>
        /// PVD解析パーサー
        /// </summary>
        private PVDParserWrapper m_Pvdparser;

        /// <summary>
        /// PVDAccessorクラス（AccesorのPublic関数を再定義しているクラス）
        /// </summary>
        private PVDAccessor m_pvdAccessor;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PVDManager()
        {
            m_pluginDirPath = null;
            m_Pvdparser = null;
            m_pvdAccessor = null;

            // The bool result of Initialize is not checked here; later calls go on with whatever
            // parser and directory path it left.
            Initialize();
        }

        /// <summary>
        /// PVDDATAを取得する
        /// </summary>
        /// <param name="unittypecode">ユニットタイプ</param>
        /// <param name="pvdData">PVDDATA</param>
        /// <returns>エラーコード ０:成功</returns>
        public int GetPvdPluginData(uint unittypecode, PvdDataGroup pvdData)
        {
            int flag = 0;

            // A null group is not treated as an error: nothing is fetched and 0 is returned.
            if (null != pvdData)
            {
                // 全プラグインのデータを取得
                flag = GetAllPluginData(unittypecode, pvdData);
            }

            return flag;
        }

        /// <summary>
        /// 入力支援で利用するパーサーの初期化処理
        /// </summary>
        /// <returns>成功→true 失敗→false</returns>
        protected bool Initialize()
        {
            bool ret = true;

            try
            {
                // プラグインディレクトリ作成
                string basePath = RegistryAccessor.GetGXW3Path();
                string plg = "WorkWindowPlugin";

                // The plugin directory is the WorkWindowPlugin folder under the path read through
                // RegistryAccessor; an exception from that lookup leaves m_pluginDirPath null and
                // makes this method return false.
                m_pluginDirPath = Path.Combine(basePath, plg);

                // パーサーが未作成の場合のみ作成する
                if (null == m_Pvdparser)
                {
                    // The parser is created once per PVDManager, and every accessor made later
                    // shares it.
                    m_Pvdparser = new PVDParserWrapper();
                }

                Result ret2 = m_Pvdparser.Initialize();

                // Any nonzero Result from the parser's own Initialize makes this method return
                // false.
                if (ret2 != 0)
                {
                    ret = false;
				}
                
            }
            catch(Exception)
            {
                // 例外ケースは致命的なエラーであるとみなす。
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// プラグインデータ取得処理
        /// </summary>
        /// <param name="unittypecode">ユニット形名コード</param>
        /// <param name="dataGroup">プラグインデータグループ</param>
        /// <returns></returns>
        protected int GetAllPluginData(uint unittypecode, PvdDataGroup dataGroup)
        {
            // returnパラメータリザルト
            int rslt = 0;

            // 全プラグイン格納
            string[] plugin;

            // These five unit type codes select the PluginName_MXR list; any other code uses
            // PluginName.
            if (unittypecode == 7690 || unittypecode == 7691 || unittypecode == 7692 ||
                unittypecode == 7695 || unittypecode == 7696)
            {
                plugin = InputAssistEnums.PluginName_MXR;
            }
            else
            {
                plugin = InputAssistEnums.PluginName;
            }

            foreach (string pluginName in plugin)
            {
                PvdData pluginData = new PvdData();
                pluginData.Name = pluginName;

                // 各プラグインデータを取得する
                rslt = GetPluginData(unittypecode, pluginName, pluginData);

                // The loop stops at the first plugin whose fetch fails; that plugin is not added,
                // the ones before it stay in the group, and the failing code is returned. With
                // three plugins where the second fails, the group keeps only the first.
                if (rslt != 0)
                {
                    break;
                }

                // プラグインリストに格納
                dataGroup.PluginList.Add(pluginName, pluginData);
            }

            return rslt;
        }

        /// <summary>
        /// PVDAccessorクラス（AccesorのPublic関数を再定義しているクラス）を作成する
        /// </summary>
        /// <remarks>
        /// 既にPVDAccessorを作成している場合は、終了処理を行ってから再初期化する。
        /// </remarks>
        /// <param name="plugin">プラグイン名</param>
        /// <param name="windowType">ツリーウィンドウ、グリッドウィンドウのどちらかを指定する</param>
        /// <param name="unittypecode">ユニット形名コード</param>
        /// <returns></returns>
        private Result CreateAccessor(string plugin, Window_Type windowType, uint unittypecode)
        {
            // PVD解析用のアクセサを生成する
            if (null == m_pvdAccessor)
            {
                // 新しく作成する
                m_pvdAccessor = new PVDAccessor(m_Pvdparser);
            }
            else
            {
                // One accessor is reused for every plugin: its previous analyzer is terminated,
                // with the result ignored, before a new analyzer is created for the next plugin.
                m_pvdAccessor.Terminate();
            }

            // The stored plugin directory and the requested window type go to the new analyzer;
            // GetPluginData always asks for Window_Type_Property.
            return m_pvdAccessor.Initialize(plugin, m_pluginDirPath, unittypecode, windowType);
        }

        /// <summary>
        /// プラグインデータを取得する処理
        /// </summary>
        /// <param name="unittypecode">ユニットタイプコード</param>
        /// <param name="plugin">プラグイン名</param>
        /// <param name="pluginData">プラグインデータ</param>
        /// <returns>エラーコード ０:成功</returns>
        private int GetPluginData(uint unittypecode, string plugin, PvdData pluginData)
        {
            // ret carries each step's Result as an int, and every later step runs only while it is
            // still 0, so the first failure skips the remaining steps and becomes the return
            // value.
            int ret = 0;

            // 現在ロケールを取得
            string currentLocale = Thread.CurrentThread.CurrentUICulture.ToString();

            // PVDアクセサクラスを作成する
            ret = (int)CreateAccessor(plugin, Window_Type.Window_Type_Property, unittypecode);

            if (ret == 0)
            {
                bool updateParser = false;

                // アドオン機能の解析を行う
                ret = (int)m_pvdAccessor.ActivateAddons(out updateParser);

                if (ret == 0)
                {
                    ret = (int)m_pvdAccessor.LoadPlugin();
                }

                // The parser is switched to the UI culture name of the calling thread, for example
                // "ja-JP", read before the accessor was created.
                if (ret == 0)
                {
                    // ロケールを切り替える
                    ret = (int)m_pvdAccessor.SetLocale(currentLocale);
                }

                // desclist is filled only by GetRootDeclNameList, and the loop that reads it is
                // reached only when that call and the following analysis steps all returned 0.
                List<DECL_NAME_INFO> desclist = null;

                if (ret == 0)
                {
                    // ルートオブジェクト毎のデータ解析でトップデータ（変数名）を作成する
                    ret = (int)m_pvdAccessor.GetRootDeclNameList(true, out desclist);
                }

                if (ret == 0)
                {
                    // 解析明細を作成
                    ret = (int)m_pvdAccessor.AnalyzeEvent();
                }

                if (ret == 0)
                {
                    // 解析明細で取得した情報から、トップオブジェクト（ROOT）の解析を行う
                    ret = (int)m_pvdAccessor.AnalyzeRoot();
                }

                // Root declarations are read before AnalyzeEvent and AnalyzeRoot, but are used
                // only after both of those succeed.
                if (ret == 0)
                {
                    // トップオブジェクト毎に、トップオブジェクトから、下位のプロパティ情報を取得する
                    foreach (DECL_NAME_INFO declInfo in desclist)
                    {
                        PvdAxisType axis = new PvdAxisType();

                        InputAssistEnums.LabelAxisTypeID answer = 0;

                        // A nonzero type id from the converter is used for both AxisTypeID and Id.
                        // A zero id is mapped only for the "AxisParameter" and
                        // "AxisGroupParameter" plugins, to the custom axis and custom axis group
                        // types with literal Ids 65 and 66, and any other declaration is skipped.
                        answer = ConverterLabelKind.Obtain_OutputData(declInfo.szDecalName);

                        if (answer != 0)
                        {
                            axis.AxisTypeID = answer;
                            axis.Id = (uint)answer;
                        }
                        else if (plugin.Equals("AxisParameter"))
                        {
                            axis.AxisTypeID = InputAssistEnums.LabelAxisTypeID.CustomAxis;
                            axis.Id = (uint)65;
                        }
                        else if (plugin.Equals("AxisGroupParameter"))
                        {
                            axis.AxisTypeID = InputAssistEnums.LabelAxisTypeID.CustomAxisGroup;
                            axis.Id = (uint)66;
                        }
                        else
                        {
                            continue;
                        }
                        // 軸タイプ名に、ＮＡＭＥ属性にて定義された項目名を格納
                        axis.Name = declInfo.szTitle;
                        // The declaration name becomes the axis Path, which LabelManager later
                        // uses as its lookup key.
                        axis.Path = declInfo.szDecalName;
                        ret = GetTree(declInfo.szDecalName, axis.StructList);
                        // A tree failure stops the loop and the axis being built is not added;
                        // axes added earlier stay in pluginData, but GetAllPluginData then leaves
                        // the whole plugin out of the group.
                        if (ret != 0)
                        {
                            break;
                        }

                        pluginData.AxisTypeList.Add(axis);
                    }
                }
            }

            // With no declarations, or with every declaration skipped, 0 is returned and the
            // plugin's axis type list is empty.
            return ret;
        }

        /// <summary>
        /// ツリー解析を行い、項目リストを取得するメソッド
        /// </summary>
        /// <param name="declname">ルートオブジェクトのデクラレーション名</param>
        /// <param name="pvdStructList">宣言名のメンバ変数リスト</param>
        /// <returns></returns>
        private int GetTree(string declname, List<PvdStruct> pvdStructList)
        {
            int ret = 0;

            // 項目の格納先
            PvdStruct conditions = null;
            // Md変数の格納先
            PvdStruct tMd = new PvdStruct();
            // Both structures are added to the caller's list before the tree is analyzed, so even
            // a failed analysis leaves the axis with one empty Md entry and one empty Cd entry.
            tMd.Initialize_Md();
            // Cd変数の格納先
            PvdStruct tCd = new PvdStruct();
            tCd.Initialize_Cd();

            pvdStructList.Add(tMd);
            pvdStructList.Add(tCd);

            // プラグイン解析用ＰＶＤパーサを用いて解析を行う
            ret = (int)m_pvdAccessor.AnalyzeTree(declname);

            if (ret == 0)
            {
                // ネスト位置 ↔ 親項目名
                Dictionary<uint, string> dicNest = new Dictionary<uint, string>();
                dicNest.Clear();

                List<ITEM_INFO> list2 = new List<ITEM_INFO>();

                // ツリー形式で取得する
                bool treemode = true;

                // 解析条件
                string option = "m2";

                // プラグイン解析ＰＶＤパーサーから、項目一覧を取得する
                ret = (int)m_pvdAccessor.GetItemList(option, treemode, out list2);
                if (ret == 0)
                {
                    // データ解析の一覧項目を作成する
                    foreach (ITEM_INFO info in list2)
                    {
                        // 無効項目、隠し項目を除く
                        if ((false == info.bIsInvalid) && (false == info.bIsHidden))
                        {
                            // Invalid and hidden items are dropped first. A path containing ".Md."
                            // goes to the Md structure and one containing ".Cd." goes to the Cd
                            // structure; Md is tested first, so a path with both lands in Md, and
                            // items with neither, parents included, are skipped.
                            if (info.szItemPath.Contains(".Md."))
                            {
                                // Md変数はMdへ、Cd変数はCdへ格納する（その他は対象外）
                                conditions = tMd;
                            }
                            else if (info.szItemPath.Contains(".Cd."))
                            {
                                conditions = tCd;
                            }
                            else
                            {
                                continue;
                            }

                            // Parent items are not stored: each only records its name for its nest
                            // level, replacing any name already held for that level, to prefix the
                            // full names of later leaf items.
                            if (true == info.bIsParent)
                            {
                                // 親項目の場合は、ネスト位置の項目名を登録または更新する
                                if (!dicNest.ContainsKey(info.dwNest))
                                {
                                    dicNest.Add(info.dwNest, info.szItemName);
                                }
                                else
                                {
                                    dicNest[info.dwNest] = info.szItemName;
                                }
                            }
                            else
                            {
                                // データ解析一覧項目の下位の項目リストデータを作成する
                                InputAssistEnums.DataType type = InputAssistEnums.DataType.None;

                                // Word、Bit、Double word
                                switch (info.ucDataType)
                                {
                                    // Only these eight parser types are kept, with ENUM stored as
                                    // Int; any other type leaves None, and the item is then
                                    // skipped without changing the nest names.
                                    case Data_Type.Data_Type_BOOL:
                                        type = InputAssistEnums.DataType.Bit;
                                        break;
                                    case Data_Type.Data_Type_WORD:
                                        type = InputAssistEnums.DataType.Word;
                                        break;
                                    case Data_Type.Data_Type_DWORD:
                                        type = InputAssistEnums.DataType.DWord;
                                        break;
                                    case Data_Type.Data_Type_INT:
                                        type = InputAssistEnums.DataType.Int;
                                        break;
                                    case Data_Type.Data_Type_DINT:
                                        type = InputAssistEnums.DataType.DInt;
                                        break;
                                    case Data_Type.Data_Type_REAL:
                                        type = InputAssistEnums.DataType.Real;
                                        break;
                                    case Data_Type.Data_Type_LREAL:
                                        type = InputAssistEnums.DataType.DReal;
                                        break;
                                    case Data_Type.Data_Type_ENUM:
                                        type = InputAssistEnums.DataType.Int; // 列挙型
                                        break;
                                }

                                string motionUnit = string.Empty;
                                string unit = string.Empty;

                                if (type != InputAssistEnums.DataType.None)
                                {
                                    // モーション単位情報の取得
                                    if (InputAssistEnums.DataType.Bit != type)
                                    {
                                        Dictionary<string, string> map = null;
                                        // Bit items skip this lookup. Other items read their
                                        // attribute map, and the LOGGING_MOTIONUNIT value,
                                        // upper-cased, is kept only if it is one of the five
                                        // listed units: "Velocity" becomes "VELOCITY", while an
                                        // unlisted value or a failed lookup leaves the unit empty.
                                        int dataRet = (int)m_pvdAccessor.GetData(info.dwPathId, info.dwDataId, string.Empty, out map);

                                        if (dataRet == 0 && null != map && 0 < map.Count)
                                        {
                                            // モーション単位の属性を調査
                                            foreach (string key in map.Keys)
                                            {
                                                if (key.Equals("LOGGING_MOTIONUNIT"))
                                                {
                                                    string tmpValue = map[key].ToUpper();
                                                    if (tmpValue == "POSITION" ||
                                                        tmpValue == "VELOCITY" ||
                                                        tmpValue == "ACCELERATION" ||
                                                        tmpValue == "JERK" ||
                                                        tmpValue == "TORQUE")
                                                    {
                                                        motionUnit = tmpValue;
                                                    }
                                                    else
                                                    {
                                                        motionUnit = string.Empty;
                                                    }
                                                    break;
                                                }
                                            }
                                        }

                                        // トルクの場合は単位の必要性あり
                                        if (motionUnit.Equals("TORQUE"))
                                        {
                                            // 単位情報取得
                                            int unitRet = (int)m_pvdAccessor.GetUnitString(info.dwPathId, info.dwDataId, out unit);
                                            // Only TORQUE items fetch a unit string, and a failed
                                            // fetch is stored as an empty string rather than
                                            // whatever the parser returned.
                                            if (unitRet != 0)
                                            {
                                                unit = string.Empty;
                                            }
                                        }
                                    }

                                    // 現在のネスト位置以降の親項目名を削除
                                    foreach (uint i in new List<uint>(dicNest.Keys))
                                    {
                                        // Names held for this item's nest level and deeper are
                                        // removed first, so a leaf takes only the names of parents
                                        // above it.
                                        if (i >= info.dwNest)
                                        {
                                            dicNest.Remove(i);
                                        }
                                    }

                                    // フルネームの作成
                                    string fullname = string.Empty;
                                    if (0 < dicNest.Count)
                                    {
                                        // Parents "A" at nest 1 and "B" at nest 2 followed by a
                                        // leaf "X" at nest 3 give "A.B.X"; a later leaf "Y" at
                                        // nest 2 first removes level 2 and gets "A.Y". Levels
                                        // missing from the dictionary add neither a name nor a
                                        // dot.
                                        for (uint index = 1; index <= info.dwNest; index++)
                                        {
                                            if (dicNest.ContainsKey(index))
                                            {
                                                fullname += dicNest[index] + ".";
                                            }
                                        }
                                    }
                                    fullname += info.szItemName;

                                    // リストに格納する
                                    PvdItem item = new PvdItem();
                                    // The item keeps the parser's item id and raw path next to the
                                    // dotted display name, the mapped data type and the unit
                                    // strings, which are empty when none was found.
                                    item.Id = info.GetItemID();
                                    item.Name = fullname;
                                    item.Path = info.szItemPath;
                                    item.DataType = type;
                                    item.MotionUnit = motionUnit;
                                    item.Unit = unit;

                                    conditions.ItemList.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            // ret is a failure from AnalyzeTree or GetItemList, or 0 once the items have been
            // read, because failures from GetData and GetUnitString do not change it.
            return ret;
        }
    }
}
