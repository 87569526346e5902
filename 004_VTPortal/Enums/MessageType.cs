namespace VTPortal.Enums
{
    /// <summary>
    /// HW_MESSAGE.SCHEDULED of the system mails JobManager defines for other addressees (PortalJobManager.CreateMessage's
    /// "scheduled" argument): 1 = scheduled, as PortalJobManager, JobMail and Message read it.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// 0 is the unscheduled form; only 1 marks a mail as scheduled.
        /// </summary>
        SystemMailToOther = 0,
        SystemMailToOtherScheduled = 1,
    }
}
