namespace VTPortal.BLL.Entities.HolidayMatrix
{
    public class HolidayMatrixDetails
    {
        #region Fields
        /// <summary>
        /// Identifier and name start as empty strings, while every numeric-looking column below
        /// starts as the text "0", so an unfilled row shows zeros rather than blanks.
        /// </summary>
        private string m_torzsszam = string.Empty;
        private string m_name = string.Empty;
        private string m_base = "0";
        private string m_I = "0";
        private string m_II = "0";
        private string m_III = "0";
        private string m_IV = "0";
        private string m_V = "0";
        private string m_VI = "0";
        private string m_VII = "0";
        private string m_VIII = "0";
        private string m_IX = "0";
        private string m_X = "0";
        private string m_XI = "0";
        private string m_XII = "0";
        private string m_summary = "0";
        private string m_remainder = "0";
        #endregion

        /// <summary>
        /// Only a parameterless constructor exists; objects are filled through the setters, and any
        /// field not set keeps its default.
        /// </summary>
        public HolidayMatrixDetails() { }

        public string TorzsSzam
        {
            get { return m_torzsszam; }
            set { m_torzsszam = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Base
        {
            get { return m_base; }
            set { m_base = value; }
        }
        public string I
        {
            get { return m_I; }
            set { m_I = value; }
        }

        public string II
        {
            get { return m_II; }
            set { m_II = value; }
        }

        public string III
        {
            get { return m_III; }
            set { m_III = value; }
        }

        public string IV
        {
            get { return m_IV; }
            set { m_IV = value; }
        }

        public string V
        {
            get { return m_V; }
            set { m_V = value; }
        }

        public string VI
        {
            get { return m_VI; }
            set { m_VI = value; }
        }

        public string VII
        {
            get { return m_VII; }
            set { m_VII = value; }
        }

        public string VIII
        {
            get { return m_VIII; }
            set { m_VIII = value; }
        }

        public string IX
        {
            get { return m_IX; }
            set { m_IX = value; }
        }

        public string X
        {
            get { return m_X; }
            set { m_X = value; }
        }

        public string XI
        {
            get { return m_XI; }
            set { m_XI = value; }
        }

        public string XII
        {
            get { return m_XII; }
            set { m_XII = value; }
        }

        public string Summary
        {
            get { return m_summary; }
            set { m_summary = value; }
        }

        /// <summary>
        /// Independent of the other fields, like Summary; any arithmetic behind it belongs to the
        /// code that sets it.
        /// </summary>
        public string Remainder
        {
            get { return m_remainder; }
            set { m_remainder = value; }
        }

    }
}
