using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OracleClient;
using log4net;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using VTP.DAL;

namespace VTPortal.DAL.DALHelper
{
    /// <summary>
    /// "Az egyszer m r volt" szelektálására szolgáló kritérium generálás.
    /// Ez egyetlen oszlopra nézve működik jól, összetettebb feltételek leírására
    /// nem elegendő. 
    /// Fontos: az az intervallum, amelynek végpontja egybeesik a lekérdezett dátummal, 
    /// beletartozik az eredmény halmazba.
    /// Pl.: 2012.03.25-töl - 2012.04.25-ig intevallumhoz tartozó Munkavállalói létszám -lis-hez felvesszük: 
    /// 1. példa munkavállalót, aki a faltolás intervallum kezdetével egy napon (2012.03.25-én) kezdte a munkát.;
    /// 2. példa munkavállalót, aki a faltolás intervallum vége napján (2012.04.25-én) aztán végleg elment. 
    /// 3. példa munkavállalót, aki a faltolás intervallum kezdete és vége között kezdte meg a munkát s a vége napjáig maradt;
    /// 4. példa munkavállalót, aki a faltolás intervallum kezdete és vége között kezdte meg a munkát s a vége napja után ment el;
    /// 5. példa munkavállalót, aki a faltolás intervallum kezdete előtt kezdett dolgozni és vége napjáig maradt;
    /// 6. példa munkavállalót, aki a faltolás intervallum kezdete előtt kezdett dolgozni és vége napja után is maradt.
    /// -nem vesszük fel a munkavállalói létszám - lis -hez: 
    /// 7. példa munkavállólót, aki a faltolás periódus kezdete napján (2012.03.25-én) végleg elment;
    /// 8. példa munkavállólót, aki a faltolás periódus vége napján (tkp. 2012.04.26-án) jött el;
    /// 9. példa munkavállólót, aki a faltolás periódus kezdete előtt jött el;
    /// 10. példa munkavállólót, aki a faltolás periódus vége napja után ment el.
    /// 
    /// Az első két, a három hónap intervallumbán átfedésben lévő jogviszonyok 
    /// pontos referencia példái. 
    /// 
    /// 
    /// 
    /// </summary>
    public class CriteriaHelper
    {
        /// <summary>
        /// Adds the rule that a row's [from, to] period overlaps [startDate, endDate], both ends
        /// included, and returns the criteria it added to. Dates are compared as the strings
        /// passed, so they must be in the form that Helper.DateToString gives. Example: a row
        /// period that ends on startDate matches, and so does one that starts on endDate; one that
        /// ends the day before startDate does not.
        /// </summary>
        public static ICriteria GenerateOverlappingCriteria(
            ICriteria criteria, Type classType, ISession session, string dateFromProp, string dateToProp,
            string startDate, string endDate)
        {
            string
            dfp = dateFromProp,
            dtp = dateToProp;

            // A null, empty or blank end date means the query period has no end.
            if (string.IsNullOrWhiteSpace(endDate))
            {
                endDate = Helper.END_OF_THE_TIME;
            }

            ICriteria crit;

            // When criteria is given, classType and session are not used, and the rule is added to
            // that criteria.
            if (criteria != null)
            {
                crit = criteria;
            }
            else
            {
                crit = session.CreateCriteria(classType);
            }

            // A null to date, or a single space in it, means the row's period is still open, so
            // only its start is tested.
            ICriterion
                le_enddate = Restrictions.Le(dfp, endDate),  //From <= toDate
                ge_startdate = Restrictions.Ge(dtp, startDate), //To >= AlDate
                isnull_dtp = Restrictions.IsNull(dtp),
                cond_dtp = Restrictions.Eq(dtp, " ");
                

            // The disjunction holds a single term, so it adds nothing to the And inside it.
            ICriterion CombinedCriterion = 
                Restrictions.Disjunction()
                .Add(
                Restrictions.And(le_enddate, Restrictions.Or(
                    ge_startdate, Restrictions.Or(isnull_dtp, cond_dtp)))
                );
            crit.Add(CombinedCriterion);

            return crit;
        }

