/*
 * Wraps a ScriptMessage for setup scripts and exposes its kind and arguments through a
 * setup-specific MessageType enum. Constructors either take a ready ScriptMessage or build one by
 * casting the setup kind to ScriptMessage.MessageType. That cast and the reverse one in
 * MessageKind work by number, so the values of the two enums must line up.
 */
namespace VTPortal.BLL.Setup
{
	public class SetupScriptMessage
	{
		public enum MessageType
		{
			Success = 0,
			MissingFile = 1,
			NoAccess = 2,
			ScriptError = 3
		} ;

		/// <summary>
		/// Shared static instance for the success case, so every caller gets the same object.
		/// </summary>
		public static readonly SetupScriptMessage SUCCESS = new SetupScriptMessage(SetupScriptMessage.MessageType.Success);

		ScriptMessage m_scriptMessage = ScriptMessage.SUCCESS;

		public SetupScriptMessage(ScriptMessage scriptMessage)
		{
			m_scriptMessage = scriptMessage;
		}

		public SetupScriptMessage(MessageType messageKind)
		{
			m_scriptMessage = new ScriptMessage((ScriptMessage.MessageType) messageKind);
		}

		public SetupScriptMessage(MessageType messageKind, params object[] messageArgs)
		{
            m_scriptMessage = new ScriptMessage((ScriptMessage.MessageType)messageKind, messageArgs);
		}

        /// <summary>
        /// For a single non-array argument C# picks this overload over the params one, so the
        /// argument is passed on as one object.
        /// </summary>
        public SetupScriptMessage(MessageType messageKind, object messageArg)
		{
            m_scriptMessage = new ScriptMessage((ScriptMessage.MessageType)messageKind, messageArg);
		}

		public ScriptMessage MyScriptMessage
		{
			get { return m_scriptMessage; }
		}

		public MessageType MessageKind
		{
            get { return (MessageType) m_scriptMessage.MessageKind; }
		}

		public object[] MessageArgs
		{
            get { return m_scriptMessage.MessageArgs; }
		}
	}
}
