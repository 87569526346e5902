/*
 * Persistent rule-group entity: type, status, a Deleted flag, string validity bounds and the user
 * who last changed it, with collections for plan links, settings and texts. PortalWpRuleManager
 * filters it on Type and on Deleted equal to 1. The validity strings default to a single space and
 * refuse null, so a blank bound is always " ". GetHashCode depends only on Id.
 */
namespace VTPortal.DAL.Entities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;


    public class WpRuleGroup : EntityBase
    {
        /// <summary>
        /// Mixed into GetHashCode so the hash is not the bare id.
        /// </summary>
        private static readonly int hash = 1780073221;
        private int m_id;
        private IList<WpPlanRuleGroup> m_WpPlanRuleGroupList;
        private IList<WpRuleSettings> m_WpRuleSettingsList;
        private IList<WpRulesGroupText> m_WpRulesGroupTextList;
        private int m_type;
        private int m_deleted;
        private int m_status;
        private string m_valid_from;
        private string m_valid_to;
        private int m_mod_user_id;

        /// <summary>
        /// Defaults give blank " " validity bounds and empty settings and text lists.
        /// WpPlanRuleGroupList stays null and Deleted stays 0.
        /// </summary>
        public WpRuleGroup()
        {
            this.m_type = 0;
            this.m_status = 0;
            this.m_valid_from = " ";
            this.m_valid_to = " ";
            this.m_mod_user_id = 0;
            this.m_WpRuleSettingsList = new List<WpRuleSettings>();
            this.m_WpRulesGroupTextList = new List<WpRulesGroupText>();
        }

        /// <summary>
        /// The delete argument is stored in Deleted; a value of 1 hides the group from the
        /// rule-group queries.
        /// </summary>
        public WpRuleGroup(int type, int status, string valid_from, string valid_to, int mod_user_id, int delete)
            : this()
        {
            this.m_type = type;
            this.m_status = status;
            this.m_valid_from = valid_from;
            this.m_valid_to = valid_to;
            this.m_mod_user_id = mod_user_id;
            this.m_deleted = delete;
        }

        public virtual int Id
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
            }
        }

        public virtual IList<WpPlanRuleGroup> WpPlanRuleGroupList
        {
            get
            {
                return this.m_WpPlanRuleGroupList;
            }
            set
            {
                this.m_WpPlanRuleGroupList = value;
            }
        }

        public virtual IList<WpRuleSettings> WpRuleSettingsList
        {
            get
            {
                return this.m_WpRuleSettingsList;
            }
            set
            {
                this.m_WpRuleSettingsList = value;
            }
        }

        public virtual IList<WpRulesGroupText> WpRulesGroupTextList
        {
            get
            {
                return this.m_WpRulesGroupTextList;
            }
            set
            {
                this.m_WpRulesGroupTextList = value;
            }
        }

        public virtual int Type
        {
            get
            {
                return this.m_type;
            }
            set
            {
                this.m_type = value;
            }
        }

        public virtual int Deleted
        {
            get
            {
                return this.m_deleted;
            }
            set
            {
                this.m_deleted = value;
            }
        }

        public virtual int Status
        {
            get
            {
                return this.m_status;
            }
            set
            {
                this.m_status = value;
            }
        }

        public virtual string ValidFrom
        {
            get
            {
                return this.m_valid_from;
            }
            set
            {
                // Null is rejected so the stored bound is never null; use " " for an unset date.
                if (value == null)
                {
                    throw new ArgumentOutOfRangeException("Null value not allowed for ValidFrom", value, "null");
                }
                this.m_valid_from = value;
            }
        }

        public virtual string ValidTo
        {
            get
            {
                return this.m_valid_to;
            }
            set
            {
                // Follows the same null rule as ValidFrom.
                if (value == null)
                {
                    throw new ArgumentOutOfRangeException("Null value not allowed for ValidFrom", value, "null");
                }
                this.m_valid_to = value;
            }
        }

        public virtual int ModUserId
        {
            get
            {
                return this.m_mod_user_id;
            }
            set
            {
                this.m_mod_user_id = value;
            }
        }

        /// <summary>
        /// Every unsaved group (Id 0) hashes to the constant itself, and the hash changes once an
        /// id is assigned, so an instance put into a hash-based set before saving may not be found
        /// there afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            return (hash ^ this.m_id);
        }
    }
}
