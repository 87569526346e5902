/*
 * Wraps an OpusJogvtort record and reads three code-valued columns of it by reflection: munkakor,
 * muszakrend and specialis. The column for each comes from its own AkodParameters object. The
 * two-argument constructor asks the PortalManager for all three parameter objects. The other
 * constructors take them directly, and one of them starts from a new empty OpusJogvtort. The
 * Display properties turn each stored id into text through the code list that PortalManager
 * returns for the matching parameter's Code, and the unit code through GetEgysegByEgysegKod. New
 * and Save pass the record to PortalPersonManager and turn any exception into false.
 */
using System;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Management;

namespace VTPortal.BLL.Entities
{
    public class Jogvtort
    {
        #region Private members

        /// <summary>
        /// Megkötések
        /// </summary>
        private AkodParameters m_munkakorAkod;
        private AkodParameters m_muszakrendAkod;
        private AkodParameters m_specialisAkod;
        private OpusJogvtort m_opusJogvtort;
        /// <summary>
        /// Used both to fetch the AkodParameters in the short constructor and by every Display
        /// property for code and unit lookups.
        /// </summary>
        private PortalManager m_pm;

        #endregion

        #region Constructors
        /// <summary>
        /// Az objektum létrehozása
        /// </summary>
        /// <param name="jogvtort">Az zalrefen adatobjektum</param>
        public Jogvtort(PortalManager pm, OpusJogvtort jogvtort) : this(pm, jogvtort, pm.GetMunkakorAkodParameterFromKodoloJ(), pm.GetMuszakrendAkodParameterFromKodoloJ(), pm.GetSpecialisAkodParameterFromKodoloJ())
        {
        }

        /// <summary>
        /// Az objektum létrehozása
        /// </summary>
        /// <param name="pm">pm</param>
        public Jogvtort(PortalManager pm, AkodParameters munkaidoAkod, AkodParameters muszakrendAkod, AkodParameters specialisAkod)
        {
            this.m_pm = pm;
            this.m_specialisAkod = specialisAkod;
            this.m_muszakrendAkod = muszakrendAkod;
            this.m_munkakorAkod = munkaidoAkod;
            // A fresh data object gives the setters a target. It is not written anywhere until New
            // is called.
            this.m_opusJogvtort = new OpusJogvtort();
        }

        /// <summary>
        /// Az objektum létrehozása
        /// </summary>
        /// <param name="pm">pm</param>
        /// <param name="jogvtort">jogvtort</param>
        /// <param name="munkaidoAkod">munkaidoAkod</param>
        /// <param name="muszakrendAkod">muszakrendAkod</param>
        /// <param name="specialisAkod">specialisAkod</param>
        public Jogvtort(PortalManager pm, OpusJogvtort jogvtort, AkodParameters munkaidoAkod, AkodParameters muszakrendAkod, AkodParameters specialisAkod)
        {
            this.m_pm = pm;
            this.m_specialisAkod = specialisAkod;
            this.m_muszakrendAkod = muszakrendAkod;
            this.m_munkakorAkod = munkaidoAkod;
            this.m_opusJogvtort = jogvtort;
        }
        #endregion

        #region Public methods

        public OpusJogvtort GetDalJogvtort()
        {
            return this.m_opusJogvtort;
        }
        #endregion

        #region Management methods

        /// <param name="session">NHibernate ISession</param>
        /// <param name="torzs">A torzs objektum</param>
        /// <param name="jb">A jogviszonyber objektum</param>
        public bool New(NHibernate.ISession session, Torzs torzs, JogviszonyBer jb)
        {
            try
            {
                // The torzs and jogviszonyber wrappers are unwrapped to their DAL objects and
                // passed together with this record. A null torzs or jb throws here and ends up as
                // false.
                PortalPersonManager.NewJogvtort(session, jb.GetDalJogviszonyber(), torzs.GetDalTorzs(), this.m_opusJogvtort);
            }
            catch
            {
                // The bare catch swallows every exception, so the caller learns only that the call
                // failed and not why.
                return false;
            }

            return true;
        }

