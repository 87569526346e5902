/*
 * Declares two error-code enums, one for file and sheet failures and one for column failures. Each
 * has None as its first member, so it has the value zero and is the default.
 */
using VTPortal.BLL.Entities;
using VTPortal.Enums;
using VTPortal.DAL;

using NHibernate;
using VTPortal.BLL.Exceptions;
using VTPortal.DAL.Entities;


namespace VTPortal.BLL.Export
{
    public enum ErrorCode
    {
        None,
        InvalidExcelFile,
        MissingSheet,
        EmptySheet,
        MissingHeaders,
        MissingDay,
        EmtpyFile
    }

    public enum ErrorColumnCode
    {
        None,
        MissingDate,
        WrongDate,
        WrongDistribution,
        MissingSalaryFlag,
        MissingActionFlag,
        MissingCampaignFlag,
        MissingHolidaysFlag,
        DuplicatedDate
    }
}
