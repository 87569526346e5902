/*
 * Presents one employment record and its period records as a business object. The session
 * constructor finds the period record that covers the present moment and caches the paid leave
 * counts for last, this and next year. The code getters read from that period, while the setters
 * and Save write to the employment record itself. Which period column holds the job, shift-pattern
 * and special codes is not fixed: each AkodParameters supplies a column name that is resolved by
 * reflection on the period object. New and Save report failure as false instead of throwing.
 */
using System;
using System.Data;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.BLL.Management;
using VTPortal.BLL.Entities;
using System.Web;
using VTPortal.Common.Extensions;

namespace VTPortal.BLL.Entities
{
    public class JogviszonyBer
    {
      #region members

        NHibernate.ISession m_session;
        VTPCultureInfo m_culture;       
        OpusJogviszonyber m_jogviszonyber;
        OpusJogvtort m_actualJogvTort;

        /// <summary>
        /// MunkakorId, MuszakrendId and SpecialisId each use one of these column names to pick a
        /// property of the current period record by reflection.
        /// </summary>
        AkodParameters m_munkaidoAkod;
        AkodParameters m_muszakrendAkod;
        AkodParameters m_specialisAkod;

        //szabadsag felhasznaltsag nyilvantartas,
        //a szamolasok egyszeruseg miatt itt tobbszorozodnek el
        //puffereljuk ebben az osztalyban, nem kuldjuk tovabb a v_pp_jogviszonyber tablanak
        int m_szabFelhActual;
        int m_szabFelhNext;
        int m_szabFelhPrev;

        #endregion

        #region properties

       #endregion

        #region public functions
        /// <summary>
        /// New fucation ha nem database-bol jovunk, hanem ebben az osztalyban hozzuk letre a jogviszonyt
        /// </summary>
        public JogviszonyBer(AkodParameters munkaidoAkod, AkodParameters muszakrendAkod, AkodParameters specialisAkod)
        {
            // Without a session, no period is looked up and no leave counts are loaded, so the
            // three counts stay 0. The period is a fresh empty object, not null, so the code
            // getters return that object's fields instead of an empty string.
            this.m_specialisAkod = specialisAkod;
            this.m_muszakrendAkod = muszakrendAkod;
            this.m_munkaidoAkod = munkaidoAkod;
            this.m_jogviszonyber = new VTPortal.DAL.Entities.OpusJogviszonyber();
            this.m_actualJogvTort = new VTPortal.DAL.Entities.OpusJogvtort();
        }

        public JogviszonyBer(NHibernate.ISession session, OpusJogviszonyber jogviszonyber, AkodParameters munkaidoAkod, AkodParameters muszakrendAkod, AkodParameters specialisAkod)
        {
            // The employment record and session must be set before GetActualOpusJogvtort runs,
            // because it queries the period list through the session by this record's BerAzon.
            this.m_session = session;
            this.m_specialisAkod = specialisAkod;
            this.m_muszakrendAkod = muszakrendAkod;
            this.m_munkaidoAkod = munkaidoAkod;
            this.m_jogviszonyber = jogviszonyber;
            this.m_actualJogvTort = GetActualOpusJogvtort();
            
            GetSzabFelh();
        }      

        /// <summary>
        /// A leave entry whose year is this, next or last calendar year by the clock sets the
        /// matching field to its FizIdo. Entries for other years are ignored. If a year appears
        /// more than once, the last one in the list wins, and a year with no entry leaves its field
        /// at 0.
        /// </summary>
        private void GetSzabFelh()
        {
            foreach (OpusSzabadsag szab in m_jogviszonyber.OpusSzabadsagList)
            {
                if (szab.Ev == DateTime.Now.Year)
                {
                    m_szabFelhActual = szab.FizIdo;
                }
                else if (szab.Ev == DateTime.Now.AddYears(1).Year)
                {
                    m_szabFelhNext = szab.FizIdo;
                }
                else if (szab.Ev == DateTime.Now.AddYears(-1).Year)
                {
                    m_szabFelhPrev = szab.FizIdo;
                }

            }
        }

        #endregion

        #region wrapping functions

        public OpusJogviszonyber GetDalJogviszonyber()
        {
            return m_jogviszonyber;
        }

        #endregion
        
        #region private functions

        private OpusJogvtort GetActualOpusJogvtort()
        {
            DateTime d_now = DateTime.Now;
            DateTime dateKezd;
            DateTime dateEnd;                      
                        
            foreach(OpusJogvtort jt in PortalPersonManager.GetOpusJogvtortListByBerazon(m_session, m_jogviszonyber.BerAzon))
            {   
                // Only periods whose Torolt flag is exactly "0" are considered; any other value
                // skips the record.
                if ((jt.Torolt.Equals("0")))
                {
                    dateKezd = Helper.StringToDate(jt.Kezd);
                    dateEnd = Helper.StringToDate(jt.Vege);
                                            
                    // A blank or missing end is treated as ending now, so an open-ended period
                    // that has already started counts as current.
                    if (jt.Vege == null || jt.Vege.Trim() == string.Empty)
                    {
                        dateEnd =  d_now;
                    }
                    // Both bounds are inclusive, and the first matching period in list order is
                    // returned. For example, with two open-ended periods that have both started,
                    // the earlier one in the list wins. No match gives null, which the code
                    // getters turn into an empty string.
                    if ((dateEnd.CompareTo(d_now) >= 0) && (dateKezd.CompareTo(d_now) <= 0))
                    {
                        return jt;                                
                    }
                } 
            }
            return null;
        }              

