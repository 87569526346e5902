using System;
using System.Collections.Generic;

namespace VTPortal.DAL.Entities
{
    /// <summary>
    /// VTP felhasználó entitás
    /// </summary>
    [Serializable]
    public class VtpUser : EntityBase
    {
        #region Column name declarations

        /// <summary>
        /// Azonosító mező neve.
        /// </summary>
        public const string COLUMN_USER_ID = "UserId";
        /// <summary>
        /// Felhasználónév mező neve.
        /// </summary>
        public const string COLUMN_USERNAME = "Username";
        /// <summary>
        /// Név mező neve.
        /// </summary>
        public const string COLUMN_NAME = "Nev";
        /// <summary>
        /// Jelszó mező neve.
        /// </summary>
        public const string COLUMN_PASSWORD = "Password";
        /// <summary>
        /// TORzs ABL ID mező neve.
        /// </summary>
        public const string COLUMN_TORZSAZONK = "TorzsAzonK";
        /// <summary>
        /// Törölt-e.
        /// </summary>
        public const string COLUMN_DELETED = "Deleted";
        /// <summary>
        /// Mindeni admin flag mező neve.
        /// </summary>
        public const string COLUMN_IS_OVERALL_ADMIN = "IsOverallAdmin";
        /// <summary>
        /// A következő belépésnél kell-e jelszót módosítani.
        /// </summary>
        public const string COLUMN_CHANGE_PASS_AT_NEXT_LOGIN = "ChangePassAtNextLogin";
        /// <summary>
        /// A felhasználó csoportjának ID mező neve.
        /// </summary>
        public const string COLUMN_USER_GROUP_ID = "UserGroupId";
        #endregion

        /// <summary>
        /// The user's own columns. Dates are held as strings produced by Helper.DateToString, not
        /// as DateTime, so any comparison or parsing depends on that helper's format.
        /// </summary>
        private int m_user_id;
        private string m_password;
        private string m_username;
        private bool m_generated;
        private string m_creation_date;
        private int m_creation_user_id;
        private string m_password_last_modify_date;
        private string m_password_expiration;
        private int m_password_expiration_days;
        private int m_deleted;
        private int m_is_overall_admin;
        private int m_change_pass_at_next_login;
        private int m_flag_assistant;
        private int m_flag_project_manager;
        private OpusTorzs m_opusTorzs;
        private VtpUserGroup m_user_group;
        private VtpProfile m_vtp_profile;

        /// <summary>
        /// Password history is a set, so entries that compare equal under VtpPasswordHistory.Equals
        /// collapse into one. Every other relation below is a list and keeps duplicates.
        /// </summary>
        private ISet<VtpPasswordHistory> m_VTP_PASSWORD_HISTORY;
        private IList<VtpJogEgyseg> m_VTP_JOG_EGYSEG;
        private IList<VtpJogMunkaszam> m_VTP_JOG_MUNKASZAM;
        private IList<VtpJogUtk> m_VTP_JOG_UTK;
        private IList<VtpJogUzem> m_VTP_JOG_UZEM;
        /// <summary>
        /// A user holds a list of other users here. It backs VtpUserOtosBontasList.
        /// </summary>
        private IList<VtpUser> m_V_OTOS_BONTAS_JOG;
        /// <summary>
        /// Both this and m_OH_VEZETO hold OhVezetoDolgozo. This one backs OpusBeosztottList and
        /// m_OH_VEZETO backs OpusVezetoList, so keep the pairing when renaming.
        /// </summary>
        private IList<OhVezetoDolgozo> m_OH_VEZETO_DOLGOZO;
        private IList<OhVezetoDolgozo> m_OH_VEZETO;
        private IList<VtpUserUserGroup> m_VTP_USER_USER_GROUP;
        //Hardveres nyilatkozat tábla felé
        private IList<HwDocuments> m_HW_DOCUMENTS;
        /// <summary>
        /// These four lists share one element type and differ only in role. In order they back
        /// ManagerList, AssistantList, ProjectManagerList and ProjectManagerEmployeesList.
        /// </summary>
        private IList<VtpManagerAssistant> m_MANAGER_LIST;
        private IList<VtpManagerAssistant> m_ASSISTANT_LIST;
        private IList<VtpManagerAssistant> m_PROJECT_MANAGER_LIST;
        private IList<VtpManagerAssistant> m_PROJECT_MANAGER_EMPLOYEES_LIST;

