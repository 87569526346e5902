using System;
using System.Reflection;

namespace VTPortal.DAL.Setup
{
    public class ScriptMessage
    {
        #region Public Fields

        public static readonly ScriptMessage SUCCESS = new ScriptMessage(MessageType.Success);

        #endregion

        #region Public Enumerations

        /// <summary>
        /// Status of script operation
        /// </summary>
        public enum MessageType
        {
            /// <summary>
            /// No Error
            /// </summary>
            Success = 0,
            /// <summary>
            /// Missing File
            /// </summary>
            MissingFile = 1,
            /// <summary>
            /// No Access
            /// </summary>
            NoAccess = 2,
            /// <summary>
            /// Script Error
            /// </summary>
            ScriptError = 3
        }

        #endregion

        #region Private fields

        private MessageType m_messageKind;
        private object[] m_messageArgs;

        #endregion

        #region Constructor, Destructor

        public ScriptMessage(MessageType messageKind)
        {
            m_messageKind = messageKind;
            m_messageArgs = null;
        }


        public ScriptMessage(MessageType messageKind, params object[] messageArgs)
        {
            m_messageKind = messageKind;
            m_messageArgs = messageArgs;
        }

        
        public ScriptMessage(MessageType messageKind, object messageArg)
        {
            m_messageKind = messageKind;
            m_messageArgs = new object[] { messageArg };
        }

        #endregion

        #region Public Property Handlers

        /// <summary>
        /// GET message kind
        /// </summary>
        public MessageType MessageKind
        {
            get { return m_messageKind; }
        }


        /// <summary>
        /// GET Message Args
        /// </summary>
        public object[] MessageArgs
        {
            get { return m_messageArgs; }
        }


        /// <summary>
        /// Check if message Type = Success
        /// </summary>
        public bool IsSuccess
        {
            get { return m_messageKind == MessageType.Success; }
        }
        
        #endregion
    }
}
