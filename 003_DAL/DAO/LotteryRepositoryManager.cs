/*
 * Reads lottery data through NHibernate criteria queries that run on a session the caller supplies
 * when constructing the object. Each method builds a new criteria for one entity type, adds
 * equality or range restrictions, and returns the whole matching list. Nothing is written or
 * cached, so every call reflects the current state of the session. The calendar query needs an
 * alias for its lottery association; the history query filters on the association's property path
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.DAL.Entities;

namespace VTPortal.DAL.DAO
{
    /// <summary>
    /// Sorsolás repository kezelése
    /// </summary>
    public class LotteryRepositoryManager
    {
        /// <summary>
        /// The caller's session, kept for the object's lifetime; every query in this class runs on
        /// it.
        /// </summary>
        private ISession session;

        public LotteryRepositoryManager(ISession iSession)
        {
            this.session = iSession;
        }

        /// <summary>
        /// Az összes elérhető sorsolás lekérdezése.
        /// </summary>
        public IList<WpLottery> GetLotteries(string unitCode = null)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpLottery));
            // Only a null unitCode skips the filter and returns every lottery; an empty string is
            // not null, so it filters on Code equal to "".
            if (unitCode != null)
            {
                crit.Add(Restrictions.Eq("Code", unitCode));
            }
            return crit.List<WpLottery>();
        }

        /// <summary>
        /// Sorsolás lekérdezése azonosító alapján.
        /// </summary>
        /// <param name="id">Sorsolási terv azonosítója</param>
        public IList<WpLottery> GetLottery(long id)
        {
            // The result is a list rather than a single entity, and it is empty when no lottery
            // has this id.
            ICriteria crit = session.CreateCriteria(typeof(WpLottery));
            crit.Add(Restrictions.Eq("LotteryId", id));

            return crit.List<WpLottery>();
        }

        /// <summary>
        /// Elérhető sorsolási naptár bejegyzések lekérésének végzése megadott időszakra.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="lotteryId"></param>
        public IList<WpLotteryCalendar> GetLotteryCalendars(long lotteryId, string start, string end)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpLotteryCalendar));
            // The alias joins the associated WpLottery so that the next restriction can test its
            // LotteryId.
            crit.CreateAlias("WpLottery", "WpLottery");
            crit.Add(Restrictions.Eq("WpLottery.LotteryId", lotteryId));
            // If both bounds are given, Day must lie inclusively between them. If only one is
            // given, only that side is bounded. If neither is given, all calendar entries of the
            // lottery are returned.
            if (!string.IsNullOrEmpty(start) && !string.IsNullOrEmpty(end))
            {
                // The dots are removed so the input matches Day without separators, for example
                // "12.34" becomes "1234". The comparison is between strings, not dates.
                var startDay = start.Replace(".", "");
                var endDay = end.Replace(".", "");
                crit.Add(Restrictions.Between("Day", startDay, endDay));
            }
            else
            {
                if (!string.IsNullOrEmpty(start))
                {
                    var startDay = start.Replace(".", "");
                    crit.Add(Restrictions.Ge("Day", startDay));
                }
                if (!string.IsNullOrEmpty(end))
                {
                    var endDay = end.Replace(".", "");
                    crit.Add(Restrictions.Le("Day", endDay));
                }
            }

            return crit.List<WpLotteryCalendar>();
        }

        /// <summary>
        /// Sorsolás előzményeinek lekérdezése.
        /// </summary>
        /// <param name="lotteryId"></param>
        public IList<WpLotteryHistory> GetLotteryHistories(long lotteryId)
        {
            ICriteria crit = session.CreateCriteria(typeof(WpLotteryHistory));
            // The true flag on Order sorts ascending, so the oldest HistoryId comes first.
            crit.Add(Restrictions.Eq("WpLottery.LotteryId", lotteryId)).AddOrder(new Order("HistoryId", true));
            return crit.List<WpLotteryHistory>();
        }
    }
}