        /// <summary>
        /// Konstruktor inicializalja a felhasznalot
        /// </summary>
        public VtpUser()
        {
            // Every collection starts empty here, so a new user can take Add calls without null
            // checks. m_opusTorzs, m_vtp_profile and m_user_group stay null until assigned.
            this.m_user_id = 0;
            this.m_VTP_PASSWORD_HISTORY = new HashSet<VtpPasswordHistory>();
            this.m_VTP_JOG_EGYSEG = new List<VtpJogEgyseg>();
            this.m_VTP_JOG_MUNKASZAM = new List<VtpJogMunkaszam>();
            this.m_VTP_JOG_UTK = new List<VtpJogUtk>();
            this.m_VTP_JOG_UZEM = new List<VtpJogUzem>();
            this.m_OH_VEZETO = new List<OhVezetoDolgozo>();
            this.m_OH_VEZETO_DOLGOZO = new List<OhVezetoDolgozo>();
            this.m_VTP_USER_USER_GROUP = new List<VtpUserUserGroup>();
            this.m_V_OTOS_BONTAS_JOG = new List<VtpUser>();
            this.m_password = String.Empty;
            this.m_username = String.Empty;
            this.m_generated = false;
            // The creation, password-modify and password-expiration dates all start as the current
            // time. Each is a separate DateTime.Now read, so the three strings can differ if the
            // clock ticks between them.
            this.m_creation_date = Helper.DateToString(DateTime.Now);
            this.m_creation_user_id = 0;
            this.m_password_last_modify_date = Helper.DateToString(DateTime.Now);
            this.m_user_group = null;
            this.m_password_expiration = Helper.DateToString(DateTime.Now);
            this.m_password_expiration_days = 0;
            this.m_deleted = 0;
            this.m_is_overall_admin = 0;
            this.m_change_pass_at_next_login = 0;
            this.m_flag_assistant = 0;
            this.m_flag_project_manager = 0;
            //Hardveres nyilatkozat
            this.m_HW_DOCUMENTS = new List<HwDocuments>();
            this.m_MANAGER_LIST = new List<VtpManagerAssistant>();
            this.m_ASSISTANT_LIST = new List<VtpManagerAssistant>();
            this.m_PROJECT_MANAGER_LIST = new List<VtpManagerAssistant>();
            this.m_PROJECT_MANAGER_EMPLOYEES_LIST = new List<VtpManagerAssistant>();
        }

        /// <param name="user_id">User AZONOSITO</param>
        /// <summary>
        /// Tulajdonságokat <b>constructor</b>-ban kapja a user
        /// </summary>
        public VtpUser(int user_id)
            : this()
        {
            // The collections come from the this() call. The scalar fields below are set again, so
            // the three date strings take a second, later reading of the clock.
            this.m_user_id = user_id;
            this.m_password = String.Empty;
            this.m_username = String.Empty;
            this.m_generated = false;
            this.m_creation_date = Helper.DateToString(DateTime.Now);
            this.m_creation_user_id = 0;
            this.m_password_last_modify_date = Helper.DateToString(DateTime.Now);
            this.m_user_group = null;
            this.m_password_expiration = Helper.DateToString(DateTime.Now);
            this.m_password_expiration_days = 0;
            this.m_deleted = 0;
            this.m_is_overall_admin = 0;
            this.m_change_pass_at_next_login = 0;
            this.m_flag_assistant = 0;
            this.m_flag_project_manager = 0;
        }
        /// <value name="UserId">az adott felhasznalo azonositoja az adatbazisban szereplo azonosito</value>
        public virtual int UserId
        {
            // All members are virtual so the ORM can subclass the entity. Every collection setter
            // below replaces the reference outright, and a null assigned there reaches every later
            // caller.
            get
            {
                return m_user_id;
            }
            set
            {
                m_user_id = value;
            }
        }

        /// <value name="Password">a usernek a jelszava</value>
        public virtual String Password
        {
            get
            {
                return m_password;
            }
            set
            {
                m_password = value;
            }
        }

        /// <value name="Username">a usernek a logan nevere</value>
        public virtual String Username
        {
            get
            {
                return m_username;
            }
            set
            {
                m_username = value;
            }
        }

        /// <value name="Generated">arra ad valaszt hogyha:<br />
        /// 1. igaz => a user mar szerepel az OPUS adatbazisban<br />
        /// 2. hamis => a user nem szerepel meg az OPUS adatbazisban, hanem csak a portal az, akit valameri oknal fogva nem sikerult letrehozni az eredeti adatbazisban>
        /// </value>
        public virtual bool Generated
        {
            get
            {
                return m_generated;
            }
            set
            {
                m_generated = value;
            }
        }

        public virtual String CreationDate
        {
            get
            {
                return m_creation_date;
            }
            set
            {
                m_creation_date = value;
            }
        }

        public virtual int CreationUserId
        {
            get
            {
                return m_creation_user_id;
            }
            set
            {
                m_creation_user_id = value;
            }
        }

