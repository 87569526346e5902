/*
 * Plain record that pairs a UserGroupId with a list title and a ListColumns string. Both
 * identifiers are double rather than integers.
 */
using VTP.DAL.DataAccessEntities;

namespace VTP.DAL.DataAccessEntities.VtpRights.UserGroup
{
    public class DAEVtpUserGroupListColumn
    {
        public virtual double UserGroupListColumnId { get; set; }
        public virtual double UserGroupId { get; set; }
        public virtual string ListTitle { get; set; }
        public virtual string ListColumns { get; set; }
    }
}
