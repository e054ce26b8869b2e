/*
 * Converts the version-7 logging-interval record. Besides the time interval, it holds the
 * end-timing, device and step collection flags, an expression device with data type, size,
 * ConditionalExpression2 and base, a condition value, a program name, a step number and an
 * execution condition. Writing first stores every field from a new LoggingIntervalData and then
 * writes every one of those fields again from the source. Reading builds a new object and reads
 * an unset (0) execution condition as Always.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2;
using StructureDefinVer2;
using StructureDefinVer4;
using StructureDefinVer6;

namespace StructureDefinVer7
{
    /// <summary>
    /// 間隔設定定義ファイルver7用 C#⇔C++ configuration converter class
    /// </summary>
    public unsafe class CConvStructureDefinVer7_SetLoggingInterval
    {
        /// <summary>
        /// Fills the record in place and returns the same pointer it was given.
        /// </summary>
        public static _LOGGINGINTERVALDATASTRUCT_7* ToCLoggingIntervalData( _LOGGINGINTERVALDATASTRUCT_7* s, LoggingIntervalData src )
        {
            //サンプル要）必要最小限な初期化
            LoggingIntervalData t = new LoggingIntervalData();
            s->BloggingIntervalType = ( sbyte )t.LoggingIntervalType;
            s->IMilliSecond = t.IMilliSecond;
            s->ISecond = t.ISecond;

            // Booleans are stored as 1 or 0 in sbyte fields.
            s->BContinuous = ( sbyte )( t.BContinuous ? 1 : 0 );
            s->BTimeDesignation = ( sbyte )( t.BTimeDesignation ? 1 : 0 );
            s->BDetailedSetting = ( sbyte )( t.BDetailedSetting ? 1 : 0 );

            s->BLoggingCollectionEndtiming = ( sbyte )( t.BLoggingCollectionEndtiming ? 1 : 0 );
            s->BLoggingCollectionDevice = ( sbyte )( t.BLoggingCollectionDevice ? 1 : 0 );
            s->BLoggingCollectionStep = ( sbyte )( t.BLoggingCollectionStep ? 1 : 0 );

            // The three text fields use three layouts: version-6 Ab for the expression device,
            // version-4 Aa for the condition value, and a version-1 Z record filled by the
            // version-2 Z converter for the program.
            CConvStructureDefinVer6_SetAb.ToCAb( ( _AB_DEVICE_6* )( &( s->stStrExpressionDevice ) ), t.StrExpressionDevice );
            s->DataType = ( sbyte )( t.DataType );
            s->ISize = ( int )( t.ISize );
            s->ConditionalExpression2 = ( sbyte )( t.ConditionalExpression2 );
            s->BaseType = ( sbyte )( t.CardinalNumber    );

            CConvStructureDefinVer4_SetAa.ToCAa( ( _AA_DEVICE_4* )( &( s->stStrConditionValue ) ), t.StrConditionValue );
            CConvStructureDefinVer2_SetZ.ToCZ( ( _Z_DEVICE_1* )( &( s->stStrProgram ) ), t.StrProgram );

            s->IStepNumber = ( int )( t.IStepNumber );
            s->ExecutionCondition = ( sbyte )( t.ExecutionCondition );

            s->BloggingIntervalStart = ( sbyte )( t.BloggingIntervalStart ? 1 : 0 );
            //ここまでサンプル要）必要最小限な初期化

            s->BloggingIntervalType = ( sbyte )( src.LoggingIntervalType );
            s->IMilliSecond = src.IMilliSecond;
            s->ISecond = src.ISecond;

            s->BContinuous = ( sbyte )( src.BContinuous ? 1 : 0 );
            s->BTimeDesignation = ( sbyte )( src.BTimeDesignation ? 1 : 0 );
            s->BDetailedSetting = ( sbyte )( src.BDetailedSetting ? 1 : 0 );

            s->BLoggingCollectionEndtiming = ( sbyte )( src.BLoggingCollectionEndtiming ? 1 : 0 );
            s->BLoggingCollectionDevice = ( sbyte )( src.BLoggingCollectionDevice ? 1 : 0 );
            s->BLoggingCollectionStep = ( sbyte )( src.BLoggingCollectionStep ? 1 : 0 );

            CConvStructureDefinVer6_SetAb.ToCAb( ( _AB_DEVICE_6* )( &( s->stStrExpressionDevice ) ), src.StrExpressionDevice );
            // Enum values are narrowed to sbyte, while ISize and IStepNumber keep their full int
            // width.
            s->DataType = ( sbyte )( src.DataType );
            s->ISize = ( int )( src.ISize );
            s->ConditionalExpression2 = ( sbyte )( src.ConditionalExpression2 );
            // The CardinalNumber property is stored in the BaseType field and read back as
            // PointType.
            s->BaseType = ( sbyte )( src.CardinalNumber );

            CConvStructureDefinVer4_SetAa.ToCAa( ( _AA_DEVICE_4* )( &( s->stStrConditionValue ) ), src.StrConditionValue );
            CConvStructureDefinVer2_SetZ.ToCZ( ( _Z_DEVICE_1* )( &( s->stStrProgram ) ), src.StrProgram );

            s->IStepNumber = src.IStepNumber;
            s->ExecutionCondition = ( sbyte )( src.ExecutionCondition );
            s->BloggingIntervalStart = ( sbyte )( src.BloggingIntervalStart ? 1 : 0 );

            return s;
        }

        /// <summary>
        /// Reads every field the writer stores, in the same order.
        /// </summary>
        public static LoggingIntervalData ToCSharpLoggingIntervalData( _LOGGINGINTERVALDATASTRUCT_7* s )
        {
            var t = new LoggingIntervalData();
            // The stored sbyte is cast back to the enum without a range check, so an undefined
            // number becomes an unnamed enum value.
            t.LoggingIntervalType = ( LoggingIntervalType )( s->BloggingIntervalType );
            t.IMilliSecond = s->IMilliSecond;
            t.ISecond = s->ISecond;

            // Any nonzero byte reads as true. For example, a stored 2 loads as true and is written
            // back as 1.
            t.BContinuous = s->BContinuous != 0;
            t.BTimeDesignation = s->BTimeDesignation != 0;
            t.BDetailedSetting = s->BDetailedSetting != 0;
            t.BLoggingCollectionEndtiming = s->BLoggingCollectionEndtiming != 0;
            t.BLoggingCollectionDevice = s->BLoggingCollectionDevice != 0;
            t.BLoggingCollectionStep = s->BLoggingCollectionStep != 0;

            t.StrExpressionDevice = CConvStructureDefinVer6_SetAb.ToCSharpAb( ( _AB_DEVICE_6* )( &( s->stStrExpressionDevice ) ) );
            t.DataType = ( DataType )( s->DataType );
            t.ISize = s->ISize;
            t.ConditionalExpression2 = ( ConditionalExpression2 )( s->ConditionalExpression2 );
            t.CardinalNumber = ( PointType )( s->BaseType );

            t.StrConditionValue = CConvStructureDefinVer4_SetAa.ToCSharpAa( ( _AA_DEVICE_4* )( &( s->stStrConditionValue ) ) );
            t.StrProgram = CConvStructureDefinVer2_SetZ.ToCSharpZ( ( _Z_DEVICE_1* )( &( s->stStrProgram ) ) );

            t.IStepNumber = s->IStepNumber;
            t.ExecutionCondition = ( CollectionCondition )( s->ExecutionCondition );
            // A stored 0 (no condition) reads as Always; any other condition is kept as stored.
            if ( t.ExecutionCondition == CollectionCondition.None )
            {
                t.ExecutionCondition = CollectionCondition.Always;
            }

            t.BloggingIntervalStart = s->BloggingIntervalStart != 0;

            return t;
        }
    }
}