        /// <param name="session">NHibernate ISession</param>
        public bool Save(NHibernate.ISession session)
        {
            try
            {
                // Same pattern as New: success gives true, and any exception from
                // PortalPersonManager.SaveJogvtort gives false.
                PortalPersonManager.SaveJogvtort(session, this.m_opusJogvtort);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Get,Set methods

        #region Kezd

        /// <summary>
        /// A kezdés
        /// </summary>
        public DateTime Kezd
        {
            get { return Helper.StringToDate(m_opusJogvtort.Kezd); }
            // Stores the date in the string form produced by Helper.DateToString. The getter
            // parses it back with Helper.StringToDate.
            set { m_opusJogvtort.Kezd = Helper.DateToString(value); }
        }

        #endregion

        #region Vege

        /// <summary>
        /// A vége
        /// </summary>
        public DateTime? Vege
        {
            get { return Helper.StringToDate(m_opusJogvtort.Vege); }
            // Uses the nullable helper so that a null end date can be written.
            set { m_opusJogvtort.Vege = Helper.DateNUllToString(value); }
        }

        #endregion

        /// <summary>
        /// A Sorszam
        /// </summary>
        public int Sorszam
        {
            get { return m_opusJogvtort.Sorszam; }
        }

        #region Display

        /// <summary>
        /// A kezdés megjelenítése
        /// </summary>
        public String KezdDisplay
        {
            get { return Helper.DateToStringDisplay(Kezd); }
        }

        /// <summary>
        /// A vége megjelenítése
        /// </summary>
        public String VegeDisplay
        {
            get { return Helper.DateToStringDisplay(Vege); }
        }

        #endregion

        #region Munkakor_id

        /// <summary>
        /// A munkakör id
        /// </summary>
        public int MunkakorId
        {
            get
            {
                if (this.m_opusJogvtort != null)
                {
                    try
                    {
                        // The property name is ColumnName upper-cased, so a ColumnName of "col_a"
                        // is looked up as "COL_A". If no property matches, GetProperty returns
                        // null, the exception is caught and 0 is returned. A null column value
                        // also converts to 0.
                        return Convert.ToInt32(this.m_opusJogvtort.GetType().GetProperty(this.m_munkakorAkod.ColumnName.ToUpper()).GetValue(this.m_opusJogvtort, null));
                    }
                    catch
                    { }
                }

                return 0;
            }
            set
            {
                // Has no guard. An unmatched column name throws NullReferenceException, and the
                // target property must accept a boxed int or SetValue throws.
                this.m_opusJogvtort.GetType().GetProperty(this.m_munkakorAkod.ColumnName.ToUpper()).SetValue(this.m_opusJogvtort, value, null);
            }
        }

        #endregion

        #region Muszakrend_id

        /// <summary>
        /// A muszakrend id
        /// </summary>
        public int MuszakrendId
        {
            get
            {
                try
                {
                    // Unlike MunkakorId, this has no explicit null check on the record. A null
                    // record still ends in the catch and returns 0.
                    return Convert.ToInt32(this.m_opusJogvtort.GetType().GetProperty(this.m_muszakrendAkod.ColumnName.ToUpper()).GetValue(this.m_opusJogvtort, null));
                }
                catch
                { }

                return 0;
            }
            set
            {
                // Same unguarded reflection write as the MunkakorId setter.
                this.m_opusJogvtort.GetType().GetProperty(this.m_muszakrendAkod.ColumnName.ToUpper()).SetValue(this.m_opusJogvtort, value, null);
            }
        }

        #endregion

        #region Display

        /// <summary>
        /// A muszakrend megjelenítése
        /// </summary>
        public String MuszakrendDisplay
        {
            get
            {
                String muszakrend = String.Empty;

                try
                {
                    // The id is used as a string key, so id 0 looks up "0". When the key is absent
                    // from a standard dictionary, TryGetValue sets muszakrend to null, so the
                    // result is null rather than String.Empty.
                    this.m_pm.GetOpusAdatKodList(m_muszakrendAkod.Code, true).TryGetValue(MuszakrendId.ToString(), out muszakrend);
                }
                catch
                { }

                return muszakrend;
            }
        }

        /// <summary>
        /// A munkakor megjelenítése
        /// </summary>
        public String MunkakorDisplay
        {
            get
            {
                String munkakor = String.Empty;

                try
                {
                    // Same lookup as MuszakrendDisplay, using the munkakor parameter's Code and
                    // MunkakorId.
                    this.m_pm.GetOpusAdatKodList(m_munkakorAkod.Code, true).TryGetValue(MunkakorId.ToString(), out munkakor);
                }
                catch
                { }

                return munkakor;
            }
        }

        /// <summary>
        /// A specialis megjelenítése
        /// </summary>
        public String SpecialDisplay
        {
            get
            {
                String specialis = String.Empty;

                try
                {
                    // Same lookup again, using the specialis parameter's Code and SpecialisId.
                    this.m_pm.GetOpusAdatKodList(m_specialisAkod.Code, true).TryGetValue(SpecialisId.ToString(), out specialis);
                }
                catch
                { }

                return specialis;
            }
        }

        #endregion

        #region Specialis_id

        /// <summary>
        /// A specialis id
        /// </summary>
        public int SpecialisId
        {
            get
            {
                try
                {
                    return Convert.ToInt32(this.m_opusJogvtort.GetType().GetProperty(this.m_specialisAkod.ColumnName.ToUpper()).GetValue(this.m_opusJogvtort, null));
                }
                catch
                { }

                return 0;
            }
            set
            {
                // Same unguarded reflection write as the other id setters.
                this.m_opusJogvtort.GetType().GetProperty(this.m_specialisAkod.ColumnName.ToUpper()).SetValue(this.m_opusJogvtort, value, null);
            }
        }

        #endregion

        #region Egyseg_id

        /// <summary>
        /// A egyseg id
        /// </summary>
        public String EgysegId
        {
            get 
            {
                try
                {
                    // The try only matters when the record is null. In that case an empty string
                    // is returned.
                    return m_opusJogvtort.EgysegKod;
                }
                catch
                { }

                return String.Empty;
            }
            set { m_opusJogvtort.EgysegKod = value; }
        }

        /// <summary>
        /// A egyseg megjelenítése
        /// </summary>
        public String EgysegDisplay
        {
            get 
            {
                try
                {
                    // When the lookup throws or finds no unit, the raw EgysegKod is returned. An
                    // unknown code is therefore shown as itself.
                    Egyseg e = m_pm.GetEgysegByEgysegKod(EgysegId);
                    if(e != null)
                    {
                        return e.Nev;
                    }
                }
                catch
                { }

                return EgysegId;
            }
        }

        #endregion

        #region Munkaszam

        /// <summary>
        /// A Munkaszam
        /// </summary>
        public String Munkaszam
        {
            get
            {
                try
                {
                    // Same null-record guard as EgysegId.
                    return m_opusJogvtort.Munkaszam;
                }
                catch
                { }

                return String.Empty;
            }
            set { m_opusJogvtort.Munkaszam = value; }
        }
        #endregion

        #endregion
    }
}
