/*
 * Declares a disposable candidate source that is initialized from an object, exposes a DataTable
 * with a result column, and can be invalidated.
 */
using System;
using System.Data;

namespace GalleRex.Elvivia.LoggingToolAutoComplete
{
    public interface IAutoCompleteData : IDisposable
    {
        int ResultColumn { get; }
        DataTable DataTable { get; }

        void Initialize(Object initData);
        void InvalidateData();
    }
}
