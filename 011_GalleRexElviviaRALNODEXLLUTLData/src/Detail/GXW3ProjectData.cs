/*
 * Holds project data under the GXW3 name: a 32-byte call ID, a list and a dictionary of program
 * file entries that pair a name with a CRC, a map from program name to number, a GVL CRC, a CPU
 * parameter CRC, a project path and an SF CPU flag. GetProgramFileCRC and ContainsProgramFileName
 * search the program file list by name. Initialize empties the instance for reuse, and Clone
 * produces a copy whose array and collections are new objects.
 */
using System.Collections.Generic;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    public class GXW3ProjectData : System.ICloneable
    {
        /// <summary>
        /// CALLID
        /// </summary>
        private byte[] _callID;

        /// <summary>
        /// プログラムファイルリスト.
        /// </summary>
        private List<STGXW3PROGRAMFILEINFO> _programFileInfoList = new List<STGXW3PROGRAMFILEINFO>();

        /// <summary>
        /// GVLのCRC値
        /// </summary>
        private ulong _gvlCRC;

        /// <summary>
        /// Program nos(Program name, program No).
        /// </summary>
        private Dictionary<string, ushort> _programNos = new Dictionary<string, ushort>();

        /// <summary>
        /// CPU Parameters CRC
        /// </summary>
        private int _cpuParamCRC;

        /// <summary>
        /// GXW3 Program Block List
        /// </summary>
        private Dictionary<string, STGXW3PROGRAMFILEINFO> _programBlockDic;

        /// <summary>
        /// GXW3 Project Path
        /// </summary>
        private string _gxw3ProjectPath;

        /// <summary>
        /// Is SF CPU
        /// </summary>
        private bool _isSFCPU;

        public GXW3ProjectData()
        {
            // The call ID starts as a zeroed 32-byte array, the CRCs as zero and every collection
            // empty, which is the same state Initialize later restores.
            _callID = new byte[32];
            _programFileInfoList = new List<STGXW3PROGRAMFILEINFO>();
            _gvlCRC = 0x00;
            _cpuParamCRC = 0x00;
            _programBlockDic = new Dictionary<string, STGXW3PROGRAMFILEINFO>();
            _programNos = new Dictionary<string, ushort>();
            _gxw3ProjectPath = string.Empty;
            _isSFCPU = false;
        }

        /// <summary>
        /// CALLID
        /// </summary>
        public byte[] CallID
        {
            get { return _callID; }
            set { _callID = value; }
        }

        /// <summary>
        /// プログラムファイルリスト.
        /// </summary>
        public List<STGXW3PROGRAMFILEINFO> ProgramFileInfoList
        {
            get { return _programFileInfoList; }
            set { _programFileInfoList = value; }
        }

        /// <summary>
        /// GVLのCRC値
        /// </summary>
        public ulong GvlCRC
        {
            get { return _gvlCRC; }
            set { _gvlCRC = value; }
        }

        public int CpuParamCRC
        {
            get { return (_cpuParamCRC); }
            set { _cpuParamCRC = value; }
        }
        /// <summary>
        /// GXW3 Program Block List
        /// </summary>
        public Dictionary<string, STGXW3PROGRAMFILEINFO> ProgramBlockDic
        {
            get { return _programBlockDic; }
            set { _programBlockDic = value; }
        }
        /// <summary>
        /// Program nos(Program name, program No)
        /// </summary>
        public Dictionary<string, ushort> ProgramNos
        {
            get { return _programNos; }
            set
            {
                _programNos = value;
            }
        }

        /// <summary>
        /// GXW3 Project path
        /// </summary>
        public string GXW3ProjectPath
        {
            get { return _gxw3ProjectPath; }
            set { _gxw3ProjectPath = value; }
        }

        /// <summary>
        /// Is SF CPU
        /// </summary>
        public bool IsSFCPU
        {
            get { return _isSFCPU; }
            set { _isSFCPU = value; }
        }

        /// <summary>
        /// インスタンスを初期状態に戻す
        /// </summary>
        public void Initialize()
        {
            // The call ID array is replaced rather than zeroed, so an array obtained earlier from
            // CallID keeps its bytes. The three collections are cleared in place, so lists or
            // dictionaries obtained earlier through the properties become empty as well.
            _callID = new byte[32];
            _gvlCRC = 0x00;
            _cpuParamCRC = 0x00;
            _programFileInfoList.Clear();
            _programBlockDic.Clear();
            _programNos.Clear();
            _gxw3ProjectPath = string.Empty;
            _isSFCPU = false;
        }

        /// <summary>
        /// プログラムファイル名からCRC値を取得する
        /// </summary>
        /// <param name="programFileName">プログラムファイル名</param>
        /// <param name="crcValue">CRC</param>
        /// <returns>[true]：対象プログラムファイル名あり</returns>
        public bool GetProgramFileCRC(string programFileName, ref ulong crcValue)
        {
            // Both the stored name and the requested name pass through
            // DataManager.ToUpperHalfWidthOnly before Equals, so the match follows that
            // normalization rather than the exact text. FindIndex returns the first match, so when
            // names are duplicated the earliest entry's CRC wins.
            int index = this.ProgramFileInfoList.FindIndex(
                delegate(STGXW3PROGRAMFILEINFO item)
                {
                    return DataManager.ToUpperHalfWidthOnly(item.Name).Equals(DataManager.ToUpperHalfWidthOnly(programFileName));
                }
            );

            // When no entry matches, crcValue is left as the caller passed it.
            if (0 > index)
            {
                return false;
            }
            crcValue = this.ProgramFileInfoList[index].CRC;
            return true;
        }
        /// <summary>
        /// Uses the same name matching as GetProgramFileCRC but reports only whether a match
        /// exists.
        /// </summary>
        public bool ContainsProgramFileName(string programFileName)
        {
            int index = this.ProgramFileInfoList.FindIndex(
                delegate(STGXW3PROGRAMFILEINFO item)
                {
                    return DataManager.ToUpperHalfWidthOnly(item.Name).Equals(DataManager.ToUpperHalfWidthOnly(programFileName));
                }
            );

            if (0 > index)
            {
                return false;
            }

            return true;
        }

        #region ICloneable メンバ

        public object Clone()
        {
            // The object initializer replaces the constructor's fresh collections. The array is
            // cloned and each collection is copied into a new one. List entries are structs
            // holding a string and a number, so the copy shares nothing mutable with the source.
            // The dictionaries keep the source's comparer, so key lookups behave as they do in the
            // source, and a null field stays null.
            return new GXW3ProjectData()
            {
                _callID = this._callID == null ? null : (byte[])this._callID.Clone(),
                _programFileInfoList = this._programFileInfoList == null ? null : new List<STGXW3PROGRAMFILEINFO>(this._programFileInfoList),
                _gvlCRC = this._gvlCRC,
                _cpuParamCRC = this._cpuParamCRC,
                _programBlockDic = this._programBlockDic == null ? null : new Dictionary<string, STGXW3PROGRAMFILEINFO>(this._programBlockDic, this._programBlockDic.Comparer),
                _programNos = this._programNos == null ? null : new Dictionary<string, ushort>(this._programNos, this._programNos.Comparer),
                _gxw3ProjectPath = this._gxw3ProjectPath,
                _isSFCPU = this._isSFCPU
            };
        }

        #endregion

        /// <summary>
        /// Holds one program file entry, a name and its CRC. Because it is a struct, it is copied
        /// whenever it is read from the list or dictionary, so any edits must be written back by
        /// index or key.
        /// </summary>
        public struct STGXW3PROGRAMFILEINFO
        {
            /// <summary>
            /// Name
            /// </summary>
            public string Name;

            /// <summary>
            /// CRC of the program block
            /// </summary>
            public ulong CRC;
        }
    }
}
