/*
 * Carries the settings of one export: a file name, an ExportDataTypeEnum kind and an optional
 * entitlement list. ExportParameterAbacus adds a column list that it parses from a comma-separated
 * string. The values are only stored here, and nothing in these classes checks or uses them.
 */
using System;
using System.Collections.Generic;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Export
{
    public class ExportParameter
    {
        #region Private
        private ExportDataTypeEnum m_exportType;
        private string m_filename;
        /// <summary>
        /// Stays null until EntitlementList is set, because neither constructor fills it.
        /// </summary>
        private IList<string> m_entitlementList;
        #endregion

        public ExportParameter(string filename, ExportDataTypeEnum exportType)
        {
            this.m_filename = filename;
            this.m_exportType = exportType;
        }

        #region Public methods and properties
        public ExportDataTypeEnum ExportType
        {
            set { m_exportType = value; }
            get { return m_exportType; }
        }

        public string FileName
        {
            set { m_filename = value; }
            get { return m_filename; }
        }

        public IList<string> EntitlementList
        {
            set { m_entitlementList = value; }
            get { return m_entitlementList; }
        }
        #endregion

    }

    public class ExportParameterAbacus : ExportParameter
    {
        #region Private
        private IList<string> m_columnList;
        #endregion

        public ExportParameterAbacus(string filename, ExportDataTypeEnum exportType, string columnNames)
            : base(filename, exportType)
        {
            if (columnNames != null)
            {
                // Split does no trimming, so "A, B" yields "A" and " B". An empty string yields
                // one empty entry, and a null argument leaves ColumnList null.
                m_columnList = columnNames.Split(',');
            }
        }

        public IList<string> ColumnList
        {
            get { return this.m_columnList; }
        }
    }
}
