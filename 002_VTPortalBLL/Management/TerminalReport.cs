/*
 * Runs the worked-hours report stored procedure on an Oracle database and returns its result set
 * as a DataTable ready for a template. The connection string is read from the
 * ReportConnectionString entry. Each filter string is passed as a VarChar parameter, with blanks
 * sent as NULL, and the rows come back through a cursor output parameter. After loading, a totals
 * row is appended and the raw column names are replaced by display captions, which the template's
 * formatting relies on.
 */
using VTPortal.Common.Extensions;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System;
using System.Configuration;

namespace VTPortal.BLL.Management
{
    public class HoursWorkedReportConnectService
    {
        private string commandText = "";
        /// <summary>
        /// Every filter is optional: null, empty or whitespace arguments become DBNull, so the
        /// procedure receives NULL for them. The connection is opened here and closed just before
        /// returning.
        /// </summary>
        public DataTable CreateOracleCommand(string torzs, string nev, string idoszaktol, string idoszaktig,
            string egysegkod, string koltseghely, string telephely, string kifizetohely, string szellemi, string kolcsonzott)
        {
            DataTable reportDataTable = new DataTable();
            string oradb = ConfigurationManager.ConnectionStrings["ReportConnectionString"].ConnectionString;
            OracleConnection conn = new OracleConnection(oradb);

            conn.Open();

            OracleCommand cmd = new OracleCommand();
            cmd.Connection = conn;

            cmd.CommandText = "CG_WORKED_HOURS_REPORT_PACKAGE.CG_WORKED_HOURS_REPORT";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("P_TORZSSZ", OracleType.VarChar).Value = GetValueOrDbNull(torzs);
            cmd.Parameters.Add("P_NEV", OracleType.VarChar).Value = GetValueOrDbNull(nev);
            cmd.Parameters.Add("P_IDOSZAKTOL", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktol);
            cmd.Parameters.Add("P_IDOSZAKIG", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktig);
            cmd.Parameters.Add("P_EGYSEGKOD", OracleType.VarChar).Value = GetValueOrDbNull(egysegkod);
            cmd.Parameters.Add("P_KOLTSEGHELY", OracleType.VarChar).Value = GetValueOrDbNull(koltseghely);
            cmd.Parameters.Add("P_TELEPHELY", OracleType.VarChar).Value = GetValueOrDbNull(telephely);
            cmd.Parameters.Add("P_KIFIZETOHELY", OracleType.VarChar).Value = GetValueOrDbNull(kifizetohely);
            cmd.Parameters.Add("P_SZELLEMI", OracleType.VarChar).Value = GetValueOrDbNull(szellemi);
            cmd.Parameters.Add("P_KOLCSONZOTT", OracleType.VarChar).Value = GetValueOrDbNull(kolcsonzott);
            // P_RET is the output cursor from which the adapter reads the result rows.
            cmd.Parameters.Add("P_RET", OracleType.Cursor).Direction = ParameterDirection.Output;

            using (OracleDataAdapter adapter = new OracleDataAdapter(cmd))
            {
                adapter.Fill(reportDataTable);
            }

            //összesítõ sor a riport végére!
            DataRow newRow = reportDataTable.NewRow();
            // Collects the column names before any renaming, so they match the names used in the
            // Compute expressions below.
            string[] reportColumnsArray = reportDataTable.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray<string>();
            // Sums start at the fourth column, so the first three are not totalled; the first
            // column later gets the Összesen: label.
            for (int i =3; i < reportColumnsArray.Length; i++)
            {
                try
                {
                    // Compute evaluates Sum over all loaded rows. A column it cannot sum, such as
                    // a text column, throws and is skipped, leaving that cell empty in the totals
                    // row.
                    newRow[reportColumnsArray[i]] = reportDataTable.Compute(String.Format("Sum({0})", reportColumnsArray[i]), string.Empty);
                }
                catch { };
            }
            newRow[reportColumnsArray[0]] = "Összesen:";
            reportDataTable.Rows.Add(newRow);

            //a forázs a template-ben az oszlopneveket használja fel, amik a string-ek így modosítunk rajtuk egy kicsit
            for (int i = 0; i < reportDataTable.Columns.Count; i++)
            {
                // Renaming happens only after the totals, because the Compute calls above refer to
                // the original names. Names missing from the map stay unchanged.
                reportDataTable.Columns[i].ColumnName = GetColumnName(reportDataTable.Columns[i].ColumnName);
            }
            
            conn.Close();
            conn.Dispose();
            return reportDataTable;

        }

        private string GetColumnName(string colName)
        {
            // Matching ignores case, so TORZSSZ and torzssz map to the same caption; unmatched
            // names are returned exactly as given.
            switch (colName.ToLower())
            {
                case "torzssz":
                    return "Törzsszám";
                case "dolgozonev":
                    return "Dolgozó neve";
                case "egysegnev":
                    return "Egység";
                case "brutto":
                    return "Összes munkaidő";
                case "overtime0":
                    return "Túlóra 0%";
                case "overtime50":
                    return "Túlóra 50%";
                case "overtime100":
                    return "Túlóra 100%";
                case "sumworktime":
                    return "Összesen";
                case "szabadsag":
                    return "Szabadság";
                case "betegszabadsag":
                    return "Betegszabadság";
                case "koltseghely":
                    return "Költséghely";
                case "telephely":
                    return "Telephely";
                case "kifizetohely":
                    return "Kifizetőhely";
                case "szellemi":
                    return "Szellemi";
                case "hi_oka_300":
                    return "Fizetett szabadság";
                case "hi_oka_318":
                    return "F.nélküli szab. napok  (Külf. munkavállalás)";
                case "hi_oka_321":
                    return "F.nélküli szab. napok  (Egyéb ok)";
                case "hi_oka_322":
                    return "Igazolt fizetés nélküli hiányzás miatti k.napok";
                case "hi_oka_323":
                    return "Igazolatlan fizetés nélküli hiányzás miatti k.nap";
                case "hi_oka_329":
                    return "Igazolt fizetett távollét napok";
                case "hi_oka_335":
                    return "Igazolt fiz. táv. napok /közeli hozzátart. halála";
                case "hi_oka_336":
                    return "Igazolt fiz. táv. napok /köt. orv. vizsg.";
                case "hi_oka_3361":
                    return "Külföldi napidíj (napos)";
                case "hi_oka_3363":
                    return "Belföldi napidíj (napos)";
                case "hi_oka_337":
                    return "Igazolt fiz. táv. napok /véradás";
                case "hi_oka_338":
                    return "Külföldi kiküldetés(ATL)nap";
                case "hi_oka_339":
                    return "Igazolt fiz. táv. napok /szakszervezet";
                case "hi_oka_342":
                    return "Igazolt fiz. táv. napok /iskola, tanf., tov.képz.";
                case "hi_oka_357":
                    return "?Betegség napok (valószínû táppénz)";
                case "hi_oka_363":
                    return "Tanulmányi szabadság napok";
                case "hi_oka_369":
                    return "Külsõ munka napja";
                case "hi_oka_378":
                    return "Apákat megilletõ kedvezmény";
                case "hi_oka_445":
                    return "Csúsztatás napok";
                case "hi_oka_9167":
                    return "Feldolgozatlan nap";
                default:
                    return colName;
            }

        }

        private object GetValueOrDbNull(string item)
        {
            // Whitespace-only input is treated like empty input, so "  " gives DBNull. Any other
            // text is passed unchanged, without trimming.
            if (String.IsNullOrWhiteSpace(item))
            {
                return DBNull.Value;
            }
            else
            {
                return item;
            }
        }
        
    }
}
