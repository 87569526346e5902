/*
 * Eight transaction kinds numbered 1 to 8, so the default value 0 matches no named member.
 */
namespace VTPortal.Enums
{
    public enum TransactionTypeEnum
    {
        Reciept = 1,
        ReturnToStock = 2,
        AssignToEmployee = 3,
        AssignBetweenEmployees = 4,
        AssignBetweenStocks = 5,
        RecommentToDisposing = 6,
        Disposing = 7,
        SummaryReport = 8,
    }
}
