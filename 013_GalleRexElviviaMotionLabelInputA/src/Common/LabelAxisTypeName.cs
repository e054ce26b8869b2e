/*
 * Fixed type-name strings that serve as the text form of axis label types. ConverterLabelKind
 * converts to and from them, and InstanceListFileManager uses them as path keys.
 */
namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// 構造体指定名を保持しているクラス
    /// </summary>
    public static class LabelAxisTypeName
    {
        /// <summary>
        /// Unlike the other constants, this value differs from its constant's name, and matching
        /// elsewhere compares against this exact text.
        /// </summary>
        public const string SYSTEM = "MT_SYSTEM";
        public const string AXIS_REAL = "AXIS_REAL";
        public const string AXIS_ENCODER = "AXIS_ENCODER";
        public const string AXIS_VIRTUAL = "AXIS_VIRTUAL";
        public const string AXIS_VIRTUAL_ENCODER = "AXIS_VIRTUAL_ENCODER";
        public const string AXIS_VIRTUAL_LINK = "AXIS_VIRTUAL_LINK";
        public const string AXES_GROUP = "AXES_GROUP";
        public const string AXES_GROUP_ROBOT = "AXES_GROUP_ROBOT";
        public const string ADV_INPUT = "ADV_INPUT";
        public const string ADV_OUTPUT = "ADV_OUTPUT";    
    }
}
