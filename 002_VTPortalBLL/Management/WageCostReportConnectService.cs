/*
 * Builds a wage-cost report from an Oracle reporting database in three shapes: a flat table with a
 * totals row appended, a table that repeats each employee row once per period and per combination
 * of item codes, and a semicolon-separated text export. Each public method opens its own
 * connection from the ReportConnectionString setting and fills a main DataTable from a stored
 * procedure in CG_WAGE_COSTS_REPORT_PACKAGE. The two detailed methods then pass that open
 * connection to private helpers, which fetch six item-code lists and six value tables. Amounts are
 * matched to employee rows in memory by BER_AZON, period and item code through GetFilteredValues.
 * Database column names are turned into display headers by GetColumnName, which runs only after
 * every lookup by the original names.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Text;
using System.Web;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// Has no fields: every method works on its own connection, commands and tables, so no state is
    /// shared between calls.
    /// </summary>
    public class WageCostReportConnectService
    {
        /// <summary>
        /// Returns the rows of CG_WAGE_COSTS_REPORT_SIMPLE for the given filters, followed by one
        /// totals row, with the columns renamed for display. The result cursor must contain torzssz
        /// and the nine sum columns used below, because Compute and the row indexer throw on an
        /// unknown column name. A blank or whitespace-only filter reaches the procedure as NULL
        /// through GetValueOrDbNull.
        /// </summary>
        public DataTable GetWageCostReportSimple(string torzs, string nev, string idoszaktol, string idoszaktig, string egysegkod, string koltseghely,
                     string telephely, string kifizetohely, string szellemi, string kolcsonzott)
        {
            DataTable dt = new DataTable();
            // Throws if ReportConnectionString is missing from the configuration, because the
            // indexer then returns null and ConnectionString is read from that null.
            string ConnectionString = ConfigurationManager.ConnectionStrings["ReportConnectionString"].ConnectionString;

            OracleConnection connection = new OracleConnection(ConnectionString);
            connection.Open();

            OracleCommand command = new OracleCommand();
            command.Connection = connection;
            command.CommandText = "CG_WAGE_COSTS_REPORT_PACKAGE.CG_WAGE_COSTS_REPORT_SIMPLE";

            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.Add("P_TORZSSZ", OracleType.VarChar).Value = GetValueOrDbNull(torzs);
            command.Parameters.Add("P_NEV", OracleType.VarChar).Value = GetValueOrDbNull(nev);
            command.Parameters.Add("P_IDOSZAKTOL", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktol);
            command.Parameters.Add("P_IDOSZAKIG", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktig);
            command.Parameters.Add("P_EGYSEGKOD", OracleType.VarChar).Value = GetValueOrDbNull(egysegkod);
            command.Parameters.Add("P_KOLTSEGHELY", OracleType.VarChar).Value = GetValueOrDbNull(koltseghely);
            command.Parameters.Add("P_TELEPHELY", OracleType.VarChar).Value = GetValueOrDbNull(telephely);
            command.Parameters.Add("P_KIFIZETOHELY", OracleType.VarChar).Value = GetValueOrDbNull(kifizetohely);
            command.Parameters.Add("P_SZELLEMI", OracleType.VarChar).Value = GetValueOrDbNull(szellemi);
            command.Parameters.Add("P_KOLCSONZOTT", OracleType.VarChar).Value = GetValueOrDbNull(kolcsonzott);
            // P_RET is the REF CURSOR output. OracleDataAdapter.Fill reads its rows into dt and
            // takes the column names and types from the cursor.
            command.Parameters.Add("P_RET", OracleType.Cursor).Direction = ParameterDirection.Output;

            using (OracleDataAdapter adapter = new OracleDataAdapter(command))
            {
                adapter.Fill(dt);
            }

            // Each Compute call sums one column over the fetched rows before the totals row is
            // added, so the totals do not count themselves. On an empty result, Sum over zero rows
            // gives DBNull, and the totals row then holds DBNull in that column.
            var sumofgrosswage = dt.Compute("Sum(sumofgrosswage)", string.Empty);
            var sumofnetwage = dt.Compute("Sum(sumofnetwage)", string.Empty);
            var sumofgrossovertime = dt.Compute("Sum(sumofgrossovertime)", string.Empty);
            var sumofnetovertime = dt.Compute("Sum(sumofnetovertime)", string.Empty);
            var sumofgrosscafeteria = dt.Compute("Sum(sumofgrosscafeteria)", string.Empty);
            var sumofnetcafeteria = dt.Compute("Sum(sumofnetcafeteria)", string.Empty);
            var sumofgrosstotalcostofwage = dt.Compute("Sum(sumofgrosstotalcostofwage)", string.Empty);
            var sumofgrosstotalcostofovertime = dt.Compute("Sum(sumofgrosstotalcostofovertime)", string.Empty);
            var sumofgrosstotalcostofcafeteria = dt.Compute("Sum(sumofgrosstotalcostofcafeteria)", string.Empty);
            DataRow sumRow = dt.NewRow();
            // The label goes in the torzssz column. Every column of the totals row that is not set
            // here keeps its default, DBNull.
            sumRow["torzssz"] = "Összesen:";
            sumRow["sumofgrosswage"] = sumofgrosswage;
            sumRow["sumofnetwage"] = sumofnetwage;
            sumRow["sumofgrossovertime"] = sumofgrossovertime;
            sumRow["sumofnetovertime"] = sumofnetovertime;
            sumRow["sumofgrosscafeteria"] = sumofgrosscafeteria;
            sumRow["sumofnetcafeteria"] = sumofnetcafeteria;
            sumRow["sumofgrosstotalcostofwage"] = sumofgrosstotalcostofwage;
            sumRow["sumofgrosstotalcostofovertime"] = sumofgrosstotalcostofovertime;
            sumRow["sumofgrosstotalcostofcafeteria"] = sumofgrosstotalcostofcafeteria;
            dt.Rows.Add(sumRow);

            // Renaming comes last because the Compute expressions and the sumRow indexers above
            // address columns by their cursor names. Example: a column named sumofgrosswage
            // becomes "bruttó bér", while a name GetColumnName does not know stays as it is.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                dt.Columns[i].ColumnName = GetColumnName(dt.Columns[i].ColumnName, string.Empty);
            }

            connection.Close();
            connection.Dispose();
            return dt;
        }

        /// <summary>
        /// Converts a filter value for a stored procedure parameter. Null, empty or whitespace-only
        /// text becomes DBNull.Value, so the procedure receives SQL NULL; any other text is passed
        /// on untrimmed. Example: "  " gives DBNull.Value, while " 12 " stays " 12 ". The cast to
        /// object is needed because the two branches of the conditional have different types.
        /// </summary>
        private object GetValueOrDbNull(string item)
        {
            return string.IsNullOrWhiteSpace(item) ? (object)DBNull.Value : item;
        }

        /// <summary>
        /// Builds the detailed report. Each row of CG_WAGE_COSTS_REPORT is repeated for every
        /// period found in the six value tables and for every combination of items from the six
        /// item lists, and each copy carries the amounts looked up for its items. Returns null
        /// rather than an empty table when the main procedure yields no rows. egysegkod,
        /// koltseghely, telephely and kifizetohely filter only the main rows; the value tables are
        /// fetched without them and are only read for the BER_AZON of a main row.
        /// </summary>
        public DataTable GetWageCostReport(string torzs, string nev, string idoszaktol, string idoszaktig, string egysegkod, string koltseghely,
            string telephely, string kifizetohely, string szellemi, string kolcsonzott)
        {
            DataTable dt = new DataTable();
            string ConnectionString = ConfigurationManager.ConnectionStrings["ReportConnectionString"].ConnectionString;

            OracleConnection connection = new OracleConnection(ConnectionString);
            connection.Open();

            OracleCommand command = new OracleCommand();
            command.Connection = connection;
            command.CommandText = "CG_WAGE_COSTS_REPORT_PACKAGE.CG_WAGE_COSTS_REPORT";

            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.Add("P_TORZSSZ", OracleType.VarChar).Value =  GetValueOrDbNull(torzs);
            command.Parameters.Add("P_NEV", OracleType.VarChar).Value = GetValueOrDbNull(nev);
            command.Parameters.Add("P_IDOSZAKTOL", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktol);
            command.Parameters.Add("P_IDOSZAKIG", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktig);
            command.Parameters.Add("P_EGYSEGKOD", OracleType.VarChar).Value = GetValueOrDbNull(egysegkod);
            command.Parameters.Add("P_KOLTSEGHELY", OracleType.VarChar).Value = GetValueOrDbNull(koltseghely);
            command.Parameters.Add("P_TELEPHELY", OracleType.VarChar).Value = GetValueOrDbNull(telephely);
            command.Parameters.Add("P_KIFIZETOHELY", OracleType.VarChar).Value = GetValueOrDbNull(kifizetohely);
            command.Parameters.Add("P_SZELLEMI", OracleType.VarChar).Value = GetValueOrDbNull(szellemi);
            command.Parameters.Add("P_KOLCSONZOTT", OracleType.VarChar).Value = GetValueOrDbNull(kolcsonzott);
            command.Parameters.Add("P_RET", OracleType.Cursor).Direction = ParameterDirection.Output;

            using (OracleDataAdapter adapter = new OracleDataAdapter(command))
            {
                adapter.Fill(dt);
            }

            // Exits before the twelve further procedure calls, so the caller must handle a null
            // result.
            if (!dt.AsEnumerable().Any())
            {
                connection.Close();
                connection.Dispose();
                return null;
            }

            // Each list holds the item codes (JOGCIM_KOD) and names (NEV) of one category. Their
            // row counts drive the nested loops below, and an empty list still gives its loop one
            // pass in which nothing is filled in.
            DataTable wageJogcimek = GetJogcimek(connection, Jogcimek.Wage);
            DataTable overtimeJogcimek = GetJogcimek(connection, Jogcimek.Overtime);
            DataTable cafeteriaJogcimek = GetJogcimek(connection, Jogcimek.Cafeteria);
            DataTable tcwJogcimek = GetJogcimek(connection, Jogcimek.TCW);
            DataTable tcoJogcimek = GetJogcimek(connection, Jogcimek.TCO);
            DataTable tccJogcimek = GetJogcimek(connection, Jogcimek.TCC);

            // Periods come from all six value tables, not from the main rows, so a period appears
            // in the output as soon as any category has a value row for it within the filters.
            List<string> idoszakList = new List<string>();
            DataTable wageTable = GetWageTable(connection, torzs, nev, idoszaktol, idoszaktig, szellemi, kolcsonzott);
            idoszakList = GetIdoszak(wageTable, idoszakList);

            // type is reused for each category. The same GetTipus code selects both this value
            // table and, through GetJogcimek, the item list, which keeps the lists and values of a
            // category aligned.
            string type = GetTipus(Jogcimek.Overtime);
            DataTable overtimeTable = GetPartTable(connection, torzs, nev, idoszaktol, idoszaktig,
                szellemi, kolcsonzott, type);
            idoszakList = GetIdoszak(overtimeTable, idoszakList);

            type = GetTipus(Jogcimek.Cafeteria);
            DataTable cafeteriaTable = GetPartTable(connection, torzs, nev, idoszaktol, idoszaktig,
                szellemi, kolcsonzott, type);
            idoszakList = GetIdoszak(cafeteriaTable, idoszakList);

            type = GetTipus(Jogcimek.TCW);
            DataTable tcwTable = GetPartTable(connection, torzs, nev, idoszaktol, idoszaktig,
                szellemi, kolcsonzott, type);
            idoszakList = GetIdoszak(tcwTable, idoszakList);

            type = GetTipus(Jogcimek.TCO);
            DataTable tcoTable = GetPartTable(connection, torzs, nev, idoszaktol, idoszaktig,
                szellemi, kolcsonzott, type);
            idoszakList = GetIdoszak(tcoTable, idoszakList);

            type = GetTipus(Jogcimek.TCC);
            DataTable tccTable = GetPartTable(connection, torzs, nev, idoszaktol, idoszaktig,
                szellemi, kolcsonzott, type);
            idoszakList = GetIdoszak(tccTable, idoszakList);
            
            // Uses the default culture-aware string comparer, which orders the periods as text;
            // each employee's output rows follow this order.
            idoszakList.Sort();

            // Clone copies only the schema of dt, so outputTable starts empty. The loop below
            // writes by name into columns such as wagejogcim and idoszak, so the main cursor must
            // supply them.
            DataTable outputTable = dt.Clone();
            foreach (DataRow row in dt.Rows)
            {
                foreach (string idoszak in idoszakList)
                {
                    // Each of the six levels loops from 0 to Count inclusive but runs its body
                    // only when the index is below Count or the list is empty. So a list of n>0
                    // items gives n passes, and an empty list gives exactly one pass, at index 0,
                    // that leaves that category as copied from the source row. Example: wage 2,
                    // overtime 3 and four empty lists give 2×3×1×1×1×1 = 6 output rows per source
                    // row and period.
                    for (int wageJogcimRow = 0; wageJogcimRow <= wageJogcimek.Rows.Count; wageJogcimRow++)
                    {
                        if (wageJogcimRow != wageJogcimek.Rows.Count || wageJogcimek.Rows.Count <= 0)
                        {
                            for (int overtimeJogcimRow = 0; overtimeJogcimRow <= overtimeJogcimek.Rows.Count; overtimeJogcimRow++)
                            {
                                if (overtimeJogcimRow != overtimeJogcimek.Rows.Count || overtimeJogcimek.Rows.Count <= 0)
                                {
                                    for (int cafeteriaJogcimRow = 0; cafeteriaJogcimRow <= cafeteriaJogcimek.Rows.Count; cafeteriaJogcimRow++)
                                    {
                                        if (cafeteriaJogcimRow != cafeteriaJogcimek.Rows.Count || cafeteriaJogcimek.Rows.Count <= 0)
                                        {
                                            for (int tcwJogcimRow = 0; tcwJogcimRow <= tcwJogcimek.Rows.Count; tcwJogcimRow++)
                                            {
                                                if (tcwJogcimRow != tcwJogcimek.Rows.Count || tcwJogcimek.Rows.Count <= 0)
                                                {
                                                    for (int tcoJogcimRow = 0; tcoJogcimRow <= tcoJogcimek.Rows.Count; tcoJogcimRow++)
                                                    {
                                                        if (tcoJogcimRow != tcoJogcimek.Rows.Count || tcoJogcimek.Rows.Count <= 0)
                                                        {
                                                            // At the innermost level the guard sits inside the
                                                            // loop body. The tcc columns are filled first, and
                                                            // the check before the row is added decides whether
                                                            // the pass produces a row, which gives the same n
                                                            // passes, or one pass, as the outer levels.
                                                            for (int tccJogcimRow = 0; tccJogcimRow <= tccJogcimek.Rows.Count; tccJogcimRow++)
                                                            {
                                                                // A fresh row is prepared on every pass, including
                                                                // the pass at index Count for a non-empty tcc list,
                                                                // which the guard below does not add.
                                                                DataRow newRow = outputTable.NewRow();

                                                                // Copies every column of the source row, so any
                                                                // category column not overwritten in this pass keeps
                                                                // the value the main procedure returned for that
                                                                // employee.
                                                                newRow.ItemArray = row.ItemArray;

                                                                // BER_AZON is read as a boxed decimal. A boxed
                                                                // decimal can only be unboxed as decimal, so the
                                                                // double cast is needed to get the int used in the
                                                                // filter expression.
                                                                int berazon = (int)(decimal)row["BER_AZON"];
                                                                string jogcimKod = string.Empty;
                                                                string jogcimNev = string.Empty;
                                                                // netto and brutto are reused across the categories.
                                                                // Each GetFilteredValues call overwrites both, and
                                                                // both are zero when no value row matches.
                                                                decimal netto = 0;
                                                                decimal brutto = 0;
                                                                if (tccJogcimRow < tccJogcimek.Rows.Count)
                                                                {
                                                                    jogcimKod = (string)tccJogcimek.Rows[tccJogcimRow]["JOGCIM_KOD"];
                                                                    jogcimNev = (string)tccJogcimek.Rows[tccJogcimRow]["NEV"];
                                                                    GetFilteredValues(tccTable, berazon, idoszak, jogcimKod, out netto, out brutto);
                                                                    // The item label is the code and the name joined by
                                                                    // a dash; for example, code K1 with name N1 gives
                                                                    // "K1-N1".
                                                                    newRow["totalcostofcafeteriajogcim"] = jogcimKod + "-" + jogcimNev;
                                                                    newRow["sumofgrosstotalcostofcafeteria"] = netto;
                                                                }

                                                                if (tccJogcimRow != tccJogcimek.Rows.Count || tccJogcimek.Rows.Count <= 0)
                                                                {
                                                                    if (tcoJogcimRow < tcoJogcimek.Rows.Count)
                                                                    {
                                                                        jogcimKod = (string)tcoJogcimek.Rows[tcoJogcimRow]["JOGCIM_KOD"];
                                                                        jogcimNev = (string)tcoJogcimek.Rows[tcoJogcimRow]["NEV"];
                                                                        GetFilteredValues(tcoTable, berazon, idoszak, jogcimKod, out netto, out brutto);
                                                                        newRow["totalcostofovertimejogcim"] = jogcimKod + "-" + jogcimNev;
                                                                        newRow["sumofgrosstotalcostofovertime"] = netto;
                                                                    }

                                                                    if (tcwJogcimRow < tcwJogcimek.Rows.Count)
                                                                    {
                                                                        jogcimKod = (string)tcwJogcimek.Rows[tcwJogcimRow]["JOGCIM_KOD"];
                                                                        jogcimNev = (string)tcwJogcimek.Rows[tcwJogcimRow]["NEV"];
                                                                        GetFilteredValues(tcwTable, berazon, idoszak, jogcimKod, out netto, out brutto);
                                                                        newRow["totalcostofwagejogcim"] = jogcimKod + "-" + jogcimNev;
                                                                        newRow["sumofgrosstotalcostofwage"] = netto;
                                                                    }

                                                                    if (cafeteriaJogcimRow < cafeteriaJogcimek.Rows.Count)
                                                                    {
                                                                        jogcimKod = (string)cafeteriaJogcimek.Rows[cafeteriaJogcimRow]["JOGCIM_KOD"];
                                                                        jogcimNev = (string)cafeteriaJogcimek.Rows[cafeteriaJogcimRow]["NEV"];
                                                                        GetFilteredValues(cafeteriaTable, berazon, idoszak, jogcimKod, out netto, out brutto);
                                                                        newRow["cafeteriajogcim"] = jogcimKod + "-" + jogcimNev;
                                                                        newRow["sumofnetcafeteria"] = netto;
                                                                        newRow["sumofgrosscafeteria"] = brutto;
                                                                    }

                                                                    if (overtimeJogcimRow < overtimeJogcimek.Rows.Count)
                                                                    {
                                                                        jogcimKod = (string)overtimeJogcimek.Rows[overtimeJogcimRow]["JOGCIM_KOD"];
                                                                        jogcimNev = (string)overtimeJogcimek.Rows[overtimeJogcimRow]["NEV"];
                                                                        GetFilteredValues(overtimeTable, berazon, idoszak, jogcimKod, out netto, out brutto);
                                                                        newRow["overtimejogcim"] = jogcimKod + "-" + jogcimNev;
                                                                        newRow["sumofnetovertime"] = netto;
                                                                        newRow["sumofgrossovertime"] = brutto;
                                                                    }

                                                                    if (wageJogcimRow < wageJogcimek.Rows.Count)
                                                                    {
                                                                        jogcimKod = (string)wageJogcimek.Rows[wageJogcimRow]["JOGCIM_KOD"];
                                                                        jogcimNev = (string)wageJogcimek.Rows[wageJogcimRow]["NEV"];
                                                                        GetFilteredValues(wageTable, berazon, idoszak, jogcimKod, out netto, out brutto);
                                                                        // The period is written only in the wage block, so
                                                                        // when the wage list is empty the idoszak column
                                                                        // keeps the value copied from the source row.
                                                                        newRow["idoszak"] = idoszak;
                                                                        newRow["wagejogcim"] = jogcimKod + "-" + jogcimNev;
                                                                        newRow["sumofnetwage"] = netto;
                                                                        newRow["sumofgrosswage"] = brutto;
                                                                    }

                                                                    outputTable.Rows.Add(newRow);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Renamed only after all rows are built, because the loop above writes columns by
            // their cursor names.
            for (int i = 0; i < outputTable.Columns.Count; i++)
            {
                outputTable.Columns[i].ColumnName = GetColumnName(outputTable.Columns[i].ColumnName, string.Empty);
            }

            connection.Close();
            connection.Dispose();
            return outputTable;
        }

        /// <summary>
        /// Finds the amounts of one item for one employee and period in a value table using
        /// DataTable.Select. The filter is built as text: berazon 7, period P and code K give
        /// BER_AZON=7 AND IDOSZAK='P' AND JOGCIM_KOD='K'. With no match both outputs stay 0. With
        /// several matches, the NETTO and BRUTTO of the last matching row are kept, not summed. The
        /// table must have all five named columns, and NETTO and BRUTTO must hold decimals.
        /// </summary>
        private void GetFilteredValues(DataTable dt, int berazon, string idoszak, string jogcimkod, out decimal netto, out decimal brutto)
        {
            netto = 0;
            brutto = 0;
            string expression = "BER_AZON=" + berazon + " AND IDOSZAK='" + idoszak + "' AND JOGCIM_KOD='" + jogcimkod + "'";

            DataRow[] foundRows;
            foundRows = dt.Select(expression);
            foreach (DataRow row in foundRows)
            {
                netto = (decimal)row["NETTO"];
                brutto = (decimal)row["BRUTTO"];
            }
            foundRows = null;
        }

        /// <summary>
        /// Appends each distinct non-null IDOSZAK string of dt to the given list and returns that
        /// same list, so the callers' repeated assignments keep one growing list. The as cast skips
        /// DBNull and any value that is not a string, and Contains checks for duplicates with a
        /// linear scan.
        /// </summary>
        private List<string> GetIdoszak(DataTable dt, List<string> idoszakList)
        {
            foreach (DataRow row in dt.Rows)
            {
                string idoszak = row["IDOSZAK"] as string;
                if (idoszak == null)
                {
                    continue;
                }
                if (idoszakList.Contains(idoszak))
                {
                    continue;
                }
                idoszakList.Add(idoszak);
            }

            return idoszakList;
        }

        /// <summary>
        /// Fetches the item list of one category by passing its type code to
        /// CG_WAGE_COSTS_REPORT_JOGCIMEK on the caller's connection. It neither opens nor closes
        /// that connection, so it must run between the caller's Open and Close. The table is named
        /// after the type code, and callers read JOGCIM_KOD and NEV from it as strings.
        /// </summary>
        private DataTable GetJogcimek(OracleConnection connection, Jogcimek enuJogcimek)
        {
            string tipus = this.GetTipus(enuJogcimek);
            OracleCommand command = new OracleCommand();
            command.Connection = connection;
            command.CommandText = "CG_WAGE_COSTS_REPORT_PACKAGE.CG_WAGE_COSTS_REPORT_JOGCIMEK";

            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.Add("P_TIPUS", OracleType.VarChar).Value = GetValueOrDbNull(tipus);
            command.Parameters.Add("P_RET", OracleType.Cursor).Direction = ParameterDirection.Output;

            using (OracleDataAdapter adapter = new OracleDataAdapter(command))
            {
                DataTable dt = new DataTable(tipus);
                adapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Maps each category to the type code sent as P_TIPUS to the item-list and value
        /// procedures. All six enum members have a case, so the default branch throws only for a
        /// value outside the enum, such as an integer cast to it.
        /// </summary>
        private string GetTipus(Jogcimek jogcimek)
        {
            switch (jogcimek)
            {
                case Jogcimek.Wage:
                    return "S_0743_BER";
                case Jogcimek.Overtime:
                    return "S_0743_TUL";
                case Jogcimek.Cafeteria:
                    return "S_0743_KAF";
                case Jogcimek.TCW:
                    return "S_0743_MUN";
                case Jogcimek.TCO:
                    return "S_0743_TUM";
                case Jogcimek.TCC:
                    return "S_0743_KAB";
                default:
                    throw new Exception("misising Jogcimek enum");
            }
        }

        /// <summary>
        /// Fetches one category's values per employee and period from CG_WAGE_COSTS_REPORT_PART on
        /// the caller's open connection. Only six of the report filters are passed, plus the type
        /// code. tipus is sent as it is, without GetValueOrDbNull, and every caller passes a code
        /// from GetTipus.
        /// </summary>
        private DataTable GetPartTable(OracleConnection connection, string torzs, string nev, string idoszaktol, string idoszaktig,
            string szellemi, string kolcsonzott, string tipus)
        {
            OracleCommand command = new OracleCommand();
            command.Connection = connection;
            command.CommandText = "CG_WAGE_COSTS_REPORT_PACKAGE.CG_WAGE_COSTS_REPORT_PART";

            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.Add("P_TORZSSZ", OracleType.VarChar).Value = GetValueOrDbNull(torzs);
            command.Parameters.Add("P_NEV", OracleType.VarChar).Value = GetValueOrDbNull(nev);
            command.Parameters.Add("P_IDOSZAKTOL", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktol);
            command.Parameters.Add("P_IDOSZAKIG", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktig);
            command.Parameters.Add("P_SZELLEMI", OracleType.VarChar).Value = GetValueOrDbNull(szellemi);
            command.Parameters.Add("P_KOLCSONZOTT", OracleType.VarChar).Value = GetValueOrDbNull(kolcsonzott);
            command.Parameters.Add("P_TIPUS", OracleType.VarChar).Value = tipus;
            command.Parameters.Add("P_RET", OracleType.Cursor).Direction = ParameterDirection.Output;

            using (OracleDataAdapter adapter = new OracleDataAdapter(command))
            {
                DataTable dt = new DataTable(tipus);
                adapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Has the same shape as GetPartTable but calls CG_WAGE_COSTS_REPORT_WAGE. Its type code is
        /// fixed here and equals what GetTipus returns for Wage, so the two must change together.
        /// </summary>
        private DataTable GetWageTable(OracleConnection connection, string torzs, string nev, string idoszaktol, string idoszaktig,
            string szellemi, string kolcsonzott)
        {
            OracleCommand command = new OracleCommand();
            command.Connection = connection;
            command.CommandText = "CG_WAGE_COSTS_REPORT_PACKAGE.CG_WAGE_COSTS_REPORT_WAGE";

            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.Add("P_TORZSSZ", OracleType.VarChar).Value = GetValueOrDbNull(torzs);
            command.Parameters.Add("P_NEV", OracleType.VarChar).Value = GetValueOrDbNull(nev);
            command.Parameters.Add("P_IDOSZAKTOL", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktol);
            command.Parameters.Add("P_IDOSZAKIG", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktig);
            command.Parameters.Add("P_SZELLEMI", OracleType.VarChar).Value = GetValueOrDbNull(szellemi);
            command.Parameters.Add("P_KOLCSONZOTT", OracleType.VarChar).Value = GetValueOrDbNull(kolcsonzott);
            command.Parameters.Add("P_TIPUS", OracleType.VarChar).Value = "S_0743_BER";
            command.Parameters.Add("P_RET", OracleType.Cursor).Direction = ParameterDirection.Output;

            using (OracleDataAdapter adapter = new OracleDataAdapter(command))
            {
                DataTable dt = new DataTable("wage");
                adapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Maps a column name, compared in lower case, to its display header; unknown names come
        /// back unchanged. prefix is prepended only for brutto, netto and jogcim, so
        /// GetColumnName("NETTO", "x ") gives "x nettó". The table methods rename columns through
        /// this, and the CSV method uses it for header cells and category labels.
        /// </summary>
        private string GetColumnName(string colName, string prefix = "")
        {
            switch (colName.ToLower())
            {
                case "idoszak":
                    return "Időszak";
                case "ber_azon":
                    return "Bér azon";
                case "torzssz":
                    return "Törzsszám";
                case "dolgozonev":
                    return "Dolgozó neve";
                case "egysegnev":
                    return "Egység";
                case "wagejogcim":
                    return "bér jogcím";
                case "sumofgrosswage":
                    return "bruttó bér";
                case "sumofnetwage":
                    return "nettó bér";
                case "overtimejogcim":
                    return "túlóra jogcím";
                case "sumofgrossovertime":
                    return "bruttó túlóra";
                case "sumofnetovertime":
                    return "nettó túlóra";
                case "cafeteriajogcim":
                    return "kafetéria jogcím";
                case "sumofgrosscafeteria":
                    return "bruttó kafetéria";
                case "sumofnetcafeteria":
                    return "nettó kafetéria";
                case "totalcostofwagejogcim":
                    return "bér munk. költsége jogcím";
                case "sumofgrosstotalcostofwage":
                    return "bér munk. költsége";
                case "totalcostofovertimejogcim":
                    return "túlóra munk. költség jogcím ";
                case "sumofgrosstotalcostofovertime":
                    return "túlóra munk. költsége";
                // These two headers differ only by a trailing space, which keeps them distinct
                // when both columns are renamed in one table; setting a column name that is
                // already in use throws DuplicateNameException.
                case "totalcostofcafeteriajogcim":
                    return "Kaf. munk. költsége ";
                case "sumofgrosstotalcostofcafeteria":
                    return "Kaf. munk. költsége";
                case "koltseghely":
                    return "Költséghely";
                case "telephely":
                    return "Telephely";
                case "kifizetohely":
                    return "Kifizetőhely";
                case "szellemi":
                    return "Szellemi";
                case "brutto":
                    return prefix + "bruttó";
                case "netto":
                    return prefix + "nettó";
                case "jogcim":
                    return prefix + "jogcím";
                case "jogcim_tipus":
                    return "Jogcím típus";
                default:
                    return colName;
            }
        }

        /// <summary>
        /// Produces the detailed report as semicolon-separated text in long form: one line per
        /// employee, period, category and item with a nonzero amount, instead of the cross-product
        /// rows of GetWageCostReport. Returns null when the main procedure yields no rows.
        /// </summary>
        public string GetWageCostReportCsv(string torzs, string nev, string idoszaktol, string idoszaktig, string egysegkod, string koltseghely,
            string telephely, string kifizetohely, string szellemi, string kolcsonzott)
        {
            DataTable dt = new DataTable();
            string ConnectionString = ConfigurationManager.ConnectionStrings["ReportConnectionString"].ConnectionString;

            OracleConnection connection = new OracleConnection(ConnectionString);
            connection.Open();

            OracleCommand command = new OracleCommand();
            command.Connection = connection;
            command.CommandText = "CG_WAGE_COSTS_REPORT_PACKAGE.CG_WAGE_COSTS_REPORT";

            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.Add("P_TORZSSZ", OracleType.VarChar).Value = GetValueOrDbNull(torzs);
            command.Parameters.Add("P_NEV", OracleType.VarChar).Value = GetValueOrDbNull(nev);
            command.Parameters.Add("P_IDOSZAKTOL", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktol);
            command.Parameters.Add("P_IDOSZAKIG", OracleType.VarChar).Value = GetValueOrDbNull(idoszaktig);
            command.Parameters.Add("P_EGYSEGKOD", OracleType.VarChar).Value = GetValueOrDbNull(egysegkod);
            command.Parameters.Add("P_KOLTSEGHELY", OracleType.VarChar).Value = GetValueOrDbNull(koltseghely);
            command.Parameters.Add("P_TELEPHELY", OracleType.VarChar).Value = GetValueOrDbNull(telephely);
            command.Parameters.Add("P_KIFIZETOHELY", OracleType.VarChar).Value = GetValueOrDbNull(kifizetohely);
            command.Parameters.Add("P_SZELLEMI", OracleType.VarChar).Value = GetValueOrDbNull(szellemi);
            command.Parameters.Add("P_KOLCSONZOTT", OracleType.VarChar).Value = GetValueOrDbNull(kolcsonzott);
            command.Parameters.Add("P_RET", OracleType.Cursor).Direction = ParameterDirection.Output;

            using (OracleDataAdapter adapter = new OracleDataAdapter(command))
            {
                adapter.Fill(dt);
            }

            if (!dt.AsEnumerable().Any())
            {
                connection.Close();
                connection.Dispose();
                return null;
            }

            // Same fetch sequence as in GetWageCostReport. All lists and value tables must be
            // loaded before the Close below, since the helpers reuse this connection; the text is
            // then built purely from memory.
            DataTable wageJogcimek = GetJogcimek(connection, Jogcimek.Wage);
            DataTable overtimeJogcimek = GetJogcimek(connection, Jogcimek.Overtime);
            DataTable cafeteriaJogcimek = GetJogcimek(connection, Jogcimek.Cafeteria);
            DataTable tcwJogcimek = GetJogcimek(connection, Jogcimek.TCW);
            DataTable tcoJogcimek = GetJogcimek(connection, Jogcimek.TCO);
            DataTable tccJogcimek = GetJogcimek(connection, Jogcimek.TCC);

            List<string> idoszakList = new List<string>();
            DataTable wageTable = GetWageTable(connection, torzs, nev, idoszaktol, idoszaktig, szellemi, kolcsonzott);
            idoszakList = GetIdoszak(wageTable, idoszakList);

            string type = GetTipus(Jogcimek.Overtime);
            DataTable overtimeTable = GetPartTable(connection, torzs, nev, idoszaktol, idoszaktig,
                szellemi, kolcsonzott, type);
            idoszakList = GetIdoszak(overtimeTable, idoszakList);

            type = GetTipus(Jogcimek.Cafeteria);
            DataTable cafeteriaTable = GetPartTable(connection, torzs, nev, idoszaktol, idoszaktig,
                szellemi, kolcsonzott, type);
            idoszakList = GetIdoszak(cafeteriaTable, idoszakList);

            type = GetTipus(Jogcimek.TCW);
            DataTable tcwTable = GetPartTable(connection, torzs, nev, idoszaktol, idoszaktig,
                szellemi, kolcsonzott, type);
            idoszakList = GetIdoszak(tcwTable, idoszakList);

            type = GetTipus(Jogcimek.TCO);
            DataTable tcoTable = GetPartTable(connection, torzs, nev, idoszaktol, idoszaktig,
                szellemi, kolcsonzott, type);
            idoszakList = GetIdoszak(tcoTable, idoszakList);

            type = GetTipus(Jogcimek.TCC);
            DataTable tccTable = GetPartTable(connection, torzs, nev, idoszaktol, idoszaktig,
                szellemi, kolcsonzott, type);
            idoszakList = GetIdoszak(tccTable, idoszakList);

            idoszakList.Sort();
            connection.Close();
            connection.Dispose();

            StringBuilder csv = new StringBuilder();
            // Header cells, in the order AddJogcim writes each line. GetColumnName lower-cases
            // them, so TORZSSZ becomes "Törzsszám" and idoszak becomes "Időszak"; jogcim, netto
            // and brutto get the empty default prefix.
            string[] columnNames = new string[] { "TORZSSZ", "dolgozonev", "egysegnev", "BER_AZON", "idoszak"
                                , "jogcim_tipus", "jogcim", "netto", "brutto", "koltseghely", "telephely", "kifizetohely", "szellemi" };
            foreach (string column in columnNames)
            {
                string colName = GetColumnName(column);
                EscapeValue(colName, csv);
                csv.Append(';');
            }
            csv.Append(Environment.NewLine);

            // For each employee and each sorted period, the six categories are written in a fixed
            // order. The category cell of each line is the display header of that category's item
            // column, for example "bér jogcím" for wage items. bruttoVal is true for all six, so
            // every line carries both amounts.
            foreach (DataRow row in dt.Rows)
            {
                foreach (string idoszak in idoszakList)
                {
                    AddJogcim(csv, row, GetColumnName("wagejogcim"), wageJogcimek, wageTable, idoszak, true);
                    AddJogcim(csv, row, GetColumnName("overtimejogcim"), overtimeJogcimek, overtimeTable, idoszak, true);
                    AddJogcim(csv, row, GetColumnName("cafeteriajogcim"), cafeteriaJogcimek, cafeteriaTable, idoszak, true);
                    AddJogcim(csv, row, GetColumnName("totalcostofwagejogcim"), tcwJogcimek, tcwTable, idoszak, true);
                    AddJogcim(csv, row, GetColumnName("totalcostofovertimejogcim"), tcoJogcimek, tcoTable, idoszak, true);
                    AddJogcim(csv, row, GetColumnName("totalcostofcafeteriajogcim"), tccJogcimek, tccTable, idoszak, true);
                }
            }
            
            return csv.ToString();
        }

        /// <summary>
        /// Writes one CSV line for each item of the category that has a nonzero amount for this
        /// employee and period; an empty item list writes nothing. The employee fields are read
        /// once by name and cast to string, so those columns must hold non-null text. The 13 cells
        /// follow the header order, and the last is written without a trailing separator.
        /// </summary>
        private void AddJogcim(StringBuilder csv, DataRow row, string tipus, DataTable jogcimek, DataTable jogcimekValueTable, string idoszak, bool bruttoVal = false)
        {
            if (jogcimek.Rows.Count == 0)
            {
                return;
            }

            string torzsszam = (string)row["TORZSSZ"];
            string dolgozonev = (string)row["dolgozonev"];
            string egysegnev = (string)row["egysegnev"];
            int berazon = (int)(decimal)row["BER_AZON"];
            string koltseghely = (string)row["koltseghely"];
            string telephely = (string)row["telephely"];
            string kifizetohely = (string)row["kifizetohely"];
            string szellemi = (string)row["szellemi"];
            for (int jogcimSor = 0; jogcimSor < jogcimek.Rows.Count; jogcimSor++)
            {
                var val = GetJogcimValue(csv, jogcimek, jogcimSor, jogcimekValueTable, berazon, idoszak, bruttoVal);
                if (val == null)
                {
                    continue;
                }

                AddValueToCsv(torzsszam, csv);
                AddValueToCsv(dolgozonev, csv);
                AddValueToCsv(egysegnev, csv);
                AddValueToCsv(berazon.ToString(), csv);
                AddValueToCsv(idoszak, csv);
                AddValueToCsv(tipus, csv);
                AddValueToCsv(val.Item1, csv);
                AddValueToCsv(val.Item2, csv);
                AddValueToCsv(val.Item3, csv);
                AddValueToCsv(koltseghely, csv);
                AddValueToCsv(telephely, csv);
                AddValueToCsv(kifizetohely, csv);
                AddValueToCsv(szellemi, csv, true);
                csv.Append(Environment.NewLine);
            }
        }

        /// <summary>
        /// Returns the label "code-name", the net amount and, when bruttoVal is set, the gross
        /// amount as strings. It returns null when both amounts are zero, which also covers a
        /// missing value row. Example: netto 0 with brutto 15 still gives a line, with "0" in the
        /// net cell.
        /// </summary>
        private Tuple<string, string, string> GetJogcimValue(StringBuilder csv, DataTable jogcimTable, int rownum, DataTable valueTable, int berazon, string idoszak, bool bruttoVal = false)
        {
            string jogcimKod = (string)jogcimTable.Rows[rownum]["JOGCIM_KOD"];
            string jogcimNev = (string)jogcimTable.Rows[rownum]["NEV"];
            decimal netto = 0;
            decimal brutto = 0;
            GetFilteredValues(valueTable, berazon,
                idoszak, jogcimKod, out netto, out brutto);
            if (netto == 0 && brutto == 0)
            {
                return null;
            }            
            string jogcim = jogcimKod + "-" + jogcimNev;
            // decimal.ToString uses the current culture. Under a culture with a decimal comma,
            // 1234.5 becomes 1234,5, and EscapeValue then quotes it because it contains a comma.
            string netVal = netto.ToString();
            string bruttoValStr = string.Empty;
            if (bruttoVal)
            {
                bruttoValStr = brutto.ToString();
            }

            return new Tuple<string,string,string>(jogcim, netVal, bruttoValStr);
        }
        
        /// <summary>
        /// Escapes one cell and appends the semicolon separator unless last is set; AddJogcim sets
        /// last for the final cell of each line.
        /// </summary>
        private static void AddValueToCsv(string value, StringBuilder csv, bool last = false)
        {
            EscapeValue(value, csv);
            if (!last)
            {
                csv.Append(';');
            }
        }

        /// <summary>
        /// Wraps a value in double quotes when it contains a double quote, comma or semicolon, and
        /// doubles any inner quotes; other values are appended unchanged. Example: a"b;c is written
        /// as "a""b;c".
        /// </summary>
        private static void EscapeValue(string value, StringBuilder csv)
        {
            if (value.IndexOfAny(new char[] { '"', ',', ';' }) != -1)
            {
                csv.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
            }
            else
            {
                csv.Append(value);
            }
        }

        /// <summary>
        /// The six item categories: wage, overtime, cafeteria, TCW, TCO and TCC, each mapped to a
        /// type code by GetTipus. GetWageCostReport nests its loops in this order, wage outermost,
        /// and the CSV export writes the categories in the same order.
        /// </summary>
        private enum Jogcimek
        {
            Wage,
            Overtime,
            Cafeteria,
            TCW,
            TCO,
            TCC
        }
    }
}
