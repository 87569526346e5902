/*
 * Builds rounding rules for each entitlement code from OpusKodoloJ records and applies them to
 * fractional hour values. The constructor reads each record's Szoveg text, such as
 * "0-14=0;15-44=0.5;45-59=1", into a list of minute ranges, each with a replacement fraction, and
 * keys that list by JogcimKod. GetHoursByTemplateAndEntitlement keeps the whole hours of the
 * input, maps its minutes through the first matching range, and returns the input unchanged when
 * nothing matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Resources;
using VTPortal.BLL;
using VTPortal.DAL.Entities;
using VTPortal.DAL.DAO;

namespace VTPortal.BLL.Entities.Zalrefen.Rounding
{
    public class EntitlementHourRounding
    {
        IDictionary<string, IList<EntitlementHourRoundingItem>> m_entitlementHourRoundingItemByTemplateAndEntitlement = new Dictionary<string, IList<EntitlementHourRoundingItem>>();

        public EntitlementHourRounding()
        { 
        }

        public EntitlementHourRounding(IList kodolojList)
        {
            // Each element is cast to OpusKodoloJ, and an element of any other type throws an
            // InvalidCastException.
            foreach (OpusKodoloJ item in kodolojList)
            {
                // Records with a blank code or text are skipped. The first record for a code wins,
                // and the code is used untrimmed as the key.
                if (item.JogcimKod != null && item.JogcimKod.Trim().Length > 0 
                    && item.Szoveg != null && item.Szoveg.Trim().Length > 0 
                    && !m_entitlementHourRoundingItemByTemplateAndEntitlement.ContainsKey(item.JogcimKod))
                {
                    m_entitlementHourRoundingItemByTemplateAndEntitlement.Add(item.JogcimKod, GetEntitlementHourRoundingItem(item.Szoveg));
                }
            }
        }

        private IList<EntitlementHourRoundingItem> GetEntitlementHourRoundingItem(string szoveg)
        { 
            IList<EntitlementHourRoundingItem> list = new List<EntitlementHourRoundingItem>();
            string[] itemList = szoveg.Split(';');
            foreach (string oneItem in itemList)
            {
                EntitlementHourRoundingItem item = new EntitlementHourRoundingItem();
                string[] itemParts = oneItem.Split('-');
                // Segments without a '-' are skipped, such as the empty one after a trailing ';'.
                if (itemParts.Length < 2)
                    continue;
                int minuteBegin = 0;
                // A begin value that fails to parse becomes 0.
                int.TryParse(itemParts[0], out minuteBegin);
                item.BeginMinute = minuteBegin;
                string[] itemParts2 = itemParts[1].Split('=');
                if (itemParts2.Length < 2)
                    continue;
                int minuteEnd = 0;
                int.TryParse(itemParts2[0], out minuteEnd);
                item.EndMinute = minuteEnd;
                double roundedHour = 0;
                if (!string.IsNullOrWhiteSpace(itemParts2[1]))
                {
                    // Spaces are removed and the current culture's decimal separator becomes the
                    // invariant '.', so "0,5" under a comma culture parses as 0.5.
                    string roundedHourString = ReplaceDecimalSeparator(itemParts2[1].Replace(" ",""));
                    double.TryParse(roundedHourString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out roundedHour);
                }
                // A missing or unparsable rounded value gives 0, so the result is just the whole
                // hours.
                item.RoundHour = roundedHour;
                list.Add(item);
            }

            return list;
        }

        private string ReplaceDecimalSeparator(string str)
        {
            string from = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string to = System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
            return str.Replace(from, to);
        }

        public double GetHoursByTemplateAndEntitlement(string entitlement, double hours)
        {
            // Worked example: 7.75 gives 7 whole hours and 45 minutes, and the rule 45-59=1 then
            // returns 8.
            int hourInt = (int)hours; // level real hour
            int hourMinute = (int)((hours - hourInt) * 60); // only minutes symbol

            if (m_entitlementHourRoundingItemByTemplateAndEntitlement.ContainsKey(entitlement))
            {
                // Ranges are tested in their text order and include both ends, and the first match
                // wins.
                foreach (EntitlementHourRoundingItem item in m_entitlementHourRoundingItemByTemplateAndEntitlement[entitlement])
                {
                    if (item.BeginMinute <= hourMinute && hourMinute <= item.EndMinute)
                    {
                        return hourInt + item.RoundHour;
                    }
                }
            }

            // An unknown entitlement code, or minutes outside every range, leaves the value as it
            // came in.
            return hours; // no rounded
        }
    }
}
