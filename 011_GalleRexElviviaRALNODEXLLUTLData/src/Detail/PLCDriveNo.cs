using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>プログラムメモリ：ドライブ情報値定義</summary>
    public enum PLCDriveNo : ushort
    {
        /// <summary>プログラムドライブ</summary>
        ePROGRAMMEMORY          = 0x00, // プログラムメモリ
        /// <summary>メモリカード(RAM,SRAM)ドライブ</summary>
        eCARD_RAM_SRAM          = 0x01, // メモリカード(RAM,SRAM)
        /// <summary>メモリカード(ROM,FLASH)ドライブ</summary>
        eCARD_ROM_FLASH         = 0x02, // メモリカード(ROM,FLASH)   eCARD_FLASH_TYPE_A_SD_ROM || eCARD_FLASH_TYPE_F_SD_ROM
        /// <summary>メモリカード(ROM,ATA)ドライブ</summary>
        eCARD_ROM_ATA           = 0x02, // メモリカード(ROM,ATA)     eCARD_FLASH_TYPE_F_FLASH
        /// <summary>メモリカード(ROM,CF)ドライブ</summary>
        eCARD_ROM_SD            = 0x02, // メモリカード(ROM,SD)      eCARD_FLASH_TYPE_A_FLASH
        /// <summary>標準RAMドライブ</summary>
        eSTANDARD_RAM           = 0x03, // 標準RAM
        /// <summary>標準ROMドライブ</summary>
        eSTANDARD_ROM           = 0x04, // 標準ROM
        /// <summary>ファンクションメモリドライブ</summary>
        eFUNCTION_MEMORY        = 0x05, // ファンクションメモリ      eFUNCTION_MEMORY_ID
        /// <summary>ネットワークドライブ</summary>
        eNETWORK_DRIVE          = 0x07, // ネットワークドライブ      eNETWORK_DRIVE_ID
        /// <summary>ドライブ不明</summary>
        eUNKNOWN                = 0xFFFF, // 不明
    }   // PLCDriveNo
}
