using FluentNHibernate.Mapping;

namespace VTPortal.DAL.Entities.Mappings
{
    public class VtpUserMap : ClassMap<VtpUser>
    {
        public VtpUserMap()
        {
            Table("VTP_USER");
            LazyLoad();
            // Native: new rows come with id 0 and take their id from the database; the DAE map of this table keeps a plain (Assigned) integer key.
            Id(x => x.UserId).GeneratedBy.Native().UnsavedValue(0).Column("USER_ID");
            Map(x => x.Username).Column("USERNAME").Length(50);
            Map(x => x.Password).Column("PASSWORD").Length(50);
            Map(x => x.Generated).Column("GENERATED");
            Map(x => x.CreationDate).Column("CREATION_DATE").Length(8);
            Map(x => x.CreationUserId).Column("CREATION_USER_ID");
            Map(x => x.PasswordLastModifyDate).Column("PASSWORD_LAST_MODIFY_DATE").Length(8);
            Map(x => x.PasswordExpiration).Column("PASSWORD_EXPIRATION").Length(8);
            Map(x => x.PasswordExpirationDays).Column("PASSWORD_EXPIRATION_DAYS");
            Map(x => x.Deleted).Column("DELETED");
            Map(x => x.IsOverallAdmin).Column("IS_OVERALL_ADMIN");
            Map(x => x.ChangePassAtNextLogin).Column("CHANGE_PASS_AT_NEXT_LOGIN");
            Map(x => x.FlagAssistant).Column("FLAG_ASSISTANT");
            Map(x => x.FlagProjectManager).Column("FLAG_PROJECT_MANAGER");

            References(x => x.OpusTorzs).Column("TORZS_AZON_K");
            References(x => x.VtpUserGroup).Column("USER_GROUP_ID");
            // VTP_PROFILE.USER_ID points to the user (one profile per user).
            HasOne(x => x.VtpProfile).PropertyRef(p => p.VtpUser).Cascade.All();

            HasMany(x => x.VtpPasswordHistorys).KeyColumn("USER_ID").Inverse().LazyLoad().AsSet();
            // The rights lists are edited through the user (User.Save saves only the VtpUser).
            HasMany(x => x.VtpJogEgysegList).KeyColumn("USER_ID").Inverse().LazyLoad().Cascade.AllDeleteOrphan().AsBag();
            HasMany(x => x.VtpJogMunkaszamList).KeyColumn("USER_ID").Inverse().LazyLoad().Cascade.AllDeleteOrphan().AsBag();
            HasMany(x => x.VtpJogUtkList).KeyColumn("USER_ID").Inverse().LazyLoad().Cascade.AllDeleteOrphan().AsBag();
            HasMany(x => x.VtpJogUzemList).KeyColumn("USER_ID").Inverse().LazyLoad().Cascade.AllDeleteOrphan().AsBag();
            HasMany(x => x.VtpUserUserGroupList).KeyColumn("USER_ID").Inverse().LazyLoad().AsBag();
            // OH_VEZETO_DOLGOZO: subordinates are the rows where this user is the manager, managers the rows where he is the employee.
            HasMany(x => x.OpusBeosztottList).KeyColumn("VEZ_USER_ID").Inverse().LazyLoad().AsBag();
            HasMany(x => x.OpusVezetoList).KeyColumn("DOLG_USER_ID").Inverse().LazyLoad().AsBag();
            HasMany(x => x.HwDocumentsList).KeyColumn("OWNER_ID").Inverse().LazyLoad().AsBag();
            // VTP_MANAGER_ASSISTANT: TYPE '0' = assistant (helyettesítés), '1' = project manager (projektfelelős).
            HasMany(x => x.ManagerList).KeyColumn("ASSISTANT_ID").Where("TYPE = '0'").Inverse().LazyLoad().AsBag();
            HasMany(x => x.AssistantList).KeyColumn("MANAGER_ID").Where("TYPE = '0'").Inverse().LazyLoad().AsBag();
            HasMany(x => x.ProjectManagerList).KeyColumn("ASSISTANT_ID").Where("TYPE = '1'").Inverse().LazyLoad().AsBag();
            HasMany(x => x.ProjectManagerEmployeesList).KeyColumn("MANAGER_ID").Where("TYPE = '1'").Inverse().LazyLoad().AsBag();
            // V_OTOS_BONTAS_JOG (view): the users this user may see; read only.
            HasManyToMany(x => x.VtpUserOtosBontasList)
                .Table("V_OTOS_BONTAS_JOG")
                .ParentKeyColumn("USER_ID")
                .ChildKeyColumn("JOG_USER_ID")
                .ReadOnly()
                .LazyLoad()
                .AsBag();
        }
    }
}
