/*
 * Translates between the LabelAxisTypeID enumeration and the fixed type-name strings in
 * LabelAxisTypeName, in both directions. Obtain_Struct maps an enum value to its string, and
 * Obtain_OutputData maps a string back to its enum value. The nine pairs handled in both methods
 * round-trip. AXES_GROUP_ROBOT has no pair in either method. None maps to an empty string in the
 * first direction and is the fallback in the second.
 */
using System;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    public static class ConverterLabelKind
    {
        /// <summary>
        /// 構造体指定をPVDファイルのフォーマット形式に変換
        /// </summary>
        /// <param name="value">構造体指定</param>
        /// <returns>PVDファイル記載の構造体指定</returns>
        public static string Obtain_Struct(InputAssistEnums.LabelAxisTypeID value)
        {
            // Starts empty, so None or any value without a case below returns an empty string,
            // never null. Callers can test the result with string.IsNullOrEmpty.
            string enumValue = "";

            switch (value)
            {
                case InputAssistEnums.LabelAxisTypeID.System:
                    enumValue = LabelAxisTypeName.SYSTEM;
                    break;

                case InputAssistEnums.LabelAxisTypeID.AxReal:
                    enumValue = LabelAxisTypeName.AXIS_REAL;
                    break;

                case InputAssistEnums.LabelAxisTypeID.AxENC:
                    enumValue = LabelAxisTypeName.AXIS_ENCODER;
                    break;

                case InputAssistEnums.LabelAxisTypeID.AxVirtual:
                    enumValue = LabelAxisTypeName.AXIS_VIRTUAL;
                    break;

                case InputAssistEnums.LabelAxisTypeID.AxVirtualENC:
                    enumValue = LabelAxisTypeName.AXIS_VIRTUAL_ENCODER;
                    break;

                case InputAssistEnums.LabelAxisTypeID.AxVirtualLink:
                    enumValue = LabelAxisTypeName.AXIS_VIRTUAL_LINK;
                    break;

                case InputAssistEnums.LabelAxisTypeID.AxGroup:
                    enumValue = LabelAxisTypeName.AXES_GROUP;
                    break;

                case InputAssistEnums.LabelAxisTypeID.AdvInput:
                    enumValue = LabelAxisTypeName.ADV_INPUT;
                    break;

                case InputAssistEnums.LabelAxisTypeID.AdvOutput:
                    enumValue = LabelAxisTypeName.ADV_OUTPUT;
                    break;
                    
                // Unmatched values leave the empty string in place; for example,
                // LabelAxisTypeID.None returns "".
                default:
                    break;
            }

            return enumValue;
        }

        /// <summary>
        /// 構造体指定をPVDファイルから指定を取得
        /// </summary>
        /// <param name="value">構造体指定（入力値）</param>
        /// <returns>構造体指定（出力分）</returns>
        public static InputAssistEnums.LabelAxisTypeID Obtain_OutputData(string value)
        {
            // This is the result when the text matches none of the names below. For example,
            // "AXES_GROUP_ROBOT", or a name that differs only in letter case, returns None.
            InputAssistEnums.LabelAxisTypeID enumValue = InputAssistEnums.LabelAxisTypeID.None;

            // string.Equals compares ordinally and is case-sensitive, so "axis_real" does not
            // match AXIS_REAL. Because Equals is called on value itself, value must not be null.
            if (value.Equals(LabelAxisTypeName.SYSTEM))
            {
                enumValue = InputAssistEnums.LabelAxisTypeID.System;
            }
            else if (value.Equals(LabelAxisTypeName.AXIS_REAL))
            {
                enumValue = InputAssistEnums.LabelAxisTypeID.AxReal;
            }
            else if (value.Equals(LabelAxisTypeName.AXIS_ENCODER))
            {
                enumValue = InputAssistEnums.LabelAxisTypeID.AxENC;
            }
            else if (value.Equals(LabelAxisTypeName.AXIS_VIRTUAL))
            {
                enumValue = InputAssistEnums.LabelAxisTypeID.AxVirtual;
            }
            else if (value.Equals(LabelAxisTypeName.AXIS_VIRTUAL_ENCODER))
            {
                enumValue = InputAssistEnums.LabelAxisTypeID.AxVirtualENC;
            }
            else if (value.Equals(LabelAxisTypeName.AXIS_VIRTUAL_LINK))
            {
                enumValue = InputAssistEnums.LabelAxisTypeID.AxVirtualLink;
            }
            else if (value.Equals(LabelAxisTypeName.AXES_GROUP))
            {
                enumValue = InputAssistEnums.LabelAxisTypeID.AxGroup;
            }
            else if (value.Equals(LabelAxisTypeName.ADV_INPUT))
            {
                enumValue = InputAssistEnums.LabelAxisTypeID.AdvInput;
            }
            else if (value.Equals(LabelAxisTypeName.ADV_OUTPUT))
            {
                enumValue = InputAssistEnums.LabelAxisTypeID.AdvOutput;
            }

            return enumValue;
        }
    }
}
