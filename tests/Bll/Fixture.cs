/*
 * Seeds the database rows that several tests need and reads the mails a local SMTP sink writes to
 * disk. Parameter and MessageTemplate each open their own session and transaction, and they reuse
 * a parameter or language row when one exists instead of creating a second. Parameter adds a new
 * value row on each call and repoints the settings to it, then empties the parameter caches after
 * the commit. MessageTemplate overwrites the value and text rows for a mail type in place. MailsTo
 * filters the sink's files by write time and recipient header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using VTPortal.BLL.Management;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using VTPortal.Enums;

namespace VTPortal.Tests.Bll
{
    // Rows and mails that several job tests need: system parameters, message templates, the SMTP sink's mails.
    internal static class Fixture
    {
        /// <summary>
        /// The sink's "new" folder; Directory.GetFiles throws DirectoryNotFoundException if it does
        /// not exist, so MailsTo needs the sink to have created it.
        /// </summary>
        private const string MailDir = "/tmp/vtportal-mail/new";

        private static int NextParameterId(ISession session)
        {
            // Max of the existing ids plus one: with ids up to 41 the next is 42, and on an empty
            // table Max yields null, so the first id is 1.
            return (session.CreateCriteria(typeof(VtpParameter)).SetProjection(Projections.Max("ParameterId")).UniqueResult<int?>() ?? 0) + 1;
        }

        // A system parameter (VTP_PARAMETER*, shared: the row of the name is reused, its setting points to the new value).
        public static void Parameter(ParameterEnum name, string value)
        {
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // Looked up by the enum member's name as text, so the row's name must match the
                // member exactly.
                VtpParameter parameter = PortalDataManager.GetVTPParameterByName(session, name.ToString());
                if (parameter == null)
                {
                    parameter = new VtpParameter { ParameterId = NextParameterId(session), ControlName = name.ToString(), ControlType = "TextBox" };
                    session.Save(parameter);
                }
                // A new value row on every call: earlier values stay in the table, and only the
                // settings decide which one is current.
                var parameterValue = new VtpParameterValues { VtpParameter = parameter, Value = value, ValueType = " " };
                session.Save(parameterValue);
                // Every setting of the parameter is repointed, and one is created when there are
                // none, so after the commit at least one setting names the new value.
                IList<VtpParameterSettings> settings = session.CreateCriteria(typeof(VtpParameterSettings))
                    .Add(Restrictions.Eq("VtpParameter", parameter)).List<VtpParameterSettings>();
                if (settings.Count == 0)
                    settings.Add(new VtpParameterSettings { VtpParameter = parameter });
                foreach (VtpParameterSettings setting in settings)
                {
                    setting.VtpParameterValues = parameterValue;
                    session.SaveOrUpdate(setting);
                }
                // Committed before the caches are emptied, so the reload in the next lines reads
                // the new rows.
                tx.Commit();
            }
            // The parameter caches: settings (ClearCache) and the values read by name (ResetAllParameters).
            ParameterManager.ClearCache();
            ParameterManager.I.ResetAllParameters();
        }

        // A message text of the "Editor" parameter in Hungarian; valueType W = to the worker.
        public static void MessageTemplate(MailType mailType, string valueType, string text)
        {
            using (ISession session = Configurator.CreateSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // SetMaxResults(1) keeps UniqueResult from throwing when several languages share
                // the culture name.
                VtpLanguage hu = session.CreateCriteria(typeof(VtpLanguage)).Add(Restrictions.Eq("CultureName", "hu")).SetMaxResults(1).UniqueResult<VtpLanguage>();
                if (hu == null)
                {
                    hu = new VtpLanguage { LanguageName = "Magyar", CultureName = "hu" };
                    session.Save(hu);
                }
                // The first parameter of control type "Editor" holds the templates of all mail
                // types; one is created only when none exists.
                VtpParameter editor = PortalDataManager.GetFirstVTPParameterByType(session, "Editor");
                if (editor == null)
                {
                    editor = new VtpParameter { ParameterId = NextParameterId(session), ControlName = "EDITOR_MESSAGES", ControlType = "Editor" };
                    session.Save(editor);
                }
                // Keyed by the mail type's number as text (a MailType of value 3 gives "3"), so
                // calling again for the same type updates this row instead of adding one.
                VtpParameterValues value = session.CreateCriteria(typeof(VtpParameterValues)).Add(Restrictions.Eq("VtpParameter", editor))
                    .Add(Restrictions.Eq("Value", ((int)mailType).ToString())).SetMaxResults(1).UniqueResult<VtpParameterValues>()
                    ?? new VtpParameterValues { VtpParameter = editor, Value = ((int)mailType).ToString() };
                value.ValueType = valueType;
                session.SaveOrUpdate(value);
                // One text per value and language: an existing Hungarian text is overwritten and a
                // missing one is added.
                VtpParameterText parameterText = session.CreateCriteria(typeof(VtpParameterText)).Add(Restrictions.Eq("VtpParameterValues", value))
                    .Add(Restrictions.Eq("Language", hu)).SetMaxResults(1).UniqueResult<VtpParameterText>()
                    ?? new VtpParameterText { VtpParameterValues = value, Language = hu };
                parameterText.Text = text;
                session.SaveOrUpdate(parameterText);
                tx.Commit();
            }
        }

        // The mails of the SMTP sink to an address, received after the given moment: headers and the decoded (base64) body.
        public static IList<string> MailsTo(string address, DateTime since = default(DateTime))
        {
            var mails = new List<string>();
            // With the default since, DateTime.MinValue, every file passes; since is compared with
            // the UTC write time.
            foreach (string file in Directory.GetFiles(MailDir).Where(f => File.GetLastWriteTimeUtc(f) >= since))
            {
                // Line endings are unified so that the blank line between headers and body is
                // always "\n\n".
                string text = File.ReadAllText(file).Replace("\r\n", "\n");
                // Each mail file must contain a blank line: the first one splits the headers from
                // the body.
                int split = text.IndexOf("\n\n", StringComparison.Ordinal);
                string headers = text.Substring(0, split);
                // The recipient is matched as text within the headers, and the whole rest of the
                // file is decoded as a single base64 block.
                if (headers.Contains("To: " + address))
                    mails.Add(headers + "\n\n" + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(text.Substring(split + 2))));
            }
            return mails;
        }
    }
}
