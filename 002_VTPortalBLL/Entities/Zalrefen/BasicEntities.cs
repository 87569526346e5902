/*
 * Presents an OpusKodoloJ coding record as a plan parameter. Entitlement, Parameter1 and
 * Parameter2 read and write record fields; Id and TemplateId are read-only. Type turns the
 * record's first group code into text through the resource manager, using the culture given at
 * construction. Save hands the record to PortalRightsManager in the session it is given.
 */
using System;
using System.Text;
using VTPortal.DAL.Entities;
using VTPortal.BLL.Exceptions;
using NHibernate;
using Resources;

namespace VTPortal.BLL.Entities.Zalrefen
{
    public class PlanParameter
    {
        private OpusKodoloJ m_kodolo;
        private VTPCultureInfo m_culture;

        public PlanParameter(VTPCultureInfo culture, OpusKodoloJ kodolo)
        {
            m_kodolo = kodolo;
            m_culture = culture;
        }

        public OpusKodoloJ GetDalObject()
        {
            return m_kodolo;
        }

        public void Save(NHibernate.ISession session)
        {
            // Only the record is saved; the culture is used only by Type.
            VTPortal.DAL.DAO.PortalRightsManager.SaveOpusKodoloJ(session, m_kodolo);
        }

        public string Entitlement
        {
            get
            {
                return m_kodolo.JogcimKod;
            }
            set
            {
                m_kodolo.JogcimKod = value;
            }
        }

        public string Type
        {
            // Returns an empty string when there is no record or the group code is blank.
            // Otherwise the code is the resource key, looked up with the stored culture cast to
            // CultureInfo; a key with no resource entry gives GetString's null.
            get
            { if (m_kodolo != null && m_kodolo.Csoport1.Trim() != "")
                    return Resources.VTPortal.ResourceManager.GetString(m_kodolo.Csoport1, (System.Globalization.CultureInfo)m_culture);
                else
                    return "";
            }
        }        

        public int Id
        {
            get
            {
                return m_kodolo.Sorszam;
            }
        }
        public string TemplateId
        {
             get
             {
                 return m_kodolo.Csoport2;
             }
        }
        public string Parameter1
        {
            get
            {
                return m_kodolo.Csoport3;
            }
            set
            {
                m_kodolo.Csoport3 = value;
            }
        }
        public string Parameter2
        {
            get
            {
                return m_kodolo.Szoveg;
            }
            set
            {
                m_kodolo.Szoveg = value;
            }
        }
    }
}