        public static ICriteria GenerateOverlappingCriteria_wrong(
            ICriteria criteria, Type classType, ISession session, string dateFromProp, string dateToProp,
            string startDate, string endDate)
        {
            string
            dfp = dateFromProp,
            dtp = dateToProp;

            if (string.IsNullOrWhiteSpace(endDate))
            {
                endDate = Helper.END_OF_THE_TIME;
            }

            ICriteria crit;

            if (criteria != null)
            {
                crit = criteria;
            }
            else
            {
                crit = session.CreateCriteria(classType);
            }

            ICriterion
                e_startdate = Restrictions.Eq(dfp, startDate),
                l_startdate = Restrictions.Lt(dfp, startDate),
                le_enddate = Restrictions.Le(dfp, endDate),
                g_startdate = Restrictions.Ge(dfp, startDate),
                e_startdate_tp = Restrictions.Eq(dtp, startDate),
                g_startdate_tp = Restrictions.Gt(dtp, startDate),
                g_enddate_tp = Restrictions.Gt(dtp, endDate),
                ge_enddate_tp = Restrictions.Ge(dtp, endDate),
                l_enddate_tp = Restrictions.Lt(dtp, endDate),
                le_enddate_tp = Restrictions.Le(dtp, endDate),
                isnull_tp = Restrictions.IsNull(dtp),
                cond_tp = Restrictions.Eq(dtp, " ");

            Junction
                first_condition =  Restrictions.Disjunction()
                .Add(Restrictions.Or(e_startdate, e_startdate_tp)),
                second_condition_subsidiary_condition = Restrictions.Disjunction()
                .Add(Restrictions.And(g_startdate_tp, l_enddate_tp)),
                second_condition = Restrictions.Disjunction()
                .Add(Restrictions.Or(second_condition_subsidiary_condition, g_enddate_tp)),
                second_condition_1 = Restrictions.Disjunction()
                .Add(Restrictions.And(l_startdate, second_condition)),
                third_condition_subsidiary_condition = Restrictions.Disjunction()
                .Add(Restrictions.And(le_enddate, ge_enddate_tp)),
                third_condition = Restrictions.Disjunction()
                .Add(Restrictions.Or(third_condition_subsidiary_condition, le_enddate_tp)),
                third_condition_1 = Restrictions.Disjunction()
                .Add(Restrictions.And(third_condition, g_startdate)),
                fourth_condition =  Restrictions.Disjunction()
                .Add(Restrictions.Or(isnull_tp , cond_tp)),
                fourth_condition_1 =  Restrictions.Disjunction()
                .Add(Restrictions.And(fourth_condition , le_enddate));

            ICriterion CombinedCriterion = Restrictions.Or(Restrictions.Or(first_condition, second_condition_1), Restrictions.Or(third_condition_1, fourth_condition_1));

            crit.Add(CombinedCriterion);

            return crit;
        }

        /// <summary>
        /// A null endDate keeps END_OF_THE_TIME. DateTime.MinValue is also taken as no end and is
        /// formatted as DateTime.MaxValue.
        /// </summary>
        public static ICriteria GenerateOverlappingCriteria(
            ICriteria criteria, Type classType, ISession session, string dateFromProp, string dateToProp,
            DateTime startDate, DateTime? endDate)
        {
            string
                alDate = Helper.DateToString(startDate),
                felDate = Helper.END_OF_THE_TIME;

            if (endDate.HasValue)
            {
                if (endDate.Value == DateTime.MinValue)
                {
                    endDate = DateTime.MaxValue;
                }
                felDate = Helper.DateToString(endDate.Value);
            }

             return GenerateOverlappingCriteria(criteria, classType, session, dateFromProp, dateToProp, alDate, felDate);
        }


