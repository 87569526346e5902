/*
 * Carries one parameter-control row with its group, control name and type, and order number;
 * nothing here sorts by OrderNumber.
 */
namespace VTP.DAL.DataAccessEntities.VtpSystem.Parameters
{
    /// <summary>
    /// Entity class, VTP_PARAMETER
    /// </summary>
    public class DAEVtpParameter
    {
        public virtual int ParameterId { get; set; }
        public virtual int ParameterGroup { get; set; }
        public virtual string ControlName { get; set; }
        public virtual string ControlType { get; set; }
        public virtual int OrderNumber { get; set; }
    }
}