        public virtual String PasswordLastModifyDate
        {
            get
            {
                return m_password_last_modify_date;
            }
            set
            {
                m_password_last_modify_date = value;
            }
        }

        public virtual String PasswordExpiration
        {
            get
            {
                return m_password_expiration;
            }
            set
            {
                m_password_expiration = value;
            }
        }

        public virtual int PasswordExpirationDays
        {
            get
            {
                return m_password_expiration_days;
            }
            set
            {
                m_password_expiration_days = value;
            }
        }

        /// <value name="Deleted">
        /// <b>0</b>: <i>user letezik</i><br />
        /// <b>1</b>: <i>user archiv</i>
        /// </value>
        public virtual int Deleted
        {
            get
            {
                return m_deleted;
            }
            // Any int is accepted. The documented values are only 0 and 1, and nothing here
            // enforces that range. The same holds for the other flag properties.
            set
            {
                m_deleted = value;
            }
        }

        /// <value name="IsOverallAdmin">
        /// <b>0</b>: <i>nem admin</i><br />
        /// <b>1</b>: <i>admin</i>
        /// </value>
        public virtual int IsOverallAdmin
        {
            get
            {
                return m_is_overall_admin;
            }
            set
            {
                m_is_overall_admin = value;
            }
        }

        /// <value name="ChangePassAtNextLogin">
        /// <b>0</b>: <i>nem kell megváltoztatni a jelszót</i><br />
        /// <b>1</b>: <i>meg kell változtatnia a jelszót</i>
        /// </value>
        public virtual int ChangePassAtNextLogin
        {
            get
            {
                return m_change_pass_at_next_login;
            }
            set
            {
                m_change_pass_at_next_login = value;
            }
        }
        /// <value name="FlagAssistant">
        /// <b>0</b>: <i>fennhátólási engedély nélkül hozza létre a kérelmet</i><br />
        /// <b>1</b>: <i>írásbeli engedély birtokában jár el</i>
        /// </value>
        public virtual int FlagAssistant
        {
            get
            {
                return m_flag_assistant;
            }
            set
            {
                m_flag_assistant = value;
            }
        }
        /// <value name="FlagProjectManager">
        /// <b>0</b>: <i>nem projektfelelős a felhasználó</i><br />
        /// <b>1</b>: <i>projektfelelős</i>
        /// </value>
        public virtual int FlagProjectManager
        {
            get
            {
                return m_flag_project_manager;
            }
            set
            {
                m_flag_project_manager = value;
            }
        }

        /// <value name="UserGroupId">A user csoporthoz</value>
        public virtual VtpUserGroup VtpUserGroup
        {
            get
            {
                return m_user_group;
            }
            set
            {
                m_user_group = value;
            }
        }

        /// <value name="ProfileId">a profilhoz</value>
        public virtual VtpProfile VtpProfile
        {
            get
            {
                return m_vtp_profile;
            }
            set
            {
                m_vtp_profile = value;
            }
        }

        /// <value name="TorzsAzonK">Törzs adatbázis azonosító</value>
        public virtual OpusTorzs OpusTorzs
        {
            get
            {
                return m_opusTorzs;
            }
            set
            {
                m_opusTorzs = value;
            }
        }

        /// <value name="VtpPasswordHistorys">a port. jelszó történetére</value>
        public virtual ISet<VtpPasswordHistory> VtpPasswordHistorys
        {
            get
            {
                return this.m_VTP_PASSWORD_HISTORY;
            }
            set
            {
                this.m_VTP_PASSWORD_HISTORY = value;
            }
        }

        /// <value name="VtpJogEgysegList">Jogosult szervezeti egység kódok</value>
        public virtual IList<VtpJogEgyseg> VtpJogEgysegList
        {
            get { return m_VTP_JOG_EGYSEG; }
            set { m_VTP_JOG_EGYSEG = value; }
        }


        /// <value name="VtpJogMunkaszamList">Jogosult munkaszámok</value>
        public virtual IList<VtpJogMunkaszam> VtpJogMunkaszamList
        {
            get { return m_VTP_JOG_MUNKASZAM; }
            set { m_VTP_JOG_MUNKASZAM = value; }
        }

        /// <value name="VtpJogUtkList">Jogosult munkavégzési helyek</value>
        public virtual IList<VtpJogUtk> VtpJogUtkList
        {
            get { return m_VTP_JOG_UTK; }
            set { m_VTP_JOG_UTK = value; }
        }

        /// <value name="VtpJogUzemList">Jogosult üzemek</value>
        public virtual IList<VtpJogUzem> VtpJogUzemList
        {
            get { return m_VTP_JOG_UZEM; }
            set { m_VTP_JOG_UZEM = value; }
        }

