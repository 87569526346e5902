/*
 * Carries an authentication outcome; status and message are fixed at construction, while Torzsszam
 * also has a setter.
 */
using VTPortal.Enums;

namespace VTPortal.BLL.Management
{
    public class AdReturnValue
    {
        private AdResult authStatus;
        public AdResult AuthStatus
        {
            get { return authStatus; }
        }

        private string torzsszam;
        public string Torzsszam
        {
            get { return torzsszam; }
            set { torzsszam = value; }
        }

        private string message;
        public string Message
        {
            get { return message; }
        }

        public AdReturnValue(AdResult authStatus, string torzsszam, string message = null)
        {
            this.authStatus = authStatus;
            this.torzsszam = torzsszam;
            this.message = message;
        }
    }
}
