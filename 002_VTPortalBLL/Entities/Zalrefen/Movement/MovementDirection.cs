/*
 * Reads one OpusKodoloJ code row into a movement description that cannot be changed afterwards: a
 * direction, an event code, an event text and a hour-absence code, all trimmed. The class also
 * exposes static string constants whose values equal their own field names.
 */
using System;
using VTPortal.Enums;

namespace VTPortal.BLL.Entities.Zalrefen.Movement
{
    public class MovementDirection
    {
        #region Private members

        /// <summary>
        /// These initial values are overwritten by the only constructor, which sets all four
        /// fields.
        /// </summary>
        private EntryMovementDirectionEnum m_direction = EntryMovementDirectionEnum.In;

        private string m_movementEventCode = "";

        private string m_movementEvent = "";

        private string m_movementHourAbsence = "";

        /// <summary>
        /// Munkaközi szünet
        /// </summary>
        public static readonly string KI_MKSZUNET = "KI_MKSZUNET";

        /// <summary>
        /// These are static readonly rather than const, so other assemblies read the value at run
        /// time instead of copying it in at build time.
        /// </summary>
        public static readonly string BE_MUNKAIDO_MEGAD = "BE_MUNKAIDO_MEGAD";
        public static readonly string KI_MUNKAIDO_MEGAD = "KI_MUNKAIDO_MEGAD";

        /// <summary>
        /// Csúszó jellemző
        /// </summary>
        public static readonly string KI_CSUSZO = "KI_CSUSZO";

        /// <summary>
        /// Kiküldetés
        /// </summary>
        public static readonly string KI_KIKULDETES = "KI_KIKULDETES";

        /// <summary>
        /// Szabadság
        /// </summary>
        public static readonly string KI_SZABADSAG = "KI_SZABADSAG";

        /// <summary>
        /// Hivatalos
        /// </summary>
        public static readonly string KI_HIVATALOS = "KI_HIVATALOS";

        /// <summary>
        /// Magánügyi
        /// </summary>
        public static readonly string KI_MAGAN = "KI_MAGAN";

        /// <summary>
        /// Kiküldetések(GE)
        /// </summary>
        public static readonly string KI_KIKULDETES_GE = "KI_KIKULDETES_GE";

        /// <summary>
        /// Pihenőidő szabadidő alatt
        /// </summary>
        public static readonly string BE_PI_SZABI_ALATT = "BE_PI_SZABI_ALATT";

        /// <summary>
        /// Szakszervezet
        /// </summary>
        public static readonly string KI_SZAKSZERVEZET = "KI_SZAKSZERVEZET";
        
        #endregion Private members

        #region Constructors

        /// <summary>
        /// Only a Csoport2 equal to "KI" after trimming gives Out. " KI " maps to Out, while "BE",
        /// "ki" or "" map to In, because the comparison is case-sensitive. A null Csoport2,
        /// Csoport3, Szoveg or JogcimKod throws NullReferenceException at its Trim call.
        /// </summary>
        public MovementDirection(VTPortal.DAL.Entities.OpusKodoloJ kodolo_j)
        {
            m_direction = kodolo_j.Csoport2.Trim() == "KI" ? EntryMovementDirectionEnum.Out : EntryMovementDirectionEnum.In;
            m_movementEventCode = kodolo_j.Csoport3.Trim();
            m_movementEvent = kodolo_j.Szoveg.Trim();
            m_movementHourAbsence = kodolo_j.JogcimKod.Trim();
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// The properties are get-only, so the values are fixed once the constructor has run.
        /// </summary>
        public EntryMovementDirectionEnum Direction
        {
            get { return m_direction; }
        }

        public string MovementEvent
        {
            get { return m_movementEvent; }
        }

        public string MovementHourAbsence
        {
            get { return m_movementHourAbsence; }
        }

        public string MovementEventCode
        {
            get { return m_movementEventCode; }
        }
        #endregion Public properties
    }
}
