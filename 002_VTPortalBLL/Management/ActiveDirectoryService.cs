/*
 * Authenticates a user against Active Directory over LDAP and reads one configured attribute from
 * the matching account. Every outcome, failures included, comes back as an AdReturnValue rather
 * than an exception. Authenticate takes the attribute name from the AdAttribute app setting, binds
 * with the caller's credentials, and searches by sAMAccountName or userPrincipalName using escaped
 * values. It then hands the found entry's properties to LookUpTorzs. Two helpers read a single
 * attribute from an entry given its path, and resolve a domain name through the directory.
 */
using System;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Collections;

using System.Web;
using System.Web.Configuration;

namespace VTPortal.BLL.Management
{
    public class ActiveDirectoryService
    {
        public AdReturnValue Authenticate(string userName, string password, string domain)
        {
            string authAttribute = WebConfigurationManager.AppSettings["AdAttribute"];
            if (string.IsNullOrWhiteSpace(authAttribute))
            {
                return new AdReturnValue(VTPortal.Enums.AdResult.NoAuthAttribute, null, null);
            }
            try
            {
                string ldapPath = "LDAP://" + domain;
                DirectoryEntry entry = new DirectoryEntry(ldapPath, userName, password);
                // Reading NativeObject forces the bind, so bad credentials fail here and surface
                // as LdapError instead of failing later in the search.
                Object nativeObject = entry.NativeObject;

                DirectorySearcher searcher = new DirectorySearcher(entry);
                searcher.Filter = "(|(sAMAccountName=" + EscapeLdapFilterValue(userName.Substring(userName.IndexOf('\\') + 1)) + ")(userPrincipalName=" + EscapeLdapFilterValue(userName) + "))";
                SearchResult result = searcher.FindOne();
                if (result == null)
                {
                    // An account that cannot be found gets the same status as an account lacking
                    // the attribute.
                    return new AdReturnValue(VTPortal.Enums.AdResult.NoTorzsszamAttribute, null, null);
                }
                var enumerator = result.GetDirectoryEntry().Properties.GetEnumerator();
                string torzsszam = this.LookUpTorzs(enumerator, authAttribute);
                if (torzsszam == null)
                {
                    return new AdReturnValue(VTPortal.Enums.AdResult.NoTorzsszamAttribute, null, null);
                }
                return new AdReturnValue(VTPortal.Enums.AdResult.Valid, torzsszam, null);
            }
            catch (DirectoryServicesCOMException cex)
            {
                return new AdReturnValue(VTPortal.Enums.AdResult.LdapError, null, cex.Message);
            }
            catch (Exception ex)
            {
                return new AdReturnValue(VTPortal.Enums.AdResult.OtherError, null, ex.Message);
            }
        }

        private static string EscapeLdapFilterValue(string value)
        {
            // Backslash is escaped first so the backslashes added by the later replacements are
            // not escaped a second time. For example, "a*b" becomes "a\2ab".
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        private string LookUpTorzs(IDictionaryEnumerator enumerator, string torzsToken)
        {
            // Returns the first non-blank string value of the property whose name equals
            // torzsToken exactly, case included. A single value is wrapped into a one-element
            // array, non-string values are skipped, and null means nothing matched.
            while (enumerator.MoveNext())
            {
                string key = enumerator.Key as string;
                if (!string.IsNullOrWhiteSpace(key) && key == torzsToken)
                {
                    PropertyValueCollection pvc = enumerator.Value as PropertyValueCollection;
                    if (pvc != null)
                    {
                        object[] colvalues = pvc.Value as object[] ?? new object[] { pvc.Value };
                        if (colvalues != null)
                        {
                            foreach (object val in colvalues)
                            {
                                string s = val as string;
                                if (!string.IsNullOrWhiteSpace(s))
                                {
                                    return s;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        public string GetAttributeValue(string attributeName, string objectDn)
        {
            // Binds with the process's own credentials, not a user's. The using block disposes the
            // entry, and a missing value comes back as null.
            using (DirectoryEntry oRoot = new DirectoryEntry(objectDn))
            {
                object rawValue = oRoot.Properties[attributeName].Value;
                return rawValue == null ? null : rawValue.ToString();
            }
        }

        public string FriendlyDomainToLdapDomain(string friendlyDomainName)
        {
            string ldapDomainName = null;
            try
            {
                DirectoryContext objContext = new DirectoryContext(DirectoryContextType.Domain, friendlyDomainName);
                Domain objDomain = Domain.GetDomain(objContext);
                ldapDomainName = objDomain.Name;
            }
            catch (DirectoryServicesCOMException e)
            {
                // On a directory error the exception message is returned in place of a domain
                // name, so callers cannot tell the two apart by type.
                ldapDomainName = e.Message;
            }
            return ldapDomainName;
        }
    }
}