        /// <summary>
        /// keyIdList must not be null, since its Count is read first. With negate, the rule becomes
        /// "not in the list".
        /// </summary>
        public static void GenerateKeyInListCriteria(ICriteria crit,
                                             string KeyIdFieldName, 
                                             List<object> keyIdList,
                                             bool negate = false)
        {
            /*
            List.In in NHibernate.Criterion.Restrictions is limited to 1000 expressions.
            For more than 1000 expressions, the list is split into chunks that are combined.
            */
            if (keyIdList.Count > 1000)
            {
                // create intervals
                int no_of_levels = (int)Math.Ceiling((double)keyIdList.Count / 1000);
                // Example: 2500 keys give 3 chunks, holding keys 0-999, 1000-1999 and 2000-2499.
                // Exactly 1000 keys skip chunking and use the single IN below.
                List<ICriterion> inLists = new List<ICriterion>();

                for (int i = 0; i < no_of_levels; i++)
                {
                    int startIndex = i*1000;
                    // Only the last chunk may be shorter than 1000.
                    int length = keyIdList.Count - startIndex;
                    if (length > 1000)
                        {
                            length = 1000;
                        }
                    if (!negate)
                    {
                        inLists.Add(Restrictions.In(KeyIdFieldName, keyIdList.GetRange(startIndex,length).ToArray()));

                    }
                    else
                    {
                        inLists.Add(Restrictions.Not(Restrictions.In(KeyIdFieldName, keyIdList.GetRange(startIndex, length).ToArray())));
                    }
                    
                }

                // Negated chunks are ANDed, so a key is excluded when it lies in any chunk.
                if (negate)
                {
                    Conjunction conjunction = new Conjunction();
                    foreach (ICriterion inList in inLists)
                    {
                        conjunction.Add(inList);
                    }
                    crit.Add(conjunction);
                }
                else if (no_of_levels > 2)
                {
                    // Each further chunk wraps the disjunction built so far, so 3 chunks give ((c0
                    // OR c1) OR c2). The nesting grows by one level per chunk.
                    Disjunction disjunction = new Disjunction();
                    disjunction.Add(Restrictions.Or(inLists[0], inLists[1]));

                    for (int j = 2; j < no_of_levels; j++)
                    {
                        Disjunction newDisjunction = new Disjunction();
                        newDisjunction.Add(Restrictions.Or(disjunction, inLists[j]));
                        disjunction = newDisjunction;
                    }
                    crit.Add(disjunction);
                }
                else
                {
                    // Only 1001 to 2000 keys reach this branch, which gives exactly two chunks.
                    crit.Add(Restrictions.Or(inLists[0], inLists[1]));
                }
            }
            else
            {
                if (!negate)
                {
                    crit.Add(Restrictions.In(KeyIdFieldName, keyIdList.ToArray()));
                }
                else
                {
                    crit.Add(Restrictions.Not(Restrictions.In(KeyIdFieldName, keyIdList.ToArray())));
                }
            }
        }

        /// <summary>
        /// Copies the items into a List&lt;object&gt; so the chunking overload can take ranges of
        /// it.
        /// </summary>
        public static void GenerateKeyInListCriteria(ICriteria crit,
                                             string KeyIdFieldName,
                                             IList keyIdList,
                                             bool negate = false)
        {
            List<object> keyIds = new List<object>();
            foreach (object o in keyIdList)
            {
                keyIds.Add(o);
            }

            GenerateKeyInListCriteria(crit, KeyIdFieldName, keyIds, negate);
        }

        /// <summary>
        /// Always the positive form; the IList overload is the one that can negate.
        /// </summary>
        public static void GenerateKeyInListCriteria(ICriteria crit,
                                             string KeyIdFieldName,
                                             ICollection keyIdList)
        {
            List<object> keyIds = new List<object>();
            foreach (object o in keyIdList)
            {
                keyIds.Add(o);
            }

            GenerateKeyInListCriteria(crit, KeyIdFieldName, keyIds, false);
        }

        /// <summary>
        /// Adds the rule that fieldNameFrom &lt;= value, and that fieldNameTo is &gt;= value, null,
        /// or a blank open-end marker. Like with no wildcard matches the text exactly.
        /// </summary>
        public static void GenerateBetweenCriteria(DetachedCriteria subCriteria, Type type, object value, string fieldNameFrom, string fieldNameTo)
        {
            subCriteria.Add(
                Restrictions.And(
                    Restrictions.Le(fieldNameFrom, value),
                    Restrictions.Or(
                        Restrictions.Ge(fieldNameTo, value),
                        Restrictions.Or(
                            Restrictions.IsNull(fieldNameTo),
                            Restrictions.Or(
                                Restrictions.Like(fieldNameTo, " "),
                                Restrictions.Like(fieldNameTo, "")
                            )
                        )
                    )
                )
            );
        }
    }
}
