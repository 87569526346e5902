/*
 * Holds four minute values around a shift's begin and finish, given either directly or parsed from
 * two semicolon-separated strings. The first string gives the begin pair and the second gives the
 * finish pair. An empty or whitespace-only string leaves its pair at 0.
 */
using System;
using VTPortal.DAL.Entities;


using NHibernate;
using VTPortal.BLL.Exceptions;
using VTPortal.BLL.Management;




namespace VTPortal.BLL.Entities.Zalrefen.ShiftDetection
{
    public class ShiftDetection
    {
        int m_beginBeforeMinute;
        int m_beginAfterMinute;
        int m_finishBeforeMinute;
        int m_finishAfterMinute;

        public ShiftDetection()
        { 
        }

        public ShiftDetection(int beginBeforeMinute, int beginAfterMinute, int finishBeforeMinute, int finishAfterMinute)
        {
            this.m_beginBeforeMinute = beginBeforeMinute;
            this.m_beginAfterMinute = beginAfterMinute;
            this.m_finishBeforeMinute = finishBeforeMinute;
            this.m_finishAfterMinute = finishAfterMinute;

        }

        public ShiftDetection(string csoport3, string szoveg)
        {
            if (csoport3.Trim() != "")
            {
                // Example: "15;30" yields BeginBeforeMinute 15 and BeginAfterMinute 30, and any
                // parts after the second are ignored. A string with one part throws
                // IndexOutOfRangeException. A non-numeric part throws FormatException. A null
                // string throws at Trim.
                string[] parts = csoport3.Split(';');
                m_beginBeforeMinute = Convert.ToInt32(parts[0]);
                m_beginAfterMinute = Convert.ToInt32(parts[1]);
            }

            if (szoveg.Trim() != "")
            {
                // Same parsing for the finish pair, with the same failure cases.
                string[] parts = szoveg.Split(';');
                m_finishBeforeMinute = Convert.ToInt32(parts[0]);
                m_finishAfterMinute = Convert.ToInt32(parts[1]);
            }
        }


        public int BeginBeforeMinute
        {
            get { return this.m_beginBeforeMinute; }
        }

        public int BeginAfterMinute
        {
            get { return this.m_beginAfterMinute; }
        }

        public int FinishBeforeMinute
        {
            get { return this.m_finishBeforeMinute; }
        }

        public int FinishAfterMinute
        {
            get { return this.m_finishAfterMinute; }
        }




    }
}
