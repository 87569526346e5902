using System;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// Stored document together with its file bytes. Equality and hashing depend only on
    /// DocumentsId.
    /// </summary>
    [Serializable]
    public class HwDocuments : EntityBase
    {
        #region Private Members

        /// <summary>
        /// Holds the property name DocumentsId, not the column name documents_id.
        /// </summary>
        public const string COLUMN_DOCUMENTS_ID = "DocumentsId";

        private int m_documents_id;
        private int m_mod_user_id;
        private string m_mod_date;
        private string m_mod_time;
        private string m_targyho;
        private string m_comment;
        private int m_file_type;
        private string m_filename;
        private int m_downloaded;

        private VtpUser m_VtpUser;
        private byte[] m_file_content;

        /// <summary>
        /// Fixed seed for GetHashCode. XOR with a constant maps each distinct id to a distinct
        /// hash.
        /// </summary>
        private static readonly int hash = 291924106;

        #endregion

        #region Public Members

        /// <summary>
        /// Constructor for HwDocuments
        /// </summary>
        public HwDocuments()
            : base()
        {
            this.m_documents_id = 0;
            this.m_mod_user_id = 0;
            // Text fields start as a single space, not empty or null, so a fresh object never
            // reads as string.IsNullOrEmpty.
            this.m_mod_date = " ";
            this.m_mod_time = " ";
            this.m_targyho = " ";
            this.m_comment = " ";
            this.m_file_type = 0;
            this.m_filename = " ";
            this.m_downloaded = 0;
            this.m_VtpUser = null;
            // A fresh object has no file bytes; FileContent is null until set.
            this.m_file_content = null;
        }

        /// <summary>
        /// Chains to the parameterless constructor, then overwrites every field except VtpUser,
        /// which stays null.
        /// </summary>
        public HwDocuments(int documents_id, int mod_user_id, string mod_date,
            string mod_time, string targyho, string comment, int file_type, string filename,
            int downloaded, byte[] file_content
            )
            : this()
        {
            m_documents_id = documents_id;
            m_mod_user_id = mod_user_id;
            m_mod_date = mod_date;
            m_mod_time = mod_time;
            m_targyho = targyho;
            m_comment = comment;
            m_file_type = file_type;
            m_filename = filename;
            m_downloaded = downloaded;
            m_file_content = file_content;
        }

        /// <summary>
        /// This is the main property of the [documents_id] column
        /// of the class
        /// </summary>
        public virtual int DocumentsId
        {
            get { return m_documents_id; }
            set { m_documents_id = value; }
        }

        /// <summary>
        /// This is the main property of the [mod_user_id] column
        /// of the class
        /// </summary>
        public virtual int ModUserId
        {
            get { return m_mod_user_id; }
            set { m_mod_user_id = value; }
        }

        /// <summary>
        /// This is the main property of the [mod_date] column
        /// of the class
        /// </summary>
        public virtual string ModDate
        {
            get { return m_mod_date; }
            set { m_mod_date = value; }
        }

        /// <summary>
        /// This is the main property of the [mod_time] column
        /// of the class
        /// </summary>
        public virtual string ModTime
        {
            get { return m_mod_time; }
            set { m_mod_time = value; }
        }

        /// <summary>
        /// This is the main property of the [targyho] column
        /// of the class
        /// </summary>
        public virtual string Targyho
        {
            get { return m_targyho; }
            set { m_targyho = value; }
        }

        /// <summary>
        /// This is the main property of the [comment] column
        /// of the class
        /// </summary>
        public virtual string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        /// <summary>
        /// This is the main property of the [file_type] column
        /// of the class
        /// </summary>
        public virtual int FileType
        {
            get { return m_file_type; }
            set { m_file_type = value; }
        }

        /// <summary>
        /// This is the main property of the [filename] column
        /// of the class
        /// </summary>
        public virtual string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        /// <summary>
        /// This is the main property of the [downloaded] column
        /// of the class
        /// </summary>
        public virtual int Downloaded
        {
            get { return m_downloaded; }
            set { m_downloaded = value; }
        }

        public virtual byte[] FileContent
        {
            get { return m_file_content; }
            set { m_file_content = value; }
        }

        /// <summary>
        /// VTP felhasználó
        /// </summary>
        public virtual VtpUser VtpUser
        {
            get { return m_VtpUser; }
            set { m_VtpUser = value; }
        }

        /// <summary>
        /// This is an utility method required by the OppositeEntity
        /// OR-Mapper Framework.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if (obj == null || (obj.GetType() != this.GetType()))
                return false;

            HwDocuments castObj = (HwDocuments)obj;
            // hash ^ id is one-to-one on int, so equal hash codes here mean equal DocumentsId
            // values. Other fields, FileContent included, are not compared.
            return (castObj.GetHashCode() == this.GetHashCode());
        }

        /// <summary>
        /// This is an utility method required by the OppositeEntity
        /// OR-Mapper Framework.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return hash ^ m_documents_id;
        }

        #endregion
    }
}
