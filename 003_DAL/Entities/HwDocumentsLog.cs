using System;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// IKER File kezeles naplo.
	/// </summary>
	[Serializable]
	public class HwDocumentsLog:EntityBase
	{
		#region Private members

		private int m_log_id;
		/// <summary>
		/// Date and time are held as two separate strings. This class enforces no format on either.
		/// </summary>
		private string m_log_date;
		private string m_log_time;
		/// <summary>
		/// The document's owner and the user who made the change are kept as separate ids and may
		/// differ.
		/// </summary>
		private int m_doc_owner_user_id;
		private int m_mod_user_id;
		private string m_log_event;
		private int m_file_type;
		private string m_filename;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public HwDocumentsLog() {
			// Strings default to a single space and numbers to 0, so a new log entry has no null
			// fields.
			m_log_id = 0;
			m_log_date = " ";
			m_log_time = " ";
			m_doc_owner_user_id = 0;
			m_mod_user_id = 0;
			m_log_event = " ";
			m_file_type = 0;
			m_filename = " ";
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="log_id">Azonosito.</param>
		/// <param name="log_date">Datum.</param>
		/// <param name="log_time">Ido.</param>
		/// <param name="doc_owner_user_id">Dokumentum felhasznalo.</param>
		/// <param name="mod_user_id">Felhasznalo velegrehajtja.</param>
		/// <param name="log_event">Atvitel tipusa.</param>
		/// <param name="file_type">Fajl tipus.</param>
		/// <param name="filename">Fajl nev.</param>
		public HwDocumentsLog(int log_id, string log_date, string log_time,int doc_owner_user_id, int mod_user_id, string log_event, int file_type, string filename) : this() {
			// this() runs first. Each argument then replaces its default, and a null argument
			// leaves the field null.
			m_log_id = log_id;
			m_log_date = log_date;
			m_log_time = log_time;
			m_doc_owner_user_id = doc_owner_user_id;
			m_mod_user_id = mod_user_id;
			m_log_event = log_event;
			m_file_type = file_type;
			m_filename = filename;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Azonosito.
		/// </summary>
		public virtual int LogId	{
			get {return m_log_id;}
			set {m_log_id = value;}
		}

		/// <summary>
		/// Datum.
		/// </summary>
		public virtual string LogDate	{
			get {return m_log_date;}
			set {m_log_date = value;}
		}

		/// <summary>
		/// Ido.
		/// </summary>
		public virtual string LogTime	{
			get {return m_log_time;}
			set {m_log_time = value;}
		}

		/// <summary>
		/// Dokumentum felhasznalo.
		/// </summary>
		public virtual int DocOwnerUserId	{
			get {return m_doc_owner_user_id;}
			set {m_doc_owner_user_id = value;}
		}

		/// <summary>
		/// Felhasznalo velegrehajtja.
		/// </summary>
		public virtual int ModUserId	{
			get {return m_mod_user_id;}
			set {m_mod_user_id = value;}
		}

		/// <summary>
		/// Atvitel tipusa.
		/// </summary>
		public virtual string LogEvent	{
			get {return m_log_event;}
			set {m_log_event = value;}
		}

		/// <summary>
		/// Fajl tipus.
		/// </summary>
		public virtual int FileType	{
			get {return m_file_type;}
			set {m_file_type = value;}
		}
		/// <summary>
		/// Fajl nev.
		/// </summary>
		public virtual string Filename	{
			get {return m_filename;}
			set {m_filename = value;}
		}
		#endregion
	}
}
