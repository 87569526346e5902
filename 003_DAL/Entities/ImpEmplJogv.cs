/*
 * Holds one IMP_EMPL_JOGV row with mostly string fields and three float fields. MgDatDate and
 * TorDatDate convert the string dates through Helper on every get and set instead of storing a
 * DateTime. It defines no Equals or GetHashCode of its own, so identity comes from EntityBase or
 * object rather than from ImeId.
 */
using System;


namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// This object is a NHibernate mapped table 'IMP_EMPL_JOGV'.
    /// </summary>
    [Serializable]
    public class ImpEmplJogv:EntityBase
    {
        #region Member Variables

        
        private int m_ImeId;
        private string m_ImpEmplId;
        private string m_ImpPersId;
        private string m_PersCode;
        /// <summary>
        /// A float has about seven significant digits, so whole numbers above 16,777,216 are not
        /// all representable; BerAzon is read and written as float.
        /// </summary>
        private float m_BerAzon;
        private float m_TetelSzJ;
        private float m_JogvAz;
        private string m_Mg;
        private string m_MgDat;
        private string m_TorDat;
        private string m_Torolt;
        

        

        #endregion
        #region Public Properties

        public virtual int ImeId
        {
            get { return m_ImeId; }
            set { m_ImeId = value; }
        }

        public virtual string ImpEmplId
        {
            get { return m_ImpEmplId; }
            set { m_ImpEmplId = value; }
        }

        public virtual float BerAzon
        {
            get { return m_BerAzon; }
            set { m_BerAzon = value; }
        }
             
        public virtual string ImpPersId
        {
            get { return m_ImpPersId; }
            set { m_ImpPersId = value; }
        }

        public virtual string PersCode
        {
            get { return m_PersCode; }
            set { m_PersCode = value; }
        }

        public virtual string Mg
        {
            get { return m_Mg; }
            set { m_Mg = value; }
        }

        public virtual string MgDat
        {
            get { return m_MgDat; }
            set { m_MgDat = value; }
        }

        /// <summary>
        /// Converts MgDat with Helper.StringToDate on each read, and a write stores only the string
        /// from Helper.DateToString. The constructor never sets m_MgDat, so it stays null until
        /// assigned.
        /// </summary>
        public virtual DateTime MgDatDate
        {
            get
            {
                return Helper.StringToDate(MgDat);
            }
            set
            {
                MgDat = Helper.DateToString(value);
            }
        }

        public virtual string TorDat
        {
            get { return m_TorDat; }
            set { m_TorDat = value; }
        }

        /// <summary>
        /// Same conversion as MgDatDate but over TorDat, which the constructor sets to a single
        /// space.
        /// </summary>
        public virtual DateTime TorDatDate
        {
            get
            {
                return Helper.StringToDate(TorDat);
            }
            set
            {
                TorDat = Helper.DateToString(value);
            }
        }

        public virtual string Torolt
        {
            get { return m_Torolt; }
            set { m_Torolt = value; }
        }



        #endregion

        #region Constructors

        public ImpEmplJogv()
        {
            m_ImeId = 0;

            // The chained assignment sets all three float fields to 0.
            m_BerAzon = m_TetelSzJ = m_JogvAz = 0;
            // These four strings start as a single space, not empty, while m_Mg and m_MgDat are
            // left null.
            m_ImpEmplId = m_ImpPersId = m_PersCode = m_TorDat = " ";
            m_Torolt = "0";
            
        }
        

       

        #endregion

    }
}