        /// <value name="OpusBeosztottList">Fennhatósága alá tartozó személyek</value>
        public virtual IList<OhVezetoDolgozo> OpusBeosztottList
        {
            get { return m_OH_VEZETO_DOLGOZO; }
            set { m_OH_VEZETO_DOLGOZO = value; }
        }

        /// <value name="VtpUserUserGroupList">userhez felvitt csoportok</value>
        public virtual IList<VtpUserUserGroup> VtpUserUserGroupList
        {
            get { return m_VTP_USER_USER_GROUP; }
            set { m_VTP_USER_USER_GROUP = value; }
        }

        /// <value name="OpusVezetoList">Vezetők</value>
        public virtual IList<OhVezetoDolgozo> OpusVezetoList
        {
            get { return m_OH_VEZETO; }
            set { m_OH_VEZETO = value; }
        }

        /// <value name="HwDocumentsList">Hardveres jegyzőkönyvek</value>
        public virtual IList<HwDocuments> HwDocumentsList
        {
            get { return m_HW_DOCUMENTS; }
            set { m_HW_DOCUMENTS = value; }
        }

        /// <value name="ManagerList">projektfelelős specifikus</value>
        public virtual IList<VtpManagerAssistant> ManagerList
        {
            get { return m_MANAGER_LIST; }
            set { m_MANAGER_LIST = value; }
        }

        /// <value name="AssistantList">helyettesítés szervezése specifikus</value>
        public virtual IList<VtpManagerAssistant> AssistantList
        {
            get { return m_ASSISTANT_LIST; }
            set { m_ASSISTANT_LIST = value; }
        }

        /// <value name="ProjectManagerList">projektfelelős specifikus<br />a projektfelelősök listája</value>
        public virtual IList<VtpManagerAssistant> ProjectManagerList
        {
            get { return m_PROJECT_MANAGER_LIST; }
            set { m_PROJECT_MANAGER_LIST = value; }
        }

        /// <value name="ProjectManagerEmployeesList">projektfelelős specifikus<br />a projektfelelős helyettesítettjeinek listája</value>
        public virtual IList<VtpManagerAssistant> ProjectManagerEmployeesList
        {
            get { return m_PROJECT_MANAGER_EMPLOYEES_LIST; }
            set { m_PROJECT_MANAGER_EMPLOYEES_LIST = value; }
        }

        /// <value name="VtpUserOtosBontasList">VtpUser</value>
        public virtual IList<VtpUser> VtpUserOtosBontasList
        {
            get { return m_V_OTOS_BONTAS_JOG; }
            set { m_V_OTOS_BONTAS_JOG = value; }
        }

        /// <summary>
        /// Overload-ja az Equals-nak.
        /// </summary>
        /// <param name="obj">Az összehasonlítandó object</param>
        /// <returns>Az egyenlőség eredménye</returns>
        public override bool Equals(object obj)
        {
            // Reference equality short-circuits before the type check.
            if (this == obj)
            {
                return true;
            }
            // The runtime types must match exactly, so an instance of a derived type never equals
            // a VtpUser even with the same UserId.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }
            VtpUser cmpVtpUser = (VtpUser)obj;
            // Identity is UserId alone. Two new users both still at 0 compare equal, so a hash set
            // keeps only one of them until ids are assigned.
            return (cmpVtpUser != null) && (this.m_user_id == cmpVtpUser.UserId);
        }

        /// <summary>
        /// Overload-ja a GetHashCode-nak.
        /// Visszaad egy 32 bites integert ami az objektumot identifikálja.
        /// </summary>
        /// <returns>A hashCode</returns>
        public override int GetHashCode()
        {
            // Consistent with Equals: equal UserIds give equal hashes. UserId 0 yields the
            // constant 1780073221 itself. Changing UserId while the object sits in a hash set
            // strands it under its old hash.
            return hash ^ this.m_user_id;
        }

        /// <summary>
        /// Id is right-aligned in 3 characters, the name is left-padded to 16, and Generated is
        /// right-aligned in 5 (True becomes " True"). Longer values widen the field and are never
        /// cut.
        /// </summary>
        private static readonly string formatString = "VTP_USER - Id: {0,3}| Name: {1,-16}| Generated: {2,5}";
        /// <summary>
        /// This is declared after the methods that use it. Static initializers run before any
        /// instance exists, so the order is harmless.
        /// </summary>
        private static readonly int hash = 1780073221;
        /// <summary>
        /// Objektum informacioit ad vissza
        /// </summary>
        /// <returns>
        /// Objektum informacio szoveg
        /// </returns>
        public virtual String ToInfoString()
        {
            return string.Format(formatString, m_user_id, m_username, m_generated);
        }
    }
}
