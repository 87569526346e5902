/*
 * Holds one dated entry tied to an OpusJogviszonyber parent: a code with start and end strings, a
 * deleted marker, a numeric value, and a note with its date. Instances are compared by ID alone.
 * Every instance shares one hash code taken from the type name, so the hash does not change when
 * ID is set after the object has been put into a hash-based collection.
 */
using System;

namespace VTPortal.DAL.Entities
{
	/// <summary>
	/// VTP OpusFolyJar entitás
	/// </summary>
	[Serializable]
	public class OpusFolyJar : EntityBase
    {
        #region Private members

        /// <summary>
        /// Stays null until the parent is assigned through OpusJogviszonyber; neither constructor
        /// sets it.
        /// </summary>
        private OpusJogviszonyber m_OpusJogviszonyber;  // OpusJogviszonyber
        private int m_id;                               // Azonosito
        private string m_jogcim_kod;                    // Jogcim kod
        private string m_jogcim_kezdete;                // Jogcim kezdete
        private string m_jogcim_vege;                   // Jogcim vege
        private string m_torolt;                        // Torolve
        private double m_ertek;                         // Ertek
        private string m_mg;                            // Megjegyzes
        private string m_mg_dat;                        // Megjegyzes datuma

        #endregion

        #region Constructors
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public OpusFolyJar()
        {
            m_OpusJogviszonyber = null;
            // Text fields start as a single space rather than empty or null, and m_id is left at
            // its default of 0.
            m_jogcim_kod = " ";
            m_jogcim_kezdete = " ";
            m_jogcim_vege = " ";
            m_torolt = " ";
            m_ertek = 0.0;
            m_mg = " ";
            m_mg_dat = " ";
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="id">azonosito.</param>
        /// <param name="jogcim_kod">jogcim kod.</param>
        /// <param name="jogcim_kezdete">jogcim kezdete.</param>
        /// <param name="jogcim_vege">jogcim vege.</param>
        /// <param name="torolt">torolve.</param>
        /// <param name="ertek">ertek.</param>
        /// <param name="mg">megjegyzes.</param>
        /// <param name="mg_dat">megjegyzes datuma.</param>
        public OpusFolyJar(int id, string jogcim_kod, string jogcim_kezdete, string jogcim_vege,
            string torolt, double ertek, string mg, string mg_dat): this() {
            // The parameterised constructor runs the default one first, so any field it does not
            // assign, such as the parent reference, keeps that default.
            this.m_id = id;
            this.m_jogcim_kod = jogcim_kod;
            this.m_jogcim_kezdete = jogcim_kezdete;
            this.m_jogcim_vege = jogcim_vege;
            this.m_torolt = torolt;
            this.m_ertek = ertek;
            this.m_mg = mg;
            this.m_mg_dat = mg_dat;

        }
     
		#endregion

		#region Public properties

        /// <summary>
        /// OpusJogviszonyber.
        /// </summary>
        public virtual OpusJogviszonyber OpusJogviszonyber {
			get { return m_OpusJogviszonyber; }
			set { m_OpusJogviszonyber = value; }
		}

        /// <summary>
        /// Alkalmazotti azonosito.
        /// </summary>
        public virtual int BerAzon { get; set; }

        /// <summary>
        /// Azonosito.
        /// </summary>
        public virtual int ID
        {
          get { return m_id; }
          set { m_id = value; }
        }

        /// <summary>
        /// Munarend megjegyzes
        /// </summary>
        public virtual string Mg
        { 
            get { return m_mg; }
            set { m_mg = value; }
        }

        /// <summary>
        /// Megjegyzes datuma
        /// </summary>
        public virtual string MgDat
        {
            get { return m_mg_dat; }
            set { m_mg_dat = value; }
        }

        /// <summary>
        /// Jogcim kod.
        /// </summary>
        public virtual string JogcimKod
        {
            get { return m_jogcim_kod; }
            set { m_jogcim_kod = value; }
        }

        /// <summary>
        /// Jogcim kezdete.
        /// </summary>
        public virtual string JogcimKezdete
        {
            get { return m_jogcim_kezdete; }
            set { m_jogcim_kezdete = value; }
        }

        /// <summary>
        /// Jogcim vege.
        /// </summary>
        public virtual string JogcimVege
        {
            get { return m_jogcim_vege; }
            set { m_jogcim_vege = value; }
        }

        /// <summary>
        /// Torolve.
        /// </summary>
        public virtual string Torolt
        {
            get { return m_torolt; }
            set { m_torolt = value; }
        }

        /// <summary>
        /// Ertek.
        /// </summary>
        public virtual double Ertek
        {
            get { return m_ertek; }
            set { m_ertek = value; }
        }
        #endregion

        #region Class override methods
      /// <summary>
      /// Two entries are equal when they are the same reference, or the same runtime type with the
      /// same ID; a subclass instance is never equal to a base instance.
      /// </summary>
      public override bool Equals(object obj)
      {
          if (object.ReferenceEquals(this, obj))
          {
              return true;
          }
          if (obj == null || obj.GetType() != this.GetType())
          {
              return false;
          }
          OpusFolyJar objAsFolyjar = (OpusFolyJar)obj;

          // For example, two new instances both still at ID 0 are equal, while ID 3 against ID 4
          // is not, whatever their other fields hold.
          return objAsFolyjar.ID == this.ID;
      }

      public override int GetHashCode() {
        // Every OpusFolyJar gets the same value, which keeps the rule that equal objects hash
        // alike. Hash sets and dictionaries then fall back on Equals, that is on ID, to tell
        // entries apart.
        return GetType().FullName.GetHashCode();
      }
        #endregion
    }
}
