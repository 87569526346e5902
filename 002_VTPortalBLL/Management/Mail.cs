using System;
using System.Net.Mail;
using System.Text.RegularExpressions;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// E-mail address checks of the portal's mail jobs.
    /// </summary>
    public static class Mail
    {
        // local-part@domain.tld, without spaces, a display name or a second '@'
        private static readonly Regex s_address = new Regex(@"^[^@\s<>(),;:""\[\]]+@[^@\s<>(),;:""\[\]]+\.[^@\s<>(),;:""\[\]]+$", RegexOptions.CultureInvariant);

        /// <summary>
        /// True if the text is one plain e-mail address (e.g. "name@company.hu") that a mail can be sent to.
        /// </summary>
        public static bool IsMailAddressValid(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                return false;

            address = address.Trim();
            if (!s_address.IsMatch(address))
                return false;

            try
            {
                // MailAddress must parse the text and give back exactly the same address; any
                // input it reshapes or widens is rejected.
                return new MailAddress(address).Address == address;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
