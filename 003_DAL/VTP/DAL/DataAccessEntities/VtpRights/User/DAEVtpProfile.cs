/*
 * Holds profile fields as Double identifiers and three names. Name is stored on its own and is not
 * built here from FirstName and LastName.
 */
using System;
using System.Web;

namespace VTP.DAL.DataAccessEntities.VtpRights.User
{
    public class DAEVtpProfile
    {
        public virtual Double ProfileId { get; set; }

        public virtual Double UserId { get; set; }

        public virtual String FirstName { get; set; }

        public virtual String LastName { get; set; }

        public virtual String Name { get; set; }
    }
}
