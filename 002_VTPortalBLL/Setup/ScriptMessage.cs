using VTPortal.BLL;
namespace VTPortal.BLL.Setup {
	/// <summary>
	/// A scriptek eredményét és hivatkozásait tartalmazó osztály.
	/// Azért szükséges létrehozni, mert a szkriptek nem okoznak
	/// kivételt, ezért az eredményt okosabb OOP megoldással megfogni.
	/// </summary>
	public class ScriptMessage {
		/// <summary>
		/// A kimenetek azonosítói.
		/// </summary>
		public enum MessageType {
			Success,
			MissingFile,
			NoAccess,
			ScriptError
		}

		/// <summary>
		/// A kimenet típusa.
		/// </summary>
		private MessageType m_messageKind;

		/// <summary>
		/// A kimenethez hozzárendelt üzenet paraméterei.
		/// </summary>
		private object[] m_messageArgs;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="messageKind">A kimenet típusa.</param>
		public ScriptMessage(MessageType messageKind) {
			m_messageKind = messageKind;
			// Callers must handle MessageArgs being null for messages made without arguments.
			m_messageArgs = null;
		}

		/// <summary>
		/// Called with only the kind, the first constructor is chosen; an object[] argument is
		/// stored as it is, not wrapped.
		/// </summary>
		public ScriptMessage(MessageType messageKind, params object [] messageArgs) {
			m_messageKind = messageKind;
			m_messageArgs = messageArgs;
		}

		/// <summary>
		/// A single non-array argument binds here and is wrapped in a one-element array.
		/// </summary>
		public ScriptMessage(MessageType messageKind, object messageArg) {
			m_messageKind = messageKind;
			m_messageArgs = new object[] { messageArg };
		}


		public MessageType MessageKind {
			get { return m_messageKind; }
		}

		/// <summary>
		/// A kimenethez hozzárendelt üzenet paraméterei.
		/// </summary>
		public object[] MessageArgs {
			get { return m_messageArgs; }
		}

		public bool IsSuccess {
			get { return m_messageKind == MessageType.Success; }
		}

		/// <summary>
		/// Sikeresen létrehozott ScriptMessage objektum.
		/// </summary>
		public static readonly ScriptMessage SUCCESS =
			new ScriptMessage(ScriptMessage.MessageType.Success);

		
	}
}
