/*
 * Maps the text of a document in one language to DOC_DOCUMENT_TEXT, using a native key and plain
 * id columns instead of object references to the document and language.
 */
using System;
using FluentNHibernate.Mapping;
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessMappings
{
    /// <summary>
    /// ClassMapping for DAEDocDocumentText Class
    /// </summary>    
    public class DAEDocDocumentTextMap : ClassMap<DAEDocDocumentText>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DAEDocDocumentTextMap()
        {
            Table("DOC_DOCUMENT_TEXT");
            LazyLoad();

            // A key of 0 marks a new row, so saving inserts it and takes the key from the
            // database.
            Id(x => x.DocTextId).GeneratedBy.Native().Column("DOC_TEXT_ID").UnsavedValue(0);
            Map(x => x.DocumentId).Column("DOCUMENT_ID").Not.Nullable();
            Map(x => x.LanguageId).Column("LANGUAGE_ID").Not.Nullable();
            Map(x => x.Name).Column("NAME").Not.Nullable();
            Map(x => x.Description).Column("DESCRIPTION").Not.Nullable();
            // Path and content are the only optional columns.
            Map(x => x.Path).Column("PATH");
            Map(x => x.Content).Column("CONTENT");
            Map(x => x.ModUserId).Column("MOD_USER_ID").Not.Nullable();
            Map(x => x.ModTime).Column("MOD_TIME").Not.Nullable();
        }
    }
}
