/*
 * Serializable read model for one attendance row, carrying identifiers, names, day and shift data,
 * arrival and leave times as strings, hour figures and approval state. Identity rests solely on
 * the string ID: Equals and GetHashCode both use it, so instances with the same ID behave as one
 * key in sets and dictionaries.
 */
using System;

namespace VTP.DAL.Entities.Views
{
    [Serializable]
    public class DAEHwAttendanceVw
    {
        public DAEHwAttendanceVw()
        {
		}



        /***
        * 
        *  Properties.
        * 
        ***/


        public virtual String ID
        {
            // Sole identity value for Equals and GetHashCode; other properties may differ between
            // equal instances.
            get;
            set;
        }

        public virtual Int64 AzonK
        {
            get;
            set;
        }

        public virtual Int64 BerAzon
        {
            get;
            set;
        }

        public virtual Int32 PlanId
        {
            get;
            set;
        }

        public virtual Int32 TemplatePlanId
        {
            get;
            set;
        }

        public virtual String Nev
        {
            get;
            set;
        }

        public virtual String Torzssz
        {
            get;
            set;
        }

        public virtual String Day
        {
            get;
            set;
        }

        public virtual String DayTypeByLaw
        {
            get;
            set;
        }

        /// <summary>
        /// AttendanceId and Transmitted are nullable doubles, so a missing value is null rather
        /// than 0.
        /// </summary>
        public virtual Nullable<Double> AttendanceId
        {
            get;
            set;
        }

        public virtual String DayType
        {
            get;
            set;
        }

        public virtual Int32 ShiftType
        {
            get;
            set;
        }

        public virtual Nullable<Int32> EfxAzon
        {
            get;
            set;
        }

        public virtual String Arrive
        {
            get;
            set;
        }

        public virtual String Leave
        {
            get;
            set;
        }

        public virtual String AbsenceCode
        {
            get;
            set;
        }

        /// <summary>
        /// Hour figures are nullable floats; null means no figure, distinct from 0.
        /// </summary>
        public virtual Nullable<Single> WorkingHours
        {
            get;
            set;
        }

        public virtual Nullable<Single> WorktimeBreak
        {
            get;
            set;
        }

        public virtual Nullable<Single> OvertimeHours
        {
            get;
            set;
        }

        public virtual Nullable<Single> AllowanceHours
        {
            get;
            set;
        }

        public virtual String Comment
        {
            get;
            set;
        }

        public virtual String Approved
        {
            get;
            set;
        }

        public virtual Nullable<Double> Transmitted
        {
            get;
            set;
        }




        /***
         * 
         * 
         * Mapping related functions. Equals and GetHashCode implementation
         * 
         * 
        ***/

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The as cast also accepts subclasses and yields null for any other type, which is
            // reported as not equal.
            DAEHwAttendanceVw castObj = obj as DAEHwAttendanceVw;

            if (castObj == null)
            {
                return false;
            }

            // String == compares contents, not references, so two separately loaded rows with the
            // same ID text are equal.
            if (this.ID == castObj.ID)
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            int hash = GetType().GetHashCode();

            // The multiplication wraps silently in the default unchecked context. Example: a type
            // hash of 10 and an ID hash of 3 give 10*397 = 3970, and 3970 ^ 3 = 3969.
            hash = (hash * 397) ^ this.ID.GetHashCode();

            return hash;
        }

    }
}
