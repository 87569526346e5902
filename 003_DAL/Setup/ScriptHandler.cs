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
			StreamReader r = null;
			try
			{
				Encoding encoding = Encoding.UTF8;
				r = new StreamReader(filePath, encoding);
			}
			catch (Exception ex)
			{
				result = new ScriptMessage(ScriptMessage.MessageType.NoAccess, filePath + " [" + ex.Message + "]");
			}
			if (r == null)
			{
				return result;
			}
			string text = this.ExecuteSqlScript(session, r);
			if (text != "")
			{
				result = new ScriptMessage(ScriptMessage.MessageType.ScriptError, filePath + " [" + text + "]");
			}
			return result;
		}

		public string ExecuteSqlScript(ISession session, TextReader textReader)
		{
			string text = "";
			string delimiter = this.GetDelimiter(session);
			ITransaction transaction = session.BeginTransaction();
			try
			{
				string input = textReader.ReadToEnd();
				textReader.Close();
				System.Data.Common.DbCommand dbCommand = session.Connection.CreateCommand();
				dbCommand.Connection = session.Connection;
				transaction.Enlist(dbCommand);
				string[] array = Regex.Split(input, delimiter, RegexOptions.Multiline | RegexOptions.IgnoreCase);
				for (int i = 0; i < array.Length; i++)
				{
					string text2 = array[i];
					if (text2.Trim().Length > 0)
					{
						try
						{
							dbCommand.CommandText = text2.Replace("\r\n", "\n");
							dbCommand.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
							text = string.Concat(new string[]
							{
								"\r\nCommand: ",
								text2,
								"\r\n Error: ",
								ex.Message
							});
							throw ex;
						}
					}
				}
				transaction.Commit();
			}
			catch (Exception ex2)
			{
				transaction.Rollback();
				if (text == "")
				{
					text = ex2.Message;
				}
			}
			return text;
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
