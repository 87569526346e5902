/*
 * Holds one template's work-time settings: flags, per-shift-pair work-time counts, three shift
 * start times as "HH:mm" strings, master and edge time bounds, and a base hour. Most members are
 * plain get/set properties over fields with defaults. Two getters derive values instead.
 * IsShiftAllowanceby2013MT compares the three start times with fixed strings.
 * Is168hoursOfUninterrupted combines two flags that can only be written. Neither constructor
 * touches the per-pair counts, the start times or the master and edge bounds, so those keep their
 * field defaults until assigned.
 */
namespace VTPortal.BLL.Entities.Zalrefen
{
    public class TemplateRule
    {
        //Private membervariables
        private bool m_isShared;
        /// <summary>
        /// No constructor sets this; it stays false until IsWorktimeBreakCounted is assigned.
        /// </summary>
        private bool m_isWorktimeBreakCounted;
        private bool m_isFlexible;
        private int m_workTimeAfter6;
        /// <summary>
        /// The nine WorkTimeAfter6 fields and nine WorkTimeAfter9 fields, one for each pairing of
        /// the DE, DU and EJ suffixes, start at zero and change only through their own properties.
        /// </summary>
        private int m_workTimeAfter6DEDE;
        private int m_workTimeAfter6DEDU;
        private int m_workTimeAfter6DEEJ;
        private int m_workTimeAfter6DUDE;
        private int m_workTimeAfter6DUDU;
        private int m_workTimeAfter6DUEJ;
        private int m_workTimeAfter6EJDE;
        private int m_workTimeAfter6EJDU;
        private int m_workTimeAfter6EJEJ;
        private int m_workTimeAfter9DEDE;
        private int m_workTimeAfter9DEDU;
        private int m_workTimeAfter9DEEJ;
        private int m_workTimeAfter9DUDE;
        private int m_workTimeAfter9DUDU;
        private int m_workTimeAfter9DUEJ;
        private int m_workTimeAfter9EJDE;
        private int m_workTimeAfter9EJDU;
        private int m_workTimeAfter9EJEJ;
        /// <summary>
        /// These defaults feed IsShiftAllowanceby2013MT, which uses exact string equality, so
        /// "6:00" without the leading zero would not match "06:00".
        /// </summary>
        private string m_hourDivisionStartDE = "06:00" ;
        private string m_hourDivisionStartDU = "14:00";
        private string m_hourDivisionStartEJ = "22:00";
        /// <summary>
        /// Master and edge bounds default to a single space rather than null or empty, so a
        /// null-or-empty test treats them as set even before real times are assigned.
        /// </summary>
        private string m_masterTimeStart = " ";
        private string m_masterTimeEnd = " ";
        private string m_edgeTimeStart = " ";
        private string m_edgeTimeEnd = " ";
        private int m_worktimeAfter9;
        private double m_baseHour;
        /// <summary>
        /// Both list flags have setters only; their values are read back solely through
        /// Is168hoursOfUninterrupted.
        /// </summary>
        private bool m_isNotNormalShiftTypeList;
        private bool m_is168hours_of_uninterruptedbyList;
        private bool m_is168hours_of_uninterrupted;
        private bool m_isDayTypeEditable;
        private int m_templateId;
        //Constructors
        /// <summary>
        /// Constructor to use when creating a updating the template
        /// </summary>
        /// <param name="isShared"></param>
        /// <param name="workTimeAfter6"></param>
        /// <param name="worktimeAfter9"></param>
        public TemplateRule(bool isShared, int workTimeAfter6, int worktimeAfter9, bool isFlexible)
        {
            m_isShared = isShared;
            m_workTimeAfter6 = workTimeAfter6;
            m_worktimeAfter9 = worktimeAfter9;
            m_isFlexible = isFlexible;
        }
        /// <summary>
        /// Constructor for the TemplateRule
        /// </summary>
        public TemplateRule() {
            //Set some default values
            m_isShared = false;
            m_workTimeAfter6 = 0;
            m_worktimeAfter9 = 0;
        }

