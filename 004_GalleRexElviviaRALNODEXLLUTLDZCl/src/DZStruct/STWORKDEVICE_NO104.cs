/*
 * Holds eight 16-bit switching states for a connection change. They are paired as
 * direct-connection and cascade-connection values for four kinds: state, error, reference
 * operation and reference unit. Every field starts at zero, both from its initializer and again in
 * the constructor.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STWORKDEVICE_NO104
    {
        // 自接続変更時端末状態切換状態
        // 表監１項目１：自CPU・直結接続PLC形名テーブル（端末）の状態切換状態
        public UInt16 wDirectStateFlg = 0;

        // 表監１項目２：自CPU・カスケード接続PLC形名テーブルの状態切換状態
        public UInt16 wOtherStateFlg = 0;

        // 自接続変更時端末エラー切換状態
        // 表監２項目１：自CPU・直結接続PLC形名テーブル（端末）のエラー切換状態
        public UInt16 wDirectErrFlg = 0;

        // 表監２項目２：自CPU・カスケード接続PLC形名テーブルのエラー切換状態
        public UInt16 wOtherErrFlg = 0;

        // 自接続変更時端末参照動作切換状態
        //表監３項目１：自CPU・直結接続PLC形名テーブル（端末）の参照動作切換状態
        public UInt16 wDirectMoveFlg = 0;

        // 表監３項目２：自CPU・カスケード接続PLC形名テーブルの参照動作切換状態
        public UInt16 wOtherMoveFlg = 0;
 
        //自接続変更時端末参照ユニット切換状態
        //表監４項目１：自CPU・直結接続PLC形名テーブル（端末）の参照ユニット切換状態
        public UInt16 wDirectChangeRefUnitNum = 0;

        // 表監４項目２：自CPU・カスケード接続PLC形名テーブルの参照ユニット切換状態
        public UInt16 wOtherChangeRefUnitNum = 0;

        public STWORKDEVICE_NO104()
        {
            this.wDirectStateFlg = 0;
            this.wOtherStateFlg = 0;
            this.wDirectErrFlg = 0;
            this.wOtherErrFlg = 0;
            this.wDirectMoveFlg = 0;
            this.wOtherMoveFlg = 0;
            this.wDirectChangeRefUnitNum = 0;
            this.wOtherChangeRefUnitNum = 0;
        }
    };
}
