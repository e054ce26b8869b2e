/*
 * Groups the entities that describe one document: the main entity, its master and project series,
 * and lists of categories, joins, illustration and table-of-contents entries, and related
 * documents. A new instance has FormatVersion "3.0", null single entities and empty lists.
 * SetDocumentId pushes one id into every member that accepts it.
 */
using System.Collections.Generic;
using IxleRio.Module.Db.Entity;

namespace IxleRio.Module.Documents
{
    public class DocumentInformation
    {
        public string FormatVersion { get; set; }
        public DocumentEntity Document { get; set; }
        public MasterDocumentEntity Master { get; set; }
        public ProjectSeriesEntity ProjectSeries { get; set; }
        public List<CategoryEntity> Categories { get; set; }
        public List<JoinEntity> Joins { get; set; }
        public List<IllsutTocEntity> IllsutTocs { get; set; }
        public List<RelatedEntity> RelatedDocument { get; set; }

        public DocumentInformation()
        {
            // Default format version, stored as a string.
            this.FormatVersion = "3.0";
            this.Document = null;
            this.Master = null;
            this.ProjectSeries = null;
            this.Categories = new List<CategoryEntity>();
            this.Joins = new List<JoinEntity>();
            this.IllsutTocs = new List<IllsutTocEntity>();
            this.RelatedDocument = new List<RelatedEntity>();
        }

        /// <summary>
        /// Applies the id to Document, ProjectSeries and every Category, Join and IllsutToc entry.
        /// Master and RelatedDocument are left untouched. Null single entities are skipped, but a
        /// list property set to null would make the foreach throw.
        /// </summary>
        public void SetDocumentId(int id)
        {
            if (this.Document != null)
            {
                this.Document.SetDocumentId(id);
            }
            if (this.ProjectSeries != null)
            {
                this.ProjectSeries.SetDocumentId(id);
            }
            foreach (var category in this.Categories)
            {
                category.SetDocumentId(id);
            }
            foreach (var join in this.Joins)
            {
                join.SetDocumentId(id);
            }
            foreach (var illust in this.IllsutTocs)
            {
                illust.SetDocumentId(id);
            }
        }
    }
}