        /// <summary>
        /// No getter; whatever is set here only affects Is168hoursOfUninterrupted.
        /// </summary>
        public bool IsNotNormalShiftTypeByList
        {
            set { m_isNotNormalShiftTypeList = value; }
        }
        public bool Is168hoursOfUninterruptedbyList
        {
            set { m_is168hours_of_uninterruptedbyList = value; }
        }
        public int TemplateId
        {
            get { return m_templateId; }
            set { m_templateId = value; }
        }
        /// <summary>
        /// True only when DE is "06:00", DU is "18:00" and EJ is "22:00", compared by ordinal
        /// string equality. With the defaults, DU is "14:00", so a new rule gives false until DU is
        /// set to "18:00". A null time simply fails its comparison.
        /// </summary>
        public bool IsShiftAllowanceby2013MT 
        { 
            get
            {
                try
                {
                    if (HourDivisionStartDE == "06:00")
                    {
                        if (HourDivisionStartDU == "18:00")
                        {
                            if (HourDivisionStartEJ == "22:00")
                            {
                                return true;
                            }
                        }
                    }
                    // Reached as soon as any one of the three comparisons fails.
                    return false;

                }
                catch
                {
                    // Any exception raised while reading the three times is turned into false
                    // rather than passed on.
                    return false;
                }
                }
        }
        public bool IsShared{
            get {return m_isShared;}
            set{m_isShared = value;}
        }
        public bool IsWorktimeBreakCounted {
            get { return m_isWorktimeBreakCounted; }
            set { m_isWorktimeBreakCounted = value; }
        }
        public bool IsDayTypeEditable {
            get { return m_isDayTypeEditable; }
            set { m_isDayTypeEditable = value; }
        }
        public bool IsFlexible {
            get { return m_isFlexible; }
            set { m_isFlexible = value; }
        }
        /// <summary>
        /// Kept separate from the nine per-pair WorkTimeAfter6 values; setting one never changes
        /// the others.
        /// </summary>
        public int WorkTimeAfter6
        {
            get { return m_workTimeAfter6; }
            set { m_workTimeAfter6 = value; }
        }
        public int WorkTimeAfter6DEDE
        {
            get { return m_workTimeAfter6DEDE; }
            set { m_workTimeAfter6DEDE = value; }
        }
        public int WorkTimeAfter6DEDU
        {
            get { return m_workTimeAfter6DEDU; }
            set { m_workTimeAfter6DEDU = value; }
        }
        public int WorkTimeAfter6DEEJ
        {
            get { return m_workTimeAfter6DEEJ; }
            set { m_workTimeAfter6DEEJ = value; }
        }
        public int WorkTimeAfter6DUDE
        {
            get { return m_workTimeAfter6DUDE; }
            set { m_workTimeAfter6DUDE = value; }
        }
        public int WorkTimeAfter6DUDU
        {
            get { return m_workTimeAfter6DUDU; }
            set { m_workTimeAfter6DUDU = value; }
        }
        public int WorkTimeAfter6DUEJ
        {
            get { return m_workTimeAfter6DUEJ; }
            set { m_workTimeAfter6DUEJ = value; }
        }
        public int WorkTimeAfter6EJDE
        {
            get { return m_workTimeAfter6EJDE; }
            set { m_workTimeAfter6EJDE = value; }
        }
        public int WorkTimeAfter6EJDU
        {
            get { return m_workTimeAfter6EJDU; }
            set { m_workTimeAfter6EJDU = value; }
        }
        public int WorkTimeAfter6EJEJ
        {
            get { return m_workTimeAfter6EJEJ; }
            set { m_workTimeAfter6EJEJ = value; }
        }

        public int WorkTimeAfter9DEDE
        {
            get { return m_workTimeAfter9DEDE; }
            set { m_workTimeAfter9DEDE = value; }
        }
        public int WorkTimeAfter9DEDU
        {
            get { return m_workTimeAfter9DEDU; }
            set { m_workTimeAfter9DEDU = value; }
        }
        public int WorkTimeAfter9DEEJ
        {
            get { return m_workTimeAfter9DEEJ; }
            set { m_workTimeAfter9DEEJ = value; }
        }
        public int WorkTimeAfter9DUDE
        {
            get { return m_workTimeAfter9DUDE; }
            set { m_workTimeAfter9DUDE = value; }
        }
        public int WorkTimeAfter9DUDU
        {
            get { return m_workTimeAfter9DUDU; }
            set { m_workTimeAfter9DUDU = value; }
        }
        public int WorkTimeAfter9DUEJ
        {
            get { return m_workTimeAfter9DUEJ; }
            set { m_workTimeAfter9DUEJ = value; }
        }
        public int WorkTimeAfter9EJDE
        {
            get { return m_workTimeAfter9EJDE; }
            set { m_workTimeAfter9EJDE = value; }
        }
        public int WorkTimeAfter9EJDU
        {
            get { return m_workTimeAfter9EJDU; }
            set { m_workTimeAfter9EJDU = value; }
        }
        public int WorkTimeAfter9EJEJ
        {
            get { return m_workTimeAfter9EJEJ; }
            set { m_workTimeAfter9EJEJ = value; }
        }
        /// <summary>
        /// The properties are declared in the order DE, EJ, DU, but each one reads and writes only
        /// the field with its own suffix.
        /// </summary>
        public string HourDivisionStartDE
        {
            get { return m_hourDivisionStartDE; }
            set { m_hourDivisionStartDE = value; }
        }
        public string HourDivisionStartEJ
        {
            get { return m_hourDivisionStartEJ; }
            set { m_hourDivisionStartEJ = value; }
        }
        public string HourDivisionStartDU
        {
            get { return m_hourDivisionStartDU; }
            set { m_hourDivisionStartDU = value; }
        }
        public string MasterTimeStart
        {
            get { return m_masterTimeStart; }
            set { m_masterTimeStart = value; }
        }
        public string MasterTimeEnd
        {
            get { return m_masterTimeEnd; }
            set { m_masterTimeEnd = value; }
        }
        public string EdgeTimeStart
        {
            get { return m_edgeTimeStart; }
            set { m_edgeTimeStart = value; }
        }
        public string EdgeTimeEnd
        {
            get { return m_edgeTimeEnd; }
            set { m_edgeTimeEnd = value; }
        }


        /// <summary>
        /// Backed by m_worktimeAfter9, a separate field from the nine per-pair WorkTimeAfter9
        /// values.
        /// </summary>
        public int WorkTimeAfter9 {
            get { return m_worktimeAfter9; }
            set { m_worktimeAfter9 = value; }
        }
        /// <summary>
        /// Viktunstiden
        /// </summary>
        public double BaseHour {
            get {
                return m_baseHour;
            }
            set {
                // Stored without any range or sign check; 0.0 until assigned.
                m_baseHour = value;
            }
        }

        public bool Is168hoursOfUninterrupted
        {
            // True only when both list setters were given true. For example,
            // IsNotNormalShiftTypeByList = true while Is168hoursOfUninterruptedbyList is left at
            // false gives false. There is no setter, so this can only change through the two list
            // setters.
            get { return m_is168hours_of_uninterruptedbyList && m_isNotNormalShiftTypeList; }
        }
    }
}
