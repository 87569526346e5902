/*
 * Declares an empty serializable Jogviszony class with only a parameterless constructor and no
 * fields or behaviour.
 */
using System;
using VTPortal.DAL.Entities;
using NHibernate;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.DAO;
using VTPortal.Enums;
using VTPortal.BLL.Management;


namespace VTPortal.BLL.Entities
{
    using VTPortal.BLL.Entities;

    [Serializable]
    public class Jogviszony
    {
        public Jogviszony()
        {

        }

    }
}
