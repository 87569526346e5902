/*
 * Provides static logging for the data layer on top of log4net, plus a reflection-based dump of an
 * object's public members. Every logging call takes the shared lockObject and lazily runs
 * Initialize, which loads VTPortalLog.config and fetches the "DAL" logger. The call then checks
 * the level, sets the className MDC value around the write and clears it afterwards. DumpData does
 * the same for an object, also recording a user id and an action, and writes the text built by
 * DumpObjectData at Info level. Because log4net MDC values belong to the calling thread, user id,
 * action and class name appear only in that thread's log lines.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using VTPortal.DAL.Entities;
using log4net.Config;


namespace VTPortal.DAL.Trace
{
    public class EntityTrace
    {
        #region Logger Objects
        /// <summary>
        /// Null until Initialize runs; every logging method calls Initialize before touching it.
        /// </summary>
        private static log4net.ILog m_Logger = null;
        /// <summary>
        /// Shared by every method. C# lock is reentrant for the same thread, so methods already
        /// holding it can call Initialize, which locks again and calls SystemInfo, without
        /// deadlocking.
        /// </summary>
        private static object lockObject = new object(); 
        #endregion
        
        #region Constants
        private const string DefaultUserId = "User ID is not available, yet.";
        #endregion

        private EntityTrace()
        {
        }

        #region Methods


        /// <summary>
        /// The relative file path resolves against the process's current directory. The first call
        /// configures log4net, seeds the three MDC keys with defaults for the current thread, then
        /// logs a startup line through SystemInfo; once m_Logger is set, later calls do nothing.
        /// </summary>
        public static void Initialize()
        {
            if( m_Logger == null )
            {
                lock( lockObject )
                {
                    FileInfo log4netConfFile = new FileInfo( "VTPortalLog.config" );
                    XmlConfigurator.Configure( log4netConfFile );
                    m_Logger = log4net.LogManager.GetLogger( "DAL" );

                    log4net.MDC.Set( "className", "" );
                    log4net.MDC.Set( "userID", "N/A" );
                    log4net.MDC.Set( "action", "" );
                }
                // Runs after the inner lock is released. SystemInfo's own Initialize call then
                // finds m_Logger set and returns at once, so the startup line is written once and
                // no loop occurs.
                EntityTrace.SystemInfo( "EntityTrace", "Initalize" );
            }

        }

        /// <summary>
        /// Behaves exactly like Info: the same level check, the same className set-and-clear, the
        /// same Info level.
        /// </summary>
        public static void SystemInfo( string className, object message )
        {
            lock( lockObject )
            {
                Initialize();

                if( m_Logger.IsInfoEnabled == false )
                    return;

                log4net.MDC.Set( "className", className );
                m_Logger.Info( message );
                log4net.MDC.Set( "className", "" );
            }
        }

        /// <summary>
        /// Sets the user id without taking the lock or initializing; the value stays on the current
        /// thread for every later log line until it is replaced.
        /// </summary>
        public static void SetUserIdToLogger( string userID )
        {
            log4net.MDC.Set( "userID", userID );
        }

        public static void Info( string className, object message )
        {
            lock( lockObject )
            {
                Initialize();

                if( m_Logger.IsInfoEnabled == false )
                    return;

                log4net.MDC.Set( "className", className );
                m_Logger.Info( message );
                log4net.MDC.Set( "className", "" );
            }
        }

        /// <summary>
        /// Skips only when both Error and Fatal are disabled; the message itself is always written
        /// at Error level.
        /// </summary>
        public static void Error( string className, string message )
        {
            lock( lockObject )
            {
                Initialize();

                if( m_Logger.IsErrorEnabled == false && m_Logger.IsFatalEnabled == false )
                    return;

                log4net.MDC.Set( "className", className );
                m_Logger.Error( message );
                log4net.MDC.Set( "className", "" );
            }
        }

        /// <summary>
        /// The logged text is Message followed directly by StackTrace with no separator, and only
        /// the first inner exception is appended, not any deeper ones. ex must be non-null because
        /// its Message is read unconditionally.
        /// </summary>
        public static void Error( string className, Exception ex )
        {
            lock( lockObject )
            {
                Initialize();

                if( m_Logger.IsErrorEnabled == false && m_Logger.IsFatalEnabled == false )
                    return;

                log4net.MDC.Set( "className", className );

                string errMsg = ex.Message + ex.StackTrace;
                if( ex.InnerException != null )
                {
                    errMsg = errMsg + ex.InnerException.Message + ex.InnerException.StackTrace;
                }
                m_Logger.Error( errMsg );
                log4net.MDC.Set( "className", "" );
            }
        }

        public static void Debug( string className, string message )
        {
            lock( lockObject )
            {
                Initialize();

                if( m_Logger.IsDebugEnabled == false )
                    return;

                log4net.MDC.Set( "className", className );
                m_Logger.Debug( message );
                log4net.MDC.Set( "className", "" );
            }
        }

        public static void DumpData( string userID, string action, object entity )
        {
            DumpData( userID, action, entity, 0, true );
        }

        /// <summary>
        /// The user id is set before the Info check, so it stays on the thread even when nothing is
        /// logged. The class name is the last dot-separated part of the type name, e.g.
        /// VTPortal.DAL.Entities.OpusMNev gives OpusMNev, and "Insert" is stored as "Insert : ".
        /// Action and className are cleared after the write, but userID is not.
        /// </summary>
        public static void DumpData( string userID, string action, object entity, int level, bool htmlOutput )
        {
            lock( lockObject )
            {
                Initialize();

                SetUserIdToLogger( userID );

                if( m_Logger.IsInfoEnabled == false )
                    return;

                string[] typeNameParts = entity.GetType().ToString().Split( '.' );
                log4net.MDC.Set( "action", action + " : " );
                log4net.MDC.Set( "className", typeNameParts[ typeNameParts.Length - 1 ] );
                m_Logger.Info( DumpObjectData( entity, level, htmlOutput ) );
                log4net.MDC.Set( "className", "" );
                log4net.MDC.Set( "action", "" );

            }
        }

        /// <summary>
        /// Walks the public instance properties, then the public instance fields, building a
        /// tab-separated Name=value string and an HTML table side by side, and returns the one
        /// htmlOutput selects. Members appear in the order reflection returns them, which .NET does
        /// not guarantee. A failure reading one member is caught and shown as [ERR], for example an
        /// indexed property whose GetValue without index arguments throws.
        /// </summary>
        public static string DumpObjectData( object entity, int level, bool htmlOutput )
        {
            // Nested entities are expanded only while level is below this limit. With the level 0
            // that DumpData passes, they are shown through ToString; a caller passing -1 gets one
            // expanded layer.
            const int DEEP_LEVEL = 0;

            string res = "\t" + entity.GetType().ToString();
            string resHtml = "";


            resHtml += "<table style=\"border: 1px solid black\" cellspacing=0 cellpading=3>" +
                                "<tr>" +
                                    "<td style=\"border-bottom: 1px solid gray\" colspan=2 width=700>" +
                                        "<b>" + entity.GetType().ToString() + "</b>" +
                                    "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td width=200></td>" +
                                    "<td width=500></td>" +
                                "</tr>";


            object o;
            Type type = entity.GetType();
            if( type == typeof( Delegate ) )
            {
                return "\tdelegate";
            }

            foreach( PropertyInfo info in type.GetProperties( BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty ) )
            {
                try
                {
                    // The test uses the declared type name, so an IList<T> or ICollection<T>
                    // property matches, while one declared as a concrete List<T> falls through to
                    // plain ToString. A match is shown by its Count, e.g. 3 for three items; a
                    // null collection makes GetType throw and is shown as Count:?.
                    if( info.PropertyType.ToString().StartsWith( "System.Collections.Generic.ICollection" ) ||
                         info.PropertyType.ToString().StartsWith( "System.Collections.Generic.IList" ) ||
                         info.PropertyType.ToString().StartsWith( "Iesi.Collections.Generic.ISet" )
                      )
                    {
                        o = info.GetValue( entity, null );
                        try
                        {
                            Type objType = o.GetType();
                            PropertyInfo countInfo = objType.GetProperty( "Count", BindingFlags.Instance | BindingFlags.Public );
                            o = countInfo.GetValue( o, null );
                        }
                        catch( Exception ex )
                        {
                            o = "Count:?";
                        }
                    }
                    else if( info.PropertyType.ToString().StartsWith( "VTPortal.DAL.Entities" ) )
                    {
                        // Applies to members whose declared type is in the entities namespace,
                        // such as OpusJogviszony.OpusTorzs; a null value stays null and prints as
                        // null.
                        if( level < DEEP_LEVEL )
                        {
                            o = info.GetValue( entity, null );
                            o = DumpObjectData( o, level + 1, htmlOutput );

                            if( htmlOutput == false )
                                o = "{" + o + "}";
                        }
                        else
                        {
                            o = info.GetValue( entity, null );
                            if( o != null )
                            {
                                o = o.ToString();
                            }
                        }
                    }
                    else
                    {
                        o = info.GetValue( entity, null );
                    }
                    

                    if( o != null )
                    {
                        // Only a member named exactly Password is masked, with a single asterisk,
                        // and a null password still prints as null.
                        if( info.Name == "Password" )
                        {
                            res = res + "\t" + info.Name + "=" + "*";
                            resHtml = resHtml + "<tr>" +
                                                    "<td style=\"border-bottom: 1px solid gray\" valign=top>" + info.Name + "</td>" +
                                                    "<td style=\"border-bottom: 1px solid gray\">" + "*" + "</td>" +
                                                "</tr>";

                        }
                        else
                        {
                            // The text output carries the raw value, while the HTML cell passes it
                            // through SecurityElement.Escape so characters like < and & cannot
                            // break the table; member names go in unescaped.
                            res = res + "\t" + info.Name + "=" + o.ToString();
                            resHtml = resHtml + "<tr>" +
                                                    "<td style=\"border-bottom: 1px solid gray\" valign=top>" + info.Name + "</td>" +
                                                    "<td style=\"border-bottom: 1px solid gray\">" + System.Security.SecurityElement.Escape( o.ToString() ) + "</td>" +
                                                "</tr>";
                        }
                    }
                    else
                    {
                        res = res + "\t" + info.Name + "=null";
                        resHtml = resHtml + "<tr>" +
                                                "<td style=\"border-bottom: 1px solid gray\">" + info.Name + "</td>" +
                                                "<td style=\"border-bottom: 1px solid gray\">" + "null" + "</td>" +
                                            "</tr>";
                    }
                }
                catch( Exception ex )
                {
                    res = res + "\t" + info.Name + "=[ERR]";
                    resHtml = resHtml + "<tr>" +
                                            "<td style=\"border-bottom: 1px solid gray\">" + info.Name + "</td>" +
                                            "<td style=\"border-bottom: 1px solid gray\">" + "[ERR]" + "</td>" +
                                        "</tr>";
                }
            }

            // Applies the same handling as the property loop to public instance fields; the entity
            // classes in this layer keep their fields private, so for them only properties appear.
            foreach( FieldInfo info in type.GetFields( BindingFlags.Instance | BindingFlags.Public ) )
            {
                try
                {
                    if( info.FieldType.ToString().StartsWith( "System.Collections.Generic.ICollection" ) ||
                         info.FieldType.ToString().StartsWith( "System.Collections.Generic.IList" ) ||
                         info.FieldType.ToString().StartsWith( "Iesi.Collections.Generic.ISet" )
                      )
                    {
                        o = info.GetValue( entity );
                        try
                        {
                            Type objType = o.GetType();
                            PropertyInfo countInfo = objType.GetProperty( "Count", BindingFlags.Instance | BindingFlags.Public );
                            o = countInfo.GetValue( o, null );
                        }
                        catch( Exception ex )
                        {
                            o = "Count:?";
                        }
                    }
                    else if( info.FieldType.ToString().StartsWith( "VTPortal.DAL.Entities" ) )
                    {
                        if( level < DEEP_LEVEL )
                        {
                            o = info.GetValue( entity );
                            o = DumpObjectData( o, level + 1, htmlOutput );

                            if( htmlOutput == false )
                                o = "{" + o + "}";
                        }
                        else
                        {
                            o = info.GetValue( entity );
                            if( o != null )
                            {
                                o = o.ToString();
                            }
                        }
                    }
                    else
                    {
                        o = info.GetValue( entity );
                    }
                    

                    if( o != null )
                    {
                        if( info.Name == "Password" )
                        {
                            res = res + "\t" + info.Name + "=" + "*";
                            resHtml = resHtml + "<tr>" +
                                                    "<td style=\"border-bottom: 1px solid gray\" valign=top>" + info.Name + "</td>" +
                                                    "<td style=\"border-bottom: 1px solid gray\">" + "*" + "</td>" +
                                                "</tr>";

                        }
                        else
                        {
                            res = res + "\t" + info.Name + "=" + o.ToString();
                            resHtml = resHtml + "<tr>" +
                                                    "<td style=\"border-bottom: 1px solid gray\" valign=top>" + info.Name + "</td>" +
                                                    "<td style=\"border-bottom: 1px solid gray\">" + System.Security.SecurityElement.Escape( o.ToString() ) + "</td>" +
                                                "</tr>";
                        }
                    }
                    else
                    {
                        res = res + "\t" + info.Name + "=null";
                        resHtml = resHtml + "<tr>" +
                                                "<td style=\"border-bottom: 1px solid gray\">" + info.Name + "</td>" +
                                                "<td style=\"border-bottom: 1px solid gray\">" + "null" + "</td>" +
                                            "</tr>";
                    }
                }
                catch( Exception ex )
                {
                    res = res + "\t" + info.Name + "=[ERR]";
                    resHtml = resHtml + "<tr>" +
                                            "<td style=\"border-bottom: 1px solid gray\">" + info.Name + "</td>" +
                                            "<td style=\"border-bottom: 1px solid gray\">" + "[ERR]" + "</td>" +
                                        "</tr>";
                }
            }

            // Per-member failures are caught inside the loops, so once they finish the table is
            // always closed here.
            resHtml = resHtml + "</table>";

            if( htmlOutput )
                return resHtml;

            return res;
        }

        #endregion

    }
}
