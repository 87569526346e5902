namespace VTPortal.Enums
{
    /// <summary>
    /// HW_MESSAGE.MESSAGE_TYPE of the system mails JobManager defines for other addressees; the other
    /// values of that column are the MailType codes, so these follow them.
    /// </summary>
    public enum MessageType
    {
        SystemMailToOther = 64,
        SystemMailToOtherScheduled = 65,
    }
}
