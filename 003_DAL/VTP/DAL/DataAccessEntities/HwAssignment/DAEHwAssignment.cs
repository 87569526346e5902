using System;
namespace VTP.DAL.DataAccessEntities.HwAssignment
{
    /// <summary>
    /// DAEHwAssignment represents a Hw assignment by which the end user is able to progress 
    /// through different states.
    /// </summary>
    public class DAEHwAssignment
    {
        /// <summary>
        /// Default contructor
        /// </summary>
        public DAEHwAssignment() { }
        
        /// <summary>
        /// Identifies a Hw assignment.
        /// </summary>
        /// <remarks>Database column name : ASSIGNMENT_ID</remarks>
        public virtual double AssignmentId { get; set; }

        /// <summary>
        /// Assignment name.
        /// </summary>
        /// <remarks>Database column name : NAME, Length : 80 character, Type :VARCHAR2</remarks>
        public virtual string Name { get; set; }

        /// <summary>
        /// 1 - if this instance actived, 0 - otherwise
        /// </summary>
        /// <remarks>Database column name : ACTIVE, Type : NUMBER</remarks>
        public virtual Nullable<double> Active { get; set; }

        /// <summary>
        /// Give a description to the Assignment
        /// </summary>
        /// <remarks>Database column name : DESCRIPTION, Length : 2000 character, Type : VARCHAR2</remarks>
        public virtual string Description { get; set; }    
    }
}
