/*
 * Gathers the id, language, doc type, hierarchy filter, title and issue date that the
 * ProductCategoryItem constructor reads, filled from a category, a document, a bare filter and doc
 * type, or a download item. A null entity leaves every property at its default, so Id stays 0 and
 * no document is added.
 */
using System;
using IxleRio.Module.Common;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Download;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// 製品分類リストアイテム生成に必要な要素
    /// </summary>
    public class TreeStructSource
    {
        public int Id { get; set; }
        public string NaviId { get; set; } = string.Empty;
        public CommonConst.EnumLanguageId LanguageId { get; set; }
        public CommonConst.EnumDocType Type { get; set; }
        public CommonConst.EnumHierarchyFilter Filter { get; set; }
        public string Title { get; set; } = string.Empty;
        public int IssueYear { get; set; }
        public int IssueMonth { get; set; }

        public TreeStructSource() { }

        public TreeStructSource(CommonConst.EnumHierarchyFilter filter, CategoryEntity category)
        {
            if (category == null)
            {
                return;
            }

            // Categories supply CategoryManId as the id; Title is not set and stays empty.
            Id = category.CategoryManId;
            LanguageId = category.LanguageId;
            Filter = filter;
            Type = category.DocType;
            IssueYear = category.IssueYear;
            IssueMonth = category.IssueMonth;
        }

        public TreeStructSource(CommonConst.EnumHierarchyFilter filter, DocumentEntity document)
        {
            if (document == null)
            {
                return;
            }

            Id = document.ManualId;
            LanguageId = document.LanguageId;
            Filter = filter;
            Type = document.DocType;
            IssueYear = document.IssueYear;
            IssueMonth = document.IssueMonth;

            // The issue filter uses only ManualDisplayTitle, while the document filter joins
            // ManualDisplay and ManualDisplayTitle with one space; other filters leave Title
            // empty.
            if (Filter == CommonConst.EnumHierarchyFilter.issue)
            {
                Title = document.ManualDisplayTitle;
            }
            else if (Filter == CommonConst.EnumHierarchyFilter.document)
            {
                Title = document.ManualDisplay + " " + document.ManualDisplayTitle;
            }
        }

        public TreeStructSource(CommonConst.EnumHierarchyFilter filter, CommonConst.EnumDocType type)
        {
            Filter = filter;
            Type = type;
        }

        public TreeStructSource(CommonConst.EnumHierarchyFilter filter, IDocumentClassItem download)
        {
            if (download == null)
            {
                return;
            }

            // Download items supply NaviId instead of Id and take the year and month from
            // IssueDate; Type is not set and keeps its enum default.
            NaviId = download.NaviId;
            LanguageId = download.LangId;
            Filter = filter;
            Title = download.Title;
            IssueYear = download.IssueDate.Year;
            IssueMonth = download.IssueDate.Month;
        }
    }
}
