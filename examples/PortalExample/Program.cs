using System;
using System.IO;
using VTPortal.BLL.Management;
using VTPortal.DAL.Entities;

namespace PortalExample
{
    // The caller's part of the library: the set-up call once, a PortalManager for the user, then a job
    // (here a new employee's master data, saved and read back).
    public static class Program
    {
        public static void Main()
        {
            ManagerBase.SetupNHibernate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hibernate.postgresql.cfg.xml"));
            PortalManager portalManager = new PortalManager();

            OpusTorzs torzs = new OpusTorzs { Torzssz = "X0001", Nev = "Minta Péter", Taj = "111111110", SzulIdo = "19850312" };
            PortalPersonManager.NewTorzs(portalManager.ISession, torzs, "minta.peter@example.hu");

            OpusTorzs saved = PortalPersonManager.GetOpusTorzsById(portalManager.ISession, torzs.AzonK);
            Console.WriteLine("{0} {1} (TAJ {2}) saved as employee {3}, e-mail {4}", saved.Torzssz, saved.Nev, saved.Taj, saved.AzonK,
                PortalPersonManager.GetOpusTorzsberById(portalManager.ISession, saved.AzonK).EMail);
        }
    }
}
