/*
 * Carries the keyword, language, filter and an optional document number for a suggestion request.
 * The constructor keeps only the second word when the keyword is exactly two space-separated
 * parts.
 */
using System;
using System.Windows;

using IxleRio.Module.Common;
using IxleRio.Module.Db;

namespace IxleRio.Module.SearchSystem
{
    public class SuggestInputData
    {
        string _keyword = string.Empty;
        CommonConstants.SearchFilter _filter;
        string _documentNumber = string.Empty;
        string _language = string.Empty;

        public SuggestInputData()
        {
        }

        /// <summary>
        /// Splits on single ASCII spaces only: "SM 1F" becomes "1F", while "a b c" and "a  b" split
        /// into three parts and stay whole.
        /// </summary>
        public SuggestInputData(string keyword, string language, CommonConstants.SearchFilter filter, string documentNumber = "")
        {
            _keyword = keyword;

            string[] strings = keyword.Split(' ');
            if (strings.Length == 2)
            {
                _keyword = strings[1];
            }

            _filter = filter;

            _documentNumber = documentNumber;

            _language = language;
        }

        public string Keyword
        {
            get
            {
                return _keyword;
            }
            set
            {
                _keyword = value;
            }
        }

        public CommonConstants.SearchFilter Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                _filter = value;
            }
        }

        public string DocumentNumber
        {
            get
            {
                return _documentNumber;
            }
            set
            {
                _documentNumber = value;
            }
        }

        /// <summary>
        /// Read-only; the language can be set only through the constructor.
        /// </summary>
        public string Lagunage
        {
            get
            {
                return _language;
            }
        }
    }
}
