using System;
using System.Windows.Forms;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>デバイス関連チェック定数定義クラスです。</summary>
    public class DataManagerCheck2Define
    {
        #region 内部デバイスの最大値

        /// <summary>【以外CPU】</summary>
        /// <summary>リンクレジスタL、ファイルレジスタF、ファイルレジスタ(ローカル)V、エッジメモリV（ローカル）の最大値</summary>
        public static readonly UInt32 L_F_V_MAX = 32767;

        /// <summary>タイマタイムアウト状態TS、タイマコイルコイルTC、カウンタ接点CS、カウンタコイルCC、積算タイマ接点STS、積算タイマコイルSTC最大値</summary>
        public static readonly UInt32 TS_TC_CS_CC_STS_STC_MAX = 8993439;
        /// <summary>リンクタイマ接点LTS、リンクタイマコイルLTC、リンクカウンタ接点LCS、リンクカウンタコイルLCC、リンク積算タイマ接点LSTS、リンク積算タイマコイルLSTC最大値</summary>
        public static readonly UInt32 LTS_LTC_LSTS_LSTC_MAX = 2529407;
        /// <summary>リンクカウンタ接点LCS、リンクカウンタコイルLCC最大値</summary>
        public static readonly UInt32 LCS_LCC_MAX = 4761215;
        /// <summary>コントロールリレーSM最大値</summary>
        public static readonly UInt32 SM_MAX = 4095;
        /// <summary>リレーM最大値</summary>
        public static readonly UInt32 M_MAX = 161882111;
        /// <summary>FXCPUを除く PLCに搭載された入力X、出力Y、入力(当該号機からの参照)DX、出力(当該号機からの参照)DY最大値</summary>
        public static readonly UInt32 X_Y_DX_DY_MAX = 12287;
        /// <summary>FXCPUを除く PLCに搭載された入力(当該号機からの参照)DX、出力(当該号機からの参照)DY最大値</summary>
        public static readonly UInt32 DX_DY_MAX = 4095;
        /// <summary>コントロールリレーSB最大値</summary>
        public static readonly UInt32 SB_MAX = 161882111;
        /// <summary>リンクリレーB最大値</summary>
        public static readonly UInt32 B_MAX = 161882111;
        /// <summary>FXCPUのF入力Fx、F出力Fy</summary>
        public static readonly UInt32 FX_FY_MAX = 15;
        /// <summary>FXCPUのブロックローカルデバイス最大値</summary>
        public static readonly UInt32 BLS_MAX = 511;
        /// <summary>FXCPU以外のブロックローカルデバイスインデックス(i)最小値</summary>
        public static readonly UInt32 BLS_INDEX_MIN = 0;
        /// <summary>FXCPU以外のブロックローカルデバイスインデックス(i)最大値</summary>
        public static readonly UInt32 BLS_INDEX_MAX = 319;
        /// <summary>FXCPUのブロックローカルデバイスインデックス(i)最大値VB0, VD0, VDF, VR0, VRF, VW0, VWF</summary>
        public static readonly UInt32 BLS_INDEX_MAX_FX5CPU = 31;
        /// <summary>特殊ユニット (FXCPUを除く) のバッファメモリJ、JX、JY 最大値</summary>
        public static readonly UInt32 JX_JY_MAX = 163839;
        /// <summary>特殊ユニット (FXCPUを除く) のバッファメモリJ、JX、JY 最小値</summary>
        public static readonly UInt32 JX_JY_INDEX_MIN = 1;
        /// <summary>特殊ユニット (FXCPUを除く) のバッファメモリJ、JX、JY 最大値</summary>
        public static readonly UInt32 JX_JY_INDEX_MAX = 239;
        /// <summary>ユニットリレーJSB 最大値</summary>
        public static readonly UInt32 JSB_MAX = 5119;
        /// <summary>ユニットリレーJSB 最小値</summary>
        public static readonly UInt32 JSB_INDEX_MIN = 1;
        /// <summary>ユニットリレーJSB 最大値</summary>
        public static readonly UInt32 JSB_INDEX_MAX = 239;
        /// <summary>特殊ユニット (FXCPUを除く) のバッファメモリJ、JB、JSB 最大値</summary>
        public static readonly UInt32 JB_MAX = 655359;
        /// <summary>特殊ユニット (FXCPUを除く) のバッファメモリJ、JB、JSB 最小値</summary>
        public static readonly UInt32 JB_INDEX_MIN = 1;
        /// <summary>特殊ユニット (FXCPUを除く) のバッファメモリJ、JB、JSB 最大値</summary>
        public static readonly UInt32 JB_INDEX_MAX = 239;
        /// <summary>特殊ユニット (FXCPUを除く) のバッファメモリ JW 最大値</summary>
        public static readonly UInt32 JW_MAX = 2621439;
        /// <summary>特殊ユニット (FXCPUを除く) のバッファメモリJW 最小値</summary>
        public static readonly UInt32 JW_INDEX_MIN = 1;
        /// <summary>特殊ユニット (FXCPUを除く) のバッファメモリJW 最大値</summary>
        public static readonly UInt32 JW_INDEX_MAX = 239;
        /// <summary>特殊ユニット (FXCPUのみ) のバッファメモリJSW 最大値</summary>
        public static readonly UInt32 JSW_MAX = 5119;
        /// <summary>特殊ユニット (FXCPUのみ) のバッファメモリJSW 最小値</summary>
        public static readonly UInt32 JSW_INDEX_MIN = 1;
        /// <summary>特殊ユニット (FXCPUのみ) のバッファメモリJSW 最大値</summary>
        public static readonly UInt32 JSW_INDEX_MAX = 239;
        /// <summary>データレジスタD最大値</summary>
        public static readonly UInt32 D_MAX = 10117631;
        /// <summary>ファイルレジスタ(ブロック切換え)R最大値</summary>
        public static readonly UInt32 R_MAX = 32767;
        /// <summary>ノーマルタイマタイムアウト状態TN、ノーマルタイマコイルTC、積算タイマ現在値STN最大値</summary>
        public static readonly UInt32 TN_CN_STN_MAX = 8993439;
        /// <summary>タイマ接点T、タイマコイルC、積算タイマ接点ST 最大値</summary>
        public static readonly UInt32 T_C_ST_MAX = 8993439;
        /// <summary>リンクノーマルタイマ現在値LTN、リンク積算タイマ現在値LSTN最大値</summary>
        public static readonly UInt32 LTN_LSTN_MAX = 2529407;
        /// <summary>リンクカウンタ現在値LCN最大値</summary>
        public static readonly UInt32 LCN_MAX = 4761215;
        /// <summary>リンクタイマ接点LT、リンクタイマコイルLC、リンク積算タイマ接点LST、リンク積算タイマコイルLSC 最大値</summary>
        public static readonly UInt32 LT_LST_MAX = 2529407;
        /// <summary>リンクタイマ接点LT、リンクタイマコイルLC、リンク積算タイマ接点LST、リンク積算タイマコイルLSC 最大値</summary>
        public static readonly UInt32 LC_MAX = 4761215;
        /// <summary>コントロールレジスタSD最大値</summary>
        public static readonly UInt32 SD_MAX = 4095;
        /// <summary>リンクレジスタW最大値</summary>
        public static readonly UInt32 W_MAX = 10117631;
        /// <summary>コントロールレジスタSW最大値</summary>
        public static readonly UInt32 SW_MAX = 10117631;
        /// <summary>インデックスレジスタZ最大値</summary>
        public static readonly UInt32 Z_MAX = 23;
        /// <summary>インデックスレジスタZ最大値</summary>
        public static readonly UInt32 LZ_MAX = 11;
        /// <summary>リンク特殊レジスタ除くCPUの拡張データレジスタFD最大値</summary>
        public static readonly UInt32 FD_MAX = 4;
        /// <summary>拡張ファイルレジスタZR最大値</summary>
        public static readonly UInt32 ZR_MAX = 10027007;

        /// <summary>通常のデバイスでデータが格納されているバッファメモリU、UG 最大値</summary>
        public static readonly UInt32 UG_MAX = 268435455;
        /// <summary>通常のデバイスでデータが格納されているインテリジェント機能ユニット指定番号のUG 最小値</summary>
        public static readonly UInt32 UG_INDEX_MIN = 0;
        /// <summary>通常のデバイスでデータが格納されているインテリジェント機能ユニット指定番号のUG 最大値</summary>
        public static readonly UInt32 UG_INDEX_MAX = 255;
        /// <summary>専用命令で使用するデバイスでデータが格納されているバッファメモリU3E、U3EG 最大値</summary>
        public static readonly UInt32 U3EG_MAX = 268435455;
        /// <summary>専用命令で使用するデバイスでデータが格納されているシーケンサー入出力番号の U3EG 最小値</summary>
        public static readonly UInt32 U3EG_INDEX_MIN = 992;
        /// <summary>専用命令で使用するデバイスでデータが格納されているシーケンサー入出力番号の U3EG 最大値</summary>
        public static readonly UInt32 U3EG_INDEX_MAX = 995;
        /// <summary>extendのscope外専用命令で使用するデバイスでデータが格納されているバッファメモリU3EH、U3EHG 最大値</summary>
        public static readonly UInt32 U3EHG_MAX = 12287;
        /// <summary>extendのscope外専用命令で使用するデバイスでデータが格納されているシーケンサー入出力番号の U3EHG 最小値</summary>
        public static readonly UInt32 U3EHG_INDEX_MIN = 992;
        /// <summary>extendのscope外専用命令で使用するデバイスでデータが格納されているシーケンサー入出力番号の U3EHG 最大値</summary>
        public static readonly UInt32 U3EHG_INDEX_MAX = 995;

        /// <summary>直接指定分周器RD 最大値</summary>
        public static readonly UInt32 RD_MAX = 1048575;

        #endregion

        #region 内部デバイスの最大値　FX5CPU関連

        /// <summary>FX5CPU関連の入力X、出力Y 最大値</summary>
        public static readonly UInt32 X_Y_DX_DY_MAX_FX5CPU = 1023;

        /// <summary>FX5CPU関連のリンクカウンタ接点LCS、リンクカウンタコイルLCC、最大値</summary>
        public static readonly UInt32 LC_LCS_LCC_MAX_FX5CPU = 1023;

        /// <summary>FX5CPU関連拡張コントロールレジスタSM 最大値</summary>
        public static readonly UInt32 SM_MAX_FX5CPU = 9999;

        /// <summary>FX5CPU関連の拡張リレーM 最大値</summary>
        public static readonly UInt32 M_MAX_FX5CPU = 32767;

        /// <summary>FX5CPU関連のリンクリレーB 最大値</summary>
        public static readonly UInt32 B_MAX_FX5CPU = 32767;

        /// <summary>FX5CPU関連の拡張リンクリレーSB 最大値</summary>
        public static readonly UInt32 SB_MAX_FX5CPU = 32767;

        /// <summary>FX5CPU関連のタイマタイムアウト状態TS、タイマコイルコイルTC、カウンタ接点CS、カウンタコイルCC、積算タイマ接点STS、積算タイマコイルSTC、最大値</summary>
        public static readonly UInt32 TS_TC_CS_CC_STS_STC_MAX_FX5CPU = 1023;

        /// <summary>FX5CPU関連のタイマ接点T、タイマコイルC、積算タイマ接点ST、積算タイマコイルSC 最大値</summary>
        public static readonly UInt32 T_C_ST_MAX_FX5CPU = 1023;

        /// <summary>FX5CPU関連の拡張データレジスタSD 最大値</summary>
        public static readonly UInt32 D_MAX_FX5CPU = 7999; 

        /// <summary>FX5CPU関連の拡張コントロールレジスタSD 最大値</summary>
        public static readonly UInt32 SD_MAX_FX5CPU = 11999;

        /// <summary>FX5CPU関連のリンクレジスタW 最大値</summary>
        public static readonly UInt32 W_MAX_FX5CPU = 32767;

        /// <summary>FX5CPU関連の拡張リンクレジスタSW 最大値</summary>
        public static readonly UInt32 SW_MAX_FX5CPU = 32767;

        /// <summary>FX5CPU関連の拡張ファイルレジスタR 最大値</summary>
        public static readonly UInt32 R_MAX_FX5CPU = 32767;

        /// <summary>FX5CPU関連の拡張ファイルレジスタの経由のバッファメモリ指定番号U 最大値</summary>
        public static readonly UInt32 UG_MAX_FX5CPU = 0x0003fffe;

        /// <summary>FX5CPU関連の拡張ファイルレジスタのUG での最小値 </summary>
        public static readonly UInt32 UG_INDEX_MIN_FX5CPU = 1;

        /// <summary>FX5CPU関連の拡張ファイルレジスタのUG での最大値 </summary>
        public static readonly UInt32 UG_INDEX_MAX_FX5CPU = 16;

        /// <summary>FX5CPU関連の拡張データレジスタL、拡張ファイルレジスタF、ファイルレジスタ(ローカル)V、エッジメモリV（ローカル）最大値</summary>
        public static readonly UInt32 L_F_V_MAX_FX5CPU = 32767;

        /// <summary>FX5CPU関連のタイマ現在値TN、タイマ現在値CN、積算タイマ現在値STN、 積算タイマ現在値SC 最大値</summary>
        public static readonly UInt32 TN_CN_STN_MAX_FX5CPU = 1023;

        /// <summary>FX5CPU関連のカウンタ現在値LCN 最大値</summary>
        public static readonly UInt32 LCN_MAX_FX5CPU = 1023;
        #endregion


        #region 内部デバイスの最大値　LHCPU関連

        /// <summary>LHCPU関連の通常のデバイスでデータが格納されているバッファメモリU、UG 最大値</summary>
        public static readonly UInt32 UG_MAX_LHCPU = 268435455;

        /// <summary>LHCPU関連の専用命令で使用するデバイスでデータが格納されているバッファメモリU3E、U3EG 最大値</summary>
        public static readonly UInt32 U3EG_MAX_LHCPU = 65535;

        #endregion

        #region 中間コードデバイスコード

        /// <summary>デバイスコードデータを格納している先頭アドレスがINTERMEDIATECODEDEVICE_Xに代入されているデバイスコード。(intermidiate_ope.h L.424 参照)</summary>
        public static readonly UInt32 INTERMEDIATECODEDEVICE_X = 16;
        /// <summary>デバイスコードデータを格納している先頭アドレスがINTERMEDIATECODEDEVICE_Yに代入されているデバイスコード。(intermidiate_ope.h L.426 参照)</summary>
        public static readonly UInt32 INTERMEDIATECODEDEVICE_Y = 17;

        #endregion

        #region 内部デバイスの最大値 M2GCPU関連

        /// <summary>M2GCPU関連の拡張リレーM最大値</summary>
        public static readonly UInt32 M_MAX_M2GCPU = 167747583;
        /// <summary>M2GCPU関連のコントロールレジスタSM 最大値</summary>
        public static readonly UInt32 SM_MAX_M2GCPU = 9999;
        /// <summary>M2GCPU関連のリンクリレーB最大値</summary>
        public static readonly UInt32 B_MAX_M2GCPU = 167747583;
        /// <summary>M2GCPU関連の拡張リンクリレーSB 最大値</summary>
        public static readonly UInt32 SB_MAX_M2GCPU = 167747583;

        /// <summary>M2GCPU関連のタイマタイムアウト状態TS、タイマコイルコイルTC、カウンタ接点CS、カウンタコイルCC、積算タイマ接点STS、積算タイマコイルSTC、最大値</summary>
        public static readonly UInt32 TS_TC_CS_CC_STS_STC_MAX_M2GCPU = 9319295;
        /// <summary>M2GCPU関連リンクタイマ接点LTS、リンクタイマコイルLTC、リンクカウンタ接点LCS、リンクカウンタコイルLCC、リンク積算タイマ接点LSTS、リンク積算タイマコイルLSTC最大値</summary>
        public static readonly UInt32 LTS_LTC_LSTS_LSTC_MAX_M2GCPU = 2621055;
        /// <summary>M2GCPU関連のリンクタイマ接点LT、リンクタイマコイルLC、リンクカウンタ接点LCS、リンクカウンタコイルLCC、リンク積算タイマ接点LST、リンク積算タイマコイルLSC 最大値</summary>
        public static readonly UInt32 LC_LCS_LCC_MAX_M2GCPU = 4933727;
        /// <summary>M2GCPU関連のリンクカウンタ現在値LCN最大値</summary>
        public static readonly UInt32 LCN_MAX_M2GCPU = 4933727;
        /// <summary>M2GCPU関連のタイマ接点T、タイマコイルC、積算タイマ接点ST、積算タイマコイルSC 最大値</summary>
        public static readonly UInt32 T_C_ST_MAX_M2GCPU = 9319295;
        /// <summary>M2GCPU関連のタイマ現在値TN、 カウンタ現在値CN、積算タイマ現在値STN最大値</summary>
        public static readonly UInt32 TN_CN_STN_MAX_M2GCPU = 9319295;
        /// <summary>M2GCPU関連のデータレジスタD最大値</summary>
        public static readonly UInt32 D_MAX_M2GCPU = 10484223;
        /// <summary>M2GCPU関連の拡張データレジスタSD最大値</summary>
        public static readonly UInt32 SD_MAX_M2GCPU = 9999;
        /// <summary>M2GCPU関連のリンクレジスタW最大値</summary>
        public static readonly UInt32 W_MAX_M2GCPU = 10484223;
        /// <summary>M2GCPU関連の拡張リンクレジスタSW最大値</summary>
        public static readonly UInt32 SW_MAX_M2GCPU = 10484223;
        /// <summary>M2GCPU関連のリンク特殊レジスタ除くCPUの拡張データレジスタFD最大値</summary>
        public static readonly UInt32 FD_MAX_M2GCPU = 4;
        /// <summary>M2GCPU関連の直接指定分周器RD 最大値</summary>
        public static readonly UInt32 RD_MAX_M2GCPU = 4194303;
        /// <summary>M2GCPU関連のリンクタイマ接点LT、リンクタイマコイルLC、リンクカウンタ接点LCS、リンクカウンタコイルLCC、リンク積算タイマ接点LST、リンク積算タイマコイルLSC最大値</summary>
        public static readonly UInt32 LT_LST_MAX_M2GCPU = 2621055;

        /// <summary>M2GCPU関連のリンクノーマルタイマ現在値LTN、リンク積算タイマ現在値LSTN、注意リンクカウンタ現在値LCNは既にあるので不要</summary>
        public static readonly UInt32 LTN_LSTN_MAX_M2GCPU = 2621055;

        /// <summary>M2GCPU関連の拡張ファイルレジスタZR最大値</summary>
        public static readonly UInt32 ZR_MAX_M2GCPU = 10452991;

        #endregion
    }
}
