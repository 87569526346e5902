/*
 * Holds four limit settings that are read as a group: three integers and an entitlement code. The
 * parameterless constructor keeps the built-in defaults 9, 40 and 65 with an empty code, and the
 * other constructor replaces all four.
 */
using System;

namespace VTPortal.BLL.Entities.Zalrefen.LostTime
{
    public class LostTime
    {
        #region Privates
        private int m_workTimeLimit = 9;
        private int m_lowerWorktimeBreakLimit = 40;
        private int m_upperWorktimeBreakLimit = 65;
        private string m_entitlement = "";
        #endregion

        #region Construcor(s)
        public LostTime()
        { }

        public LostTime(int ertek, string csoport2, string szoveg, string jogcimKod)
        {
            m_workTimeLimit = ertek;
            // Convert.ToInt32 turns a null string into 0 and throws FormatException on non-numeric
            // text, so csoport2 and szoveg must hold whole numbers.
            m_lowerWorktimeBreakLimit = Convert.ToInt32(csoport2);
            m_upperWorktimeBreakLimit = Convert.ToInt32(szoveg);
            m_entitlement = jogcimKod;
        }
        #endregion

        #region Public methods and properties
        public int WorkTimeLimit
        {
            get { return m_workTimeLimit; }
        }

        public int LowerWorktimeBreakLimit
        {
            get { return m_lowerWorktimeBreakLimit; }
        }

        public int UpperWorktimeBreakLimit
        {
            get { return m_upperWorktimeBreakLimit; }
        }

        public string Entitlement
        {
            get { return m_entitlement; }
        }

        #endregion
    }
}
