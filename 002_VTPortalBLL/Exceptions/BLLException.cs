using System;

namespace VTPortal.BLL.Exceptions
{
    public class BLLException : Exception
    {
        /// <summary>
        /// Creates a new instance of the BLLException
        /// </summary>
        /// <param name="message"></param>
        public BLLException(string message) : base(message)
        {

        }
        
        /// <summary>
        /// Returns the message as a string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns only the message, so logging this exception drops its type name and stack
            // trace.
            return Message;
        }
    }
}
