using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;

using VTPortal.DAL.Entities;


namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// Manager class for worktime modul
    /// </summary>
    public abstract class PortalWorkTimeManager
    {
        #region Methods

        /// <summary>
        /// Method for getting the timebank list by employee. The results based on timebank balance period.
        /// </summary>
        /// <param name="session">Open NHibernate session.</param>
        /// <param name="actMonth">Current month.</param>
        /// <param name="berAzon">Employee identifier</param>
        /// <returns>HwTimebank list.</returns>
        public static IList<HwTimebank> GetTimeBankList(ISession session, string actMonth, int berAzon)
        {
            // Returns the non-deleted timebank rows whose BalancePeriod equals actMonth exactly,
            // for the employment with the given BerAzon.
            ICriteria criteria = session.CreateCriteria(typeof(HwTimebank));
            criteria = criteria.Add(Expression.Eq("BalancePeriod", actMonth))
                               .Add(Expression.Eq("BalancePeriod", actMonth))
                               .Add(Expression.Not(Expression.Eq("Deleted", 1)));
            // CreateCriteria joins the OpusJogviszonyber association and returns a sub-criteria,
            // so the BerAzon filter applies to the joined employment. Timebank rows with no linked
            // employment are dropped by the inner join.
            criteria = criteria.CreateCriteria("OpusJogviszonyber")
                               .Add(Expression.Eq("BerAzon", berAzon));
                
            // List on the sub-criteria still runs the whole query and returns the root HwTimebank
            // entities, not OpusJogviszonyber.
            return criteria.List<HwTimebank>();

        }

        /// <summary>
        /// Method for getting the timebank list by employee. The results based on timebank balance period.
        /// </summary>
        /// <param name="session">Open NHibernate session.</param>
        /// <param name="firstMonth">First month of the corrent year.</param>
        /// <param name="actMonth">Current month.</param>
        /// <param name="berAzon">Employee identifier.</param>
        /// <returns>HwTimebank list.</returns>
        public static IList<HwTimebank> GetTimeBankYearlyList(ISession session, string firstMonth, string actMonth, int berAzon)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwTimebank));
            // Both period bounds are inclusive and compared as strings, so firstMonth and actMonth
            // must use the stored BalancePeriod format. Rows come back oldest period first. If
            // firstMonth sorts after actMonth, the list is empty.
            criteria = criteria.AddOrder(Order.Asc("BalancePeriod"))
                               .Add(Expression.Le("BalancePeriod", actMonth))
                               .Add(Expression.Ge("BalancePeriod", firstMonth))
                               .Add(Expression.Not(Expression.Eq("Deleted", 1)));
            criteria = criteria.CreateCriteria("OpusJogviszonyber")
                               .Add(Expression.Eq("BerAzon", berAzon));
                
            return criteria.List<HwTimebank>();

        }

        /// <summary>
        /// Returns the account compensation rows whose AccountOpenWeek lies between firstDay and
        /// lastDay inclusive, for the employment with the given BerAzon. Bounds are compared as
        /// strings, in the column's stored format.
        /// </summary>
        public static IList<HwAccountComp> GetAccountCompList(ISession session, string firstDay, string lastDay, int berAzon)
        {
            ICriteria criteria = session.CreateCriteria(typeof(HwAccountComp));
            criteria = criteria.Add(Expression.Le("AccountOpenWeek", lastDay))
                               .Add(Expression.Ge("AccountOpenWeek", firstDay));
            criteria = criteria.CreateCriteria("OpusJogviszonyber")
                               .Add(Expression.Eq("BerAzon", berAzon));
                
            return criteria.List<HwAccountComp>();

        }

        /// <summary>
        /// Method for getting the weekend allowance list by employee.
        /// </summary>
        /// <param name="session">Open NHibernate session.</param>
        /// <param name="fromDate">List beginning.</param>
        /// <param name="toDate">List end.</param>
        /// <param name="berAzon">Employee identifier.</param>								
        /// <param name="jogcim">Jogcím</param>								
        /// <returns>OpusElofeldExt list.</returns>
        public static IList<OpusElofeldExt> GetElofeldWeekendAllowanceList(ISession session, string fromDate, string toDate, int berAzon,string jogcim)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusElofeldExt));
            // Nap bounds are inclusive string comparisons. Torolt is matched as the string "0", so
            // only rows flagged exactly "0" are returned.
            criteria = criteria.Add(Expression.Le("Nap", toDate))
                               .Add(Expression.Ge("Nap", fromDate))
							   .Add(Expression.Eq("M1_JC", jogcim))
							   .Add(Expression.Eq("BerAzon", berAzon))
							   .Add(Expression.Eq("Torolt", "0"));
            
            return criteria.List<OpusElofeldExt>();

        }

        /// <summary>
        /// Method for getting the elofeld list for framed custom hours.
        /// </summary>
        /// <param name="session">Open NHibernate session.</param>
        /// <param name="fromDate">List beginning.</param>
        /// <param name="toDate">List end.</param>
        /// <returns>OpusElofeldExt list.</returns>
        public static IList<OpusElofeldExt> GetElofeldFrameAbsenceHours(ISession session, string fromDate, string toDate,int ber_azon)
        {
            // Collects the JogcimKod of every frame absence code whose Csoport2 is not blank.
            // Codes with a blank Csoport2 are ignored.
            string[] jogcimek = new string[20];
			// Column used when no code qualifies.
			string colName = "M3_JC";
			int jogcimCount = 0;
			IList frameAbsenceHours = PortalRightsManager.GetFrameAbsenceHours();
            if(frameAbsenceHours != null)
            {
                foreach (OpusKodoloJ item in frameAbsenceHours)
                {
					if (item.Csoport2.Trim() != string.Empty)
					{
						jogcimek[jogcimCount] = item.JogcimKod.Trim();
                    jogcimCount++;
						// The last qualifying item decides the column, and all collected codes are
						// matched against that single column. For example, Csoport3 "M2" gives
						// "M2_JC".
						colName = item.Csoport3.Trim() + "_JC";
					}
                }
            }

            ICriteria criteria = session.CreateCriteria(typeof(OpusElofeldExt));
            criteria = criteria.Add(Expression.Le("Nap", toDate))
                               .Add(Expression.Ge("Nap", fromDate))
								.Add(Expression.Eq("BerAzon", ber_azon))
								.Add(Expression.In(colName, jogcimek))
								.Add(Expression.Eq("Torolt", "0"));
			
			return criteria.List<OpusElofeldExt>();
        }

        /// <summary>
        /// Account period comp. jogcimek return
        /// </summary>
        /// <returns></returns>
        public static IList GetAccountPeriodCompJogcimek()
        {
            return PortalRightsManager.GetAccountPeriodCompJogcimek();

        }
        
        /// <summary>
        /// Limit of the account period day pieces
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public static int GetAccountPeriodCompLimit(int templateId)
		{
            // Reads the limit from the Csoport3 of the coding rows returned for the template.
            IList limits = PortalRightsManager.GetAccountingPeriodCompLimitJogcimkodFromKodoloJ(templateId);

            // Stays 0 when there are no rows or the list is null.
            int retValue = 0;
            try
            {
                if(limits != null)
                {
                    foreach (OpusKodoloJ item in limits)
                    {
                        // Each item overwrites the result, so the last item's Csoport3 wins. A
                        // null Csoport3 converts to 0. A non-numeric value ends the loop, and the
                        // value parsed so far is returned.
                        retValue =  System.Convert.ToInt32(item.Csoport3);
                    }
                }
            }
            catch
            {
                
            }
            return retValue;
		}

        /// <summary>
        /// Returns the non-deleted JogcimKod "401" rows of the given employee that are in force on
        /// actDate.
        /// </summary>
        public static IList<OpusFolyJar> GetFolyJarByBerAzon(ISession session,string actDate, int berAzon)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusFolyJar));
            // A row is in force when it started on or before actDate and either has no end (empty
            // JogcimVege) or ends on or after actDate. Dates are compared as strings, so actDate
            // must match the stored format.
            criteria = criteria.Add(Expression.Not(Expression.Eq("Torolt", "1")))
                                .Add(Expression.Eq("JogcimKod", "401"))
                                .Add(Expression.Or(Expression.And(Expression.Le("JogcimKezdete", actDate),
                                                                  Expression.Eq("JogcimVege", "")),
                                                   Expression.And(Expression.Le("JogcimKezdete", actDate),
                                                                  Expression.And(Expression.Ge("JogcimVege", actDate),
                                                                                 Expression.Not(Expression.Eq("JogcimVege", ""))))));

            // Inner join on the employment; rows without one are not returned.
            criteria = criteria.CreateCriteria("OpusJogviszonyber")
                               .Add(Expression.Eq("BerAzon", berAzon));
                
            return criteria.List<OpusFolyJar>();

        }
        #endregion
    }

}
