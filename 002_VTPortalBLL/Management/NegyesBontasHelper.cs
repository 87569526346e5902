/*
 * Narrows lists of Munkaszam, Egyseg, Utk and Uzem records to those whose validity range passes
 * GeneralNegyesValidate against a cut-off string read from the portal parameters. Each public
 * filter reads that cut-off through a new PortalManager and builds its predicate from its paired
 * private factory. It then keeps the currently selected item in the result even when that item
 * falls outside the range. All four filters share the same early return: with no cut-off
 * configured or no selected value, the input list comes back unfiltered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VTPortal.BLL.Entities;

namespace VTPortal.BLL.Management
{
    public class NegyesBontasHelper
    {


        /// <summary>
        /// Returns the same list object when it skips filtering, and a new list otherwise. If the
        /// selected name was filtered out but exists in the input, it is appended at the end, so an
        /// earlier selection can still be shown. Only the first match by MunkaszamName is added
        /// back.
        /// </summary>
        public List<Munkaszam> FilterMunkaszamList(List<Munkaszam> munkaszamList, string selectedValue = null)
        {
            var validFrom = new PortalManager().Parameters.GetNegyesBontasValidDate();
            if (string.IsNullOrEmpty(validFrom) || string.IsNullOrEmpty(selectedValue))
                return munkaszamList;
            Munkaszam needFromAll = null;
            var tempList = munkaszamList.Where(PredicateMunkaszamFunc(validFrom)).ToList();
            if (tempList.All(x => x.MunkaszamName != selectedValue))
                needFromAll = munkaszamList.Find(x => x.MunkaszamName == selectedValue);
            munkaszamList = tempList;
            if (needFromAll != null)
            {
                munkaszamList.Add(needFromAll);
            }
            return munkaszamList;
        }

        private static Func<Munkaszam, bool> PredicateMunkaszamFunc(string validFrom)
        {
            return x => GeneralNegyesValidate(validFrom, x.ErvKezd, x.ErvVege);
        }

        /// <summary>
        /// Same flow as FilterMunkaszamList, with the selection matched on EgysegKod.
        /// </summary>
        public List<Egyseg> FilterEgysegList(List<Egyseg> egysegList, string selectedValue = null)
        {
            var validFrom = new PortalManager().Parameters.GetNegyesBontasValidDate();
            if (string.IsNullOrEmpty(validFrom) || string.IsNullOrEmpty(selectedValue))
                return egysegList;
            Egyseg needFromAll = null;
            var tempList = egysegList.Where(PredicateEgysegFunc(validFrom)).ToList();
            if (tempList.All(x => x.EgysegKod != selectedValue))
                needFromAll = egysegList.Find(x => x.EgysegKod == selectedValue);
            egysegList = tempList;
            if (needFromAll != null)
            {
                egysegList.Add(needFromAll);
            }
            return egysegList;
        }

        private static Func<Egyseg, bool> PredicateEgysegFunc(string validFrom)
        {
            return x => GeneralNegyesValidate(validFrom, x.ErvKezd, x.ErvVege);
        }

        /// <summary>
        /// Same flow as FilterMunkaszamList, with the selection matched on UtkKod.
        /// </summary>
        public List<Utk> FilterUtkList(List<Utk> utkList, string selectedValue = null)
        {
            var validFrom = new PortalManager().Parameters.GetNegyesBontasValidDate();
            if (string.IsNullOrEmpty(validFrom) || string.IsNullOrEmpty(selectedValue))
                return utkList;
            Utk needFromAll = null;
            var tempList = utkList.Where(PredicateUtkFunc(validFrom)).ToList();
            if (tempList.All(x => x.UtkKod != selectedValue))
                needFromAll = utkList.Find(x => x.UtkKod == selectedValue);
            utkList = tempList;
            if (needFromAll != null)
            {
                utkList.Add(needFromAll);
            }
            return utkList;
        }

        private static Func<Utk, bool> PredicateUtkFunc(string validFrom)
        {
            return x => GeneralNegyesValidate(validFrom, x.ErvKezd, x.ErvVege);
        }

        /// <summary>
        /// Same flow as FilterMunkaszamList, with the selection matched on UzemKod.
        /// </summary>
        public List<Uzem> FilterUzemList(List<Uzem> uzemList, string selectedValue = null)
        {
            var validFrom = new PortalManager().Parameters.GetNegyesBontasValidDate();
            if (string.IsNullOrEmpty(validFrom) || string.IsNullOrEmpty(selectedValue))
                return uzemList;
            Uzem needFromAll = null;
            var tempList = uzemList.Where(PredicateUzemFunc(validFrom)).ToList();
            if (tempList.All(x => x.UzemKod != selectedValue))
                needFromAll = uzemList.Find(x => x.UzemKod == selectedValue);
            uzemList = tempList;
            if (needFromAll != null)
            {
                uzemList.Add(needFromAll);
            }
            return uzemList;
        }

        private static Func<Uzem, bool> PredicateUzemFunc(string validFrom)
        {
            return x => GeneralNegyesValidate(validFrom, x.ErvKezd, x.ErvVege);
        }


        /// <summary>
        /// Treats a record as valid in any of these cases: no cut-off is given, no start is given,
        /// it starts on or after the cut-off, or it has a blank end or ends on or after the
        /// cut-off. The values are compared as text with string.CompareTo, not parsed as dates, so
        /// the ordering depends on their format. Example: with cut-off "M", start "K" and end "L",
        /// the start test fails and the end sorts before "M", so the result is false.
        /// </summary>
        public static bool GeneralNegyesValidate(string validFrom, string ervKezd, string ervVege)
        {
            if (string.IsNullOrWhiteSpace(validFrom))
                return true;
            if (string.IsNullOrWhiteSpace(ervKezd)) //Jobb legyen a vaktit mindig bemutatni
                return true;
            if (validFrom.CompareTo(ervKezd) <= 0)
                return true;
            // This line is reached only when the cut-off sorts after the start, so the condition
            // holds whenever it is evaluated.
            if (validFrom.CompareTo(ervKezd) >= 0)
            {
                if (string.IsNullOrWhiteSpace(ervVege) || validFrom.CompareTo(ervVege) <= 0)
                    return true;
            }
            return false;
        }
    }
}
