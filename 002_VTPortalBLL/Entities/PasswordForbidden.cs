/*
 * Wraps an OpusKodoloJ record for PasswordForbidden, exposing its Szoveg as Password and its
 * Sorszam as a read-only Id. Save, Insert and Delete each set Csoport1 to "TILTOTT_JELSZAVAK"
 * before passing the record and the session to PortalRightsManager, so every write keeps the
 * record in that group.
 */
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.DAL.DAO;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities
{
    public class PasswordForbidden
    {
        private OpusKodoloJ m_kodolo;
        private VTPCultureInfo m_culture;

        public PasswordForbidden(VTPCultureInfo culture, OpusKodoloJ kodolo)
        {
            m_kodolo = kodolo;
            m_culture = culture;
        }

        public OpusKodoloJ GetDalObject()
        {
            return m_kodolo;
        }

        public void Save(ISession session)
        {
            m_kodolo.Csoport1 = "TILTOTT_JELSZAVAK";
            PortalRightsManager.SaveOpusKodoloJ(session, m_kodolo);
        }

        public void Insert(ISession session)
        {
            // Insert also fills every other fixed field with a constant before saving. Save later
            // resets only Csoport1 and leaves the rest as Insert or the loaded record set them.
            m_kodolo.AlkMod = "TMP";
            m_kodolo.Tipus = "HRS_JOGC";
            m_kodolo.Csoport1 = "TILTOTT_JELSZAVAK";
            m_kodolo.Csoport2 = "-";
            m_kodolo.Csoport3 = "-";
            m_kodolo.Ertek = 0;
            m_kodolo.JogcimKod = "1666";
            // Kezd and Vege are stored as eight-digit yyyyMMdd strings.
            m_kodolo.Kezd = "20000101";
            m_kodolo.Vege = "21001231";
            PortalRightsManager.SaveOpusKodoloJ(session, m_kodolo);
        }

        public void Delete(ISession session)
        {
            m_kodolo.Csoport1 = "TILTOTT_JELSZAVAK";
            PortalRightsManager.DeleteOpusKodoloJ(session, m_kodolo);
        }

        public string Password
        {
            get { return m_kodolo.Szoveg; }
            set { m_kodolo.Szoveg = value; }
        }

        public int Id
        {
            get
            {
                return m_kodolo.Sorszam;
            }
        }
    }
}
