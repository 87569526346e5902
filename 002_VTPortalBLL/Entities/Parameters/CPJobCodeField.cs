/*
 * Keeps a copy of an OpusKodoloJ's Csoport3 value taken at construction; changing Field later does
 * not touch the source object.
 */
using System;
using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities.Parameters
{
    public class CPJobCodeField
    {
        private string _field;

        public CPJobCodeField(OpusKodoloJ item)
        {
            _field = item.Csoport3;
        }

        public String Field
        {
            get { return _field; }
            set { _field = value; }
        }
    }
}
