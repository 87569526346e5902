/*
 * Pairs a User with an AdResult in one read-only holder; both are set once by the constructor and
 * exposed through getter-only properties.
 */
#region Network namespaces

using VTPortal.Enums;

#endregion

namespace VTPortal.BLL.Entities
{
    public class QueryUser
    {
        private User _userBody;
        private AdResult _result;

        public QueryUser(User userBody, AdResult result)
        {
            _userBody = userBody;
            _result = result;
        }

        public User UserBody
        {
            get { return _userBody; }
        }

        public AdResult Result
        {
            get { return _result; }
        }
    }
}
