using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections;
using System.Collections.Generic;
using VTPortal.BLL.Entities;
using VTPortal.DAL.DAO;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Management
{
    /// <summary>
    /// HR Manager class to handling persons
    /// </summary>
    public class PortalPersonManager
    {
        /// <summary>
        /// Saves new opustorzs to DB, creates it's related OpusTorzsber, and creates a portal user, if it is configured to be automatically generated.
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="torzs">Object of the OpusTorzs</param>
        /// <param name="mail">E-mail address of the employee</param>
        public static void NewTorzs(ISession session, OpusTorzs torzs, string mail)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                session.SaveOrUpdate(torzs);
                OpusTorzsber Torzsber = new VTPortal.DAL.Entities.OpusTorzsber();
                Torzsber.EMail = mail;
                Torzsber.AzonK = torzs.AzonK;
                session.Save(Torzsber);

                if (VTPortal.BLL.Entities.Parameter.GetCreateTorzsWithUserGeneration())
                {
                    VtpUserGroup userGroup = PortalUserGroupManager.GetUserGroupById(session, VTPortal.BLL.Entities.Parameter.GetCreateTorzsWithUserGenerationUserGroupId());
                    if (userGroup != null)
                    {
                        CreateUser(session, torzs, userGroup);
                    }
                }
                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        private static bool CreateUser(ISession session, OpusTorzs torzs, VtpUserGroup userGroup)
        {
            VtpUser user = new VtpUser();
            user.Password = Helper.EncryptPassword(torzs.SzulIdo);
            user.Username = torzs.Nev;
            user.VtpUserGroup = userGroup;
            user.OpusTorzs = torzs;
            user.Generated = true;
            user.ChangePassAtNextLogin = 1;
            session.Save(user);
            return true;
        }

        /// <summary>
        /// Returns a list of Jogviszonyber entities related to a person
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="azonK">unique id of the employee</param>
        /// <returns>List of Entities.Jogviszonyber</returns>
        public static IList<JogviszonyBer> GetOpusJogviszonyberByAzonk(ISession session, int azonK, AkodParameters munkakorAkodParameters, AkodParameters muszakrendAkodParameters, AkodParameters specialisAkodParameters)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusJogviszonyber));
            criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            criteria.Add(Restrictions.Eq("OpusTorzs.AzonK", azonK));
            criteria.Add(Restrictions.Eq("Torolt", "0")).AddOrder(new Order("Belepes", true));

            IList list = criteria.List();

            IList<JogviszonyBer> returnList = new List<JogviszonyBer>();
            foreach (OpusJogviszonyber item in list)
            {
                returnList.Add(new JogviszonyBer(session, item, munkakorAkodParameters, muszakrendAkodParameters, specialisAkodParameters));
            }

            return returnList;
        }

        /// <summary>
        /// Returns a list of Jogvtort entities related to a Jogviszony
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="berazon">unique id of the employee's Jogviszony</param>
        /// <returns>List of Entities.Jogvtort</returns>
        public static IList<Jogvtort> GetJogvtortByBerazon(ISession session, PortalManager pm, int berazon, AkodParameters munkakorAkodParameters, AkodParameters muszakrendAkodParameters, AkodParameters specialisAkodParameters)
        {
            IList list = GetOpusJogvtortListByBerazon(session, berazon);

            IList<Jogvtort> returnList = new List<Jogvtort>();

            foreach (OpusJogvtort item in list)
            {
                returnList.Add(new Jogvtort(pm, item, munkakorAkodParameters, muszakrendAkodParameters, specialisAkodParameters));
            }

            return returnList;
        }

        /// <summary>
        /// Returns a list of OpusJogvtort entities related to a Jogviszony
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="berazon">unique id of the employee's Jogviszony</param>
        /// <returns>List of DAL.Entities.OpusJogvtort</returns>
        public static IList GetOpusJogvtortListByBerazon(ISession session, int berazon)
        {

            ICriteria criteria = session.CreateCriteria(typeof(OpusJogvtort));
            criteria.CreateAlias("OpusJogviszonyber", "OpusJogviszonyber");
            criteria.Add(Restrictions.Eq("OpusJogviszonyber.BerAzon", berazon));
            criteria.Add(Restrictions.Eq("Torolt", "0")).AddOrder(new Order("Kezd", true));
            return criteria.List();
        }

        #region Save
        /// <summary>
        /// Saves OpusTorzs entity parameters to DB
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="torzs">Entity object</param>
        /// <param name="mail">E-mail address of the employee</param>
        public static void SaveTorzs(ISession session, OpusTorzs torzs, string mail)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                session.SaveOrUpdate(torzs);
                OpusTorzsber Torzsber = GetOpusTorzsberById(session, torzs.AzonK);
                Torzsber.EMail = mail;
                session.SaveOrUpdate(Torzsber);
                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Saves OpusJogviszony entity parameters to DB
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="jb">Entity object</param>
        public static void SaveJogviszonyber(ISession session, OpusJogviszonyber jb)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                jb.Valtozott = 1;

                session.SaveOrUpdate(jb);

                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Saves OpusJogvTort entity parameters to DB
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="jt">Entity object</param>
        public static void SaveJogvtort(ISession session, OpusJogvtort jt)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                session.SaveOrUpdate(jt);
                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Returns the next sort number needed to
        /// insert a new Jogviszony to the Employees list of
        /// Jogviszonyok.
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="azonK">unique id of the employee</param>
        /// <returns>Next sort number</returns>
        public static int GetNextSorszamByOpusjogviszonyber(ISession session, int azonK)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusJogviszonyber));
            criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            criteria.Add(Restrictions.Eq("OpusTorzs.AzonK", azonK)).SetProjection(Projections.Max("Feor2"));
            IList list = criteria.List();

            if (list != null && list.Count > 0)
            {
                try
                {
                    return (Convert.ToInt32(list[0]) + 1);
                }
                catch
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns the next sort number needed to
        /// insert a new Jogvtort to the Jogviszony's list of
        /// Jogvtorts.
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="berazon">unique id of the employee's Jogviszony</param>
        /// <returns>Next sort number</returns>
        public static int GetNextSorszamByOpusjogvtort(ISession session, int berazon)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusJogvtort));
            criteria.CreateAlias("OpusJogviszonyber", "OpusJogviszonyber");
            criteria.Add(Restrictions.Eq("OpusJogviszonyber.BerAzon", berazon)).SetProjection(Projections.Max("Sorszam"));
            IList list = criteria.List();

            if (list != null && list.Count > 0)
            {
                try
                {
                    return (Convert.ToInt32(list[0]) + 1);
                }
                catch
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Creates new Entity of Jogviszonyber and connects it to his Jogvtort.
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="jb">Object of the OpusJogviszonyber that should be created</param>
        /// <param name="torzs">Torzs of the employee</param>
        /// <param name="jt">Object of the OpusJogvtort that should be created</param>
        public static void NewJogviszonyber(ISession session, OpusJogviszonyber jb, OpusTorzs torzs, OpusJogvtort jt)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                jb.Feor2 = GetNextSorszamByOpusjogviszonyber(session, torzs.AzonK).ToString();
                jb.Valtozott = 1;
                jb.OpusTorzs = torzs;
                jb.Torolt = "0";
                session.Save(jb);

                jt.AzonK = torzs.AzonK;
                jt.BerAzon = jb.BerAzon;
                jt.Sorszam = 1;
                jt.Torolt = "0";
                session.Save(jt);
                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Creates new Entity of Jogvtort and connects it to his Jogviszonyber.
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="jb">Object of the OpusJogviszonyber that</param>
        /// <param name="torzs">Torzs of the employee</param>
        /// <param name="jt">Object of the OpusJogvtort that should be created</param>
        public static void NewJogvtort(ISession session, OpusJogviszonyber jb, OpusTorzs torzs, OpusJogvtort jt)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                jt.Sorszam = GetNextSorszamByOpusjogvtort(session, jb.BerAzon);
                jt.AzonK = torzs.AzonK;
                jt.BerAzon = jb.BerAzon;
                jt.Torolt = "0";
                session.Save(jt);

                tx.Commit();               
            }
            catch { tx.Rollback(); throw; }
        }

        #region Get objects
        /// <summary>
        /// Returns an OpusTorzsber by his unique id
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="azonK">unique id of the employee</param>
        /// <returns>DAL.Entities.OpusTorzsber object</returns>
        public static OpusTorzsber GetOpusTorzsberById(ISession session, int azonK)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusTorzsber));
            criteria.SetMaxResults(1);
            criteria.Add(Restrictions.Eq("AzonK", azonK));

            IList list = criteria.List();

            if (list != null && list.Count > 0)
            {
                return (OpusTorzsber)list[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns an OpusTorzs by his unique id
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="azonK">unique id of the employee</param>
        /// <returns>DAL.Entities.OpusTorzs object</returns>
        public static OpusTorzs GetOpusTorzsById(ISession session, int azonK)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusTorzs));
            criteria.SetMaxResults(1);
            criteria.Add(Restrictions.Eq("AzonK", azonK));

            IList list = criteria.List();

            if (list != null && list.Count > 0)
            {
                return (OpusTorzs)list[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Checks whether an OpusTorzs exists with the given social security number
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="taj">Social security number</param>
        /// <returns>True or False</returns>
        public static bool GetOpusTorzsExistByTAJ(ISession session, string taj)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusTorzs));
            criteria.SetMaxResults(1);
            criteria.Add(Restrictions.Eq("Taj", taj));

            IList list = criteria.List();

            if (list != null && list.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks whether a not deleted OpusJogviszonyber exists for the employee
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="azonK">unique id of the employee</param>
        /// <returns>True or False</returns>
        public static bool GetOpusJogviszonyberExistByAzonk(ISession session, int azonK)
        {
            ICriteria criteria = session.CreateCriteria(typeof(OpusJogviszonyber));
            criteria.CreateAlias("OpusTorzs", "OpusTorzs");
            criteria.SetMaxResults(1);
            criteria.Add(Restrictions.Eq("OpusTorzs.AzonK", azonK));
            criteria.Add(Restrictions.Eq("Torolt", "0"));

            IList list = criteria.List();

            if (list != null && list.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Deletes an OpusTorzs and its OpusTorzsber
        /// </summary>
        /// <param name="session">NHibernate session of the current user</param>
        /// <param name="torzs">Torzs of the employee</param>
        public static void DeleteTorzs(ISession session, OpusTorzs torzs)
        {
            ITransaction tx = session.BeginTransaction();
            try
            {
                OpusTorzsber torzsber = GetOpusTorzsberById(session, torzs.AzonK);
                session.Delete(torzs);
                session.Delete(torzsber);
                tx.Commit();
            }
            catch
            {
                tx.Rollback();
                throw;
            }
        }
    }
}
