/*
 * Runs a SQL script file against the session's database. RunScript opens the file as UTF-8 and
 * turns an open failure or an execution error into a ScriptMessage. ExecuteSqlScript splits the
 * text with a dialect-specific regex and runs every non-blank piece in one transaction. It returns
 * an empty string on success, or the error text after rolling everything back.
 */
using NHibernate;
using NHibernate.Dialect;
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace VTPortal.DAL.Setup
{
	public class ScriptHandler
	{
		public ScriptHandler()
		{
		}

		public ScriptMessage RunScript(ISession session, string filePath)
		{
			ScriptMessage result = ScriptMessage.SUCCESS;
			StreamReader reader = null;
			try
			{
				reader = new StreamReader(filePath, Encoding.UTF8);
			}
			catch (Exception ex)
			{
				result = new ScriptMessage(ScriptMessage.MessageType.NoAccess, filePath + " [" + ex.Message + "]");
			}
			if (reader == null)
			{
				return result;
			}
			string errorMessage = this.ExecuteSqlScript(session, reader);
			if (errorMessage != "")
			{
				result = new ScriptMessage(ScriptMessage.MessageType.ScriptError, filePath + " [" + errorMessage + "]");
			}
			return result;
		}

		public string ExecuteSqlScript(ISession session, TextReader textReader)
		{
			string errorMessage = "";
			// GetDelimiter runs before the try, so an unsupported dialect throws out of this
			// method and RunScript instead of becoming an error string.
			string delimiter = this.GetDelimiter(session);
			ITransaction transaction = session.BeginTransaction();
			try
			{
				string input = textReader.ReadToEnd();
				textReader.Close();
				System.Data.Common.DbCommand command = session.Connection.CreateCommand();
				command.Connection = session.Connection;
				transaction.Enlist(command);
				// With Multiline and IgnoreCase, the SQL Server pattern splits at any line
				// starting with go or GO: two statements separated by a GO line yield two pieces,
				// and blank pieces are skipped below.
				string[] statements = Regex.Split(input, delimiter, RegexOptions.Multiline | RegexOptions.IgnoreCase);
				for (int i = 0; i < statements.Length; i++)
				{
					string statement = statements[i];
					if (statement.Trim().Length > 0)
					{
						try
						{
							command.CommandText = statement.Replace("\r\n", "\n");
							command.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
							errorMessage = string.Concat(new string[]
							{
								"\r\nCommand: ",
								statement,
								"\r\n Error: ",
								ex.Message
							});
							// Rethrowing skips the remaining statements and lands in the outer
							// catch, which keeps this more detailed message because it is no
							// longer empty.
							throw ex;
						}
					}
				}
				transaction.Commit();
			}
			catch (Exception ex2)
			{
				transaction.Rollback();
				if (errorMessage == "")
				{
					errorMessage = ex2.Message;
				}
			}
			return errorMessage;
		}

		private string GetDelimiter(ISession session)
		{
			Dialect dialect = session.GetSessionImplementation().Factory.Dialect;
			if (dialect is MsSql2000Dialect || dialect is MsSql2005Dialect || dialect is MsSql2008Dialect || dialect is MsSql2012Dialect)
			{
				return "^go";
			}
			if (dialect is Oracle9iDialect || dialect is Oracle8iDialect || dialect is Oracle10gDialect)
			{
				// This C# literal is the regex for a single literal backslash character.
				return "\\\\";
			}
			if (dialect is PostgreSQLDialect)
			{
				return ";\\s*$";
			}
			throw new Exception("Unknown database type.");
		}
	}
}
