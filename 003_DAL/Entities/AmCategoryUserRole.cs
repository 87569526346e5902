/*
 * Entity tying a VtpUser to an AmAssetCategory under an integer CategoryRoleId. It derives from
 * EntityBase and is marked Serializable. Each property is virtual and simply reads or writes its
 * own private backing field, with no checks.
 */
using System;

namespace VTPortal.DAL.Entities
{

    [Serializable]
    public class AmCategoryUserRole : EntityBase
    {
        private int _categoryRoleId;
        virtual public int CategoryRoleId
        {
            get { return _categoryRoleId; }
            set { _categoryRoleId = value; }
        }

        private VtpUser _vtpUser;
        virtual public VtpUser VtpUser
        {
            get { return _vtpUser; }
            set { _vtpUser = value; }
        }

        private AmAssetCategory _amAssetCategory;
        virtual public AmAssetCategory AmAssetCategory
        {
            get { return _amAssetCategory; }
            set { _amAssetCategory = value; }
        }
    }
}
