/*
 * Loads four integer-to-text lookup tables (salary, action, campaign and holiday) from an XML file
 * when constructed, and checks and converts text against them. Each category has public wrappers
 * that pass its own table to a shared helper. ValidateFlag checks HTML-decoded text against a
 * table's values, LookupFlag maps text to its integer key, and LookupName maps a key back to its
 * text. The four tables are filled in the constructor before any wrapper can use them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
 using System.Web;

namespace VTPortal.BLL.Management
{
    public class PlannedHourSalesConfigService
    {
        private Dictionary<int, string> _salaryDict;
        private Dictionary<int, string> _actionDict;
        private Dictionary<int, string> _campaignDict;
        private Dictionary<int, string> _holidayDict;
        public PlannedHourSalesConfigService()
        {
            PreLoadXmlSettings();
        }

        /// <summary>
        /// Each category's entries are read from Dictionary/&lt;Category&gt;/element, with the enum
        /// attribute as the key and the element text as the value. The relative file name is
        /// resolved against the process's current directory.
        /// </summary>
        private void PreLoadXmlSettings()
          {
            XDocument xDoc = XDocument.Load(@"ExcelUploadDict.xml");

            // The IEnumerable<XElement> can be sent to a function than return a dictionary with integer key and string value
            List<XElement> salaryEnumList =
                xDoc.Elements("Dictionary").Elements("Salary").Elements("element").ToList();
            List<XElement> actionEnumList =
                xDoc.Elements("Dictionary").Elements("Action").Elements("element").ToList();
            List<XElement> campignEnumList =
                xDoc.Elements("Dictionary").Elements("Campaign").Elements("element").ToList();
            List<XElement> holidayEnumList =
                xDoc.Elements("Dictionary").Elements("Holiday").Elements("element").ToList();


            // A category whose section is missing yields an empty list, so its table is empty
            // rather than null.
            LoadDict(salaryEnumList, out _salaryDict); 
            LoadDict(actionEnumList, out _actionDict);  
            LoadDict(campignEnumList, out _campaignDict );
            LoadDict(holidayEnumList, out _holidayDict );
        }

         /// <summary>
         /// Stops at the first enum attribute that does not parse as an integer and returns false,
         /// keeping the entries added so far. An element without an enum attribute throws on
         /// .Value, and a repeated enum id makes Add throw.
         /// </summary>
         private bool LoadDict(IEnumerable<XElement> xmlList, out Dictionary<int, string> dict)
        {
            dict = new Dictionary<int, string>();
            foreach (var element in xmlList)
            {
                var enumId = element.Attribute("enum").Value;
                int iEnumId;
                if (!int.TryParse(enumId, out iEnumId))
                {
                    return false;
                }
                var enumStr = element.Value;

                dict.Add(iEnumId, enumStr);
            }
            return true;
        }



        public bool ValidateSalaryFlag (string text) 
        {
            return ValidateFlag(_salaryDict, text);
        }
        

        public bool ValidateActionFlag (string text) 
        {
            return ValidateFlag(_actionDict, text);
        }

        public bool ValidateCampaignFlag (string text)
        {
            return ValidateFlag(_campaignDict, text);
        }
        public bool ValidateHolidaysFlag (string text)
        {
            return ValidateFlag(_holidayDict, text);
        }

        protected bool ValidateFlag (Dictionary<int, string> dict, string text)
        {
            if (dict == null)
            {
                PreLoadXmlSettings();
            }

            // Decoding lets encoded input such as "&amp;" match a stored "&".
            string decoded = HttpUtility.HtmlDecode(text);

            // Null, empty or whitespace-only text counts as valid before any table match is tried.
            return
                String.IsNullOrWhiteSpace(text)
                || dict.Any(c => c.Value == decoded);
        }


        public int LookupSalaryFlag (string text) 
        {
            return LookupFlag(_salaryDict, text);
        }
        public int LookupActionFlag (string text) 
        {
            return LookupFlag(_actionDict, text);
        }
        public int LookupCampaignFlag (string text)
        {
            return LookupFlag(_campaignDict, text);
        }
        public int LookupHolidaysFlag (string text)
        {
            return LookupFlag(_holidayDict, text);
        }

        public int LookupFlag (Dictionary<int, string> dict, string text)
        {
            if (dict == null)
            {
                PreLoadXmlSettings();
            }

            string decoded = HttpUtility.HtmlDecode(text);

            // When several entries share the same text, the key of the first one enumerated is
            // returned. Text with no match, such as a label absent from the XML, gives -1.
            if ( dict.Any(c => c.Value == decoded)) {
                return dict.First(f => f.Value == decoded).Key;
            }
            return -1;
        }


        public string LookupSalaryName(int id)
        {
            return LookupName(_salaryDict, id);
        }
        public string LookupActionName(int id)
        {
            return LookupName(_actionDict, id);
        }
        public string LookupCampaignName(int id)
        {
            return LookupName(_campaignDict, id);
        }
        public string LookupHolidaysName(int id)
        {
            return LookupName(_holidayDict, id);
        }

        protected string LookupName (Dictionary<int, string> dict, int id)
        {
            if (dict == null)
            {
                PreLoadXmlSettings();
            }
            // An id with no entry gives an empty string rather than null.
            if (dict.Any(c => c.Key == id))
            {
                return dict.First(f=>f.Key == id).Value;
            }
            return "";
        }
    }
}