        #endregion

        #region properties wrapping
        public int BerAzon
        {
            get
            {
                return m_jogviszonyber.BerAzon;   
            }
        }

        public int AzonK
        {
            get
            {
                return m_jogviszonyber.OpusTorzs.AzonK;
            }
        }

        /// <summary>
        /// The getter reads the current period's code, while the setter writes the employment
        /// record's own field. A value just set is therefore not what the getter returns.
        /// MunkaszamID works the same way.
        /// </summary>
        public string EgysegID
        {
            get
            {
                if (m_actualJogvTort != null)
                {
                    return m_actualJogvTort.EgysegKod;
                }
                return string.Empty;
            }
            set
            {
                m_jogviszonyber.EgysegKod = value;
            }
        }

        public string MunkaszamID
        {
            get
            {
                if (m_actualJogvTort != null)
                {
                    return m_actualJogvTort.Munkaszam;
                }
                return string.Empty;
            }
            set
            {
                m_jogviszonyber.Munkaszam = value;
            }
        }

        public string UzemID
        {
           get
            {
                if (m_actualJogvTort != null)
                {
                    return m_actualJogvTort.UzemKod;
                }
                return string.Empty;
            }
        }
        public string UtkId
        {
            get
            {
                if (m_actualJogvTort != null)
                {
                    return m_actualJogvTort.UtkKod;
                }
                return string.Empty;                
            }
        }

        public DateTime Belepes
        {
            get
            {
                return Helper.StringToDate(m_jogviszonyber.Belepes);
            }
            set
            {
                m_jogviszonyber.Belepes = Helper.DateToString(value);
            }
        }

        public DateTime? Kilepes
        {
            set
            {
                m_jogviszonyber.Kilepes = Helper.DateNUllToString(value);
            }
            get
            {
                return Helper.StringToDate(m_jogviszonyber.Kilepes);
            }
        }

        public string BelepesDisplay
        {
            get
            {
                return Helper.DateToStringDisplay(Belepes);
            }
        }

        public string KilepesDisplay
        {
            get
            {
                return Helper.DateToStringDisplay(Kilepes);
            }
        }

        public string Sorszam
        {
            get
            {
                return m_jogviszonyber.Feor2;
            }
        }

        /// <summary>
        /// Stored as a flag on Valtozott: true writes 1 and false writes 0. On reading, only 1
        /// counts as true; any other stored value reads as false.
        /// </summary>
        public bool Temp
        {
            set
            {
                if (value)
                {
                    m_jogviszonyber.Valtozott = 1;
                    return;
                }
                m_jogviszonyber.Valtozott = 0;
            }
            get
            {
                return (m_jogviszonyber.Valtozott == 1);
            }
        }    

        public string MunkakorId
        {
            get
            {
                if (m_actualJogvTort != null)
                {                    
                    // Upper-cases the configured column name, reads the property of that name from
                    // the period object by reflection and returns its ToString text. The period
                    // class must expose a property with exactly that upper-case name.
                    return m_actualJogvTort.GetType().GetProperty(m_munkaidoAkod.ColumnName.ToUpper()).GetValue(m_actualJogvTort, null).ToString();
                }
                return string.Empty;
            }
        }   

        public string MuszakrendId
        {
            get
            {
                // Unlike MunkakorId, this also returns an empty string when no shift-pattern
                // parameter was given.
                if (m_actualJogvTort != null && m_muszakrendAkod != null)
                {
                    return m_actualJogvTort.GetType().GetProperty(m_muszakrendAkod.ColumnName.ToUpper()).GetValue(m_actualJogvTort, null).ToString();
                }
                return string.Empty; 
            }
        }

        public string SpecialisId
        {
            get
            {
                if (m_actualJogvTort != null)
                {
                    // Here the column name is used exactly as configured, without upper-casing, so
                    // its case must already match the property name.
                    return m_actualJogvTort.GetType().GetProperty(m_specialisAkod.ColumnName).GetValue(m_actualJogvTort, null).ToString();
                }
                return string.Empty; 
            }
        }
        
        public int SzabFelhPrev
        {
            get { return m_szabFelhPrev; }
        }

        public int SzabFelhNext
        {
            get { return m_szabFelhNext; }
        }

        public int SzabFelhActual
        {
            get { return m_szabFelhActual; }
        }

        #endregion

        #region Save Functions

        public bool New(NHibernate.ISession session, Torzs torzs, Jogvtort jt)
        {
            // Any exception from NewJogviszonyber is caught and discarded, so the caller sees only
            // false and no detail of the cause. Save below behaves the same way.
            try
            {
                PortalPersonManager.NewJogviszonyber(session, m_jogviszonyber, torzs.GetDalTorzs(), jt.GetDalJogvtort());
            }
            catch
            {
                return false;
            }
            return true;            
        }        

        public bool Save(NHibernate.ISession session)
        {
            try
            {
                PortalPersonManager.SaveJogviszonyber(session, m_jogviszonyber);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
