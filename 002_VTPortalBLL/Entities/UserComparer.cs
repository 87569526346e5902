using System;
using System.Collections;
using System.Collections.Generic;
using VTPortal.BLL.Localization;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;
using NHibernate;

namespace VTPortal.BLL.Entities
{
    /// <summary>
    /// Orders users by display name so a user list can be sorted. A null user comes before any
    /// user, and two nulls are equal.
    /// </summary>
    public class UserComparer: IComparer<User>
    {
        public int Compare(User x, User y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    // If x is null and y is null, they're
                    // equal. 
                    return 0;
                }

                // If x is null and y is not null, y
                // is greater. 
                return -1;
            }

            if (y == null)
            {
                // If y is null and x is not null,
                // x is greater.
                return 1;
            }

            // A generated user is named by Torzs.Nev, any other user by Profile.Name. When that
            // reference is missing the name stays empty and sorts before non-empty names.
            string xStr = "", yStr = "";
            
            if (x.Generated)
            {
                if (x.Torzs != null)
                    xStr = x.Torzs.Nev;
            }
            else
            {
                if (x.Profile != null)
                    xStr = x.Profile.Name;
            }
            if(y.Generated)
            {
                if (y.Torzs != null)
                    yStr = y.Torzs.Nev;
            }
            else
            {
                if (y.Profile != null)
                    yStr = y.Profile.Name;
            }

            // string.CompareTo compares with the current culture, so the order can differ between
            // cultures.
            return xStr.CompareTo(yStr);
        }
    }
}
