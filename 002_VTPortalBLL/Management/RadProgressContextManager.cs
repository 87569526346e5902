/*
 * Drives the Telerik RadProgressContext of the current request as a two-level progress display: a
 * primary step counter and a secondary sub-step counter, each with a total and a percent, plus an
 * operation text. Each static helper creates a throwaway ContextManager, which keeps no state of
 * its own and reads or writes RadProgressContext.Current on every property access. Values are
 * stored on the context as objects and parsed back as integers, with zero for missing or
 * non-numeric values. Setting a current value raises the matching total when needed and recomputes
 * the percent.
 */
namespace VTPortal.BLL.Management
{
    using Telerik.Web.UI;
    using Telerik.Web.UI.Upload;
    public static class PortalRadContextManager
    {
        #region Public methods

        /// <summary>
        /// Advances the primary counter by one unless it has already reached its total, so the
        /// counter stops at the total instead of pushing it up; a null contextString keeps the
        /// existing text.
        /// </summary>
        public static void IncreaseFirstProgress(string contextString = null)
        {
            var manager = new ContextManager();
            manager.ContextText = contextString ?? manager.ContextText;
            if (manager.PrimaryCurrent >= manager.PrimaryMax)
            {
                return;
            }
            manager.PrimaryCurrent = manager.PrimaryCurrent + 1;
        }
        /// <summary>
        /// Secondary counterpart of IncreaseFirstProgress, with the same stop at the secondary
        /// total.
        /// </summary>
        public static void IncreaseSecondProgressLine(string contextString = null)
        {
            var manager = new ContextManager();
            manager.ContextText = contextString ?? manager.ContextText;
            if (manager.SecondaryCurrent >= manager.SecondaryMax)
            {
                return;
            }
            manager.SecondaryCurrent = manager.SecondaryCurrent + 1;
        }
        public static void SetContextString(string value)
        {
            var manager = new ContextManager();
            manager.ContextText = value;
        }
        /// <summary>
        /// The secondary pair is written only when both secondary values are given, otherwise the
        /// secondary counter keeps its earlier values; the primary pair is then always written.
        /// </summary>
        public static void SetProgressAreaContext(int firstStepNr, int firstMaxStepNr, string contextString, int? seconndStepNr = null, int? secondMaxStepNr = null)
        {
            var manager = new ContextManager();
            manager.ContextText = contextString;
            if (seconndStepNr != null && secondMaxStepNr != null)
            {
                manager.SecondaryCurrent = seconndStepNr.Value;
                manager.SecondaryMax = secondMaxStepNr.Value;
            }
            manager.PrimaryCurrent = firstStepNr;
            manager.PrimaryMax = firstMaxStepNr;
        }
        /// <summary>
        /// Starts a fresh secondary run with the given total and a counter of zero, and lowers the
        /// primary total by one, for example from 10 to 9, with percents recomputed on each write.
        /// </summary>
        public static void SetSecondMax(int value)
        {
            var manager = new ContextManager();
            manager.SecondaryMax = value;
            manager.SecondaryCurrent = 0;
            manager.PrimaryMax--;
        }
        #endregion Public methods

        #region Inner classes

        /// <summary>
        /// Thin typed wrapper over the live progress context; instances are cheap because they hold
        /// no data.
        /// </summary>
        public class ContextManager
        {
            #region Properties

            /// <summary>
            /// Re-read on every access, so nothing is cached between calls.
            /// </summary>
            public RadProgressContext Context
            {
                get
                {
                    return RadProgressContext.Current;
                }
            }

            public string ContextText
            {
                get
                {
                    return Context.CurrentOperationText.ToString();
                }
                set
                {
                    Context.CurrentOperationText = value;
                }
            }

            public int PrimaryCurrent
            {
                get
                {
                    int number;
                    // A null value or one whose text is not an integer counts as 0.
                    if (Context.PrimaryValue == null || !int.TryParse(Context.PrimaryValue.ToString(), out number))
                    {
                        return 0;
                    }
                    return number;
                }
                set
                {
                    Context.PrimaryValue = value;
                    // Keeps the current value within the total: setting 12 against a total of 10
                    // raises the total to 12, giving 100 percent.
                    if (value > PrimaryMax)
                        PrimaryMax = value;
                    Context.PrimaryPercent = RecalculatePercent(PrimaryCurrent, PrimaryMax);
                }
            }

            public int PrimaryMax
            {
                get
                {
                    int number;
                    if (Context.PrimaryTotal == null || !int.TryParse(Context.PrimaryTotal.ToString(), out number))
                    {
                        return 0;
                    }
                    return number;
                }
                set
                {
                    Context.PrimaryTotal = value;
                    // The percent is recomputed from the stored current value and the new total,
                    // for example 3 of 4 gives 75.
                    Context.PrimaryPercent = RecalculatePercent(PrimaryCurrent, PrimaryMax);
                }
            }

            public int SecondaryCurrent
            {
                get
                {
                    int number;
                    if (Context.SecondaryValue == null || !int.TryParse(Context.SecondaryValue.ToString(), out number))
                    {
                        return 0;
                    }
                    return number;
                }
                set
                {
                    Context.SecondaryValue = value;
                    if (value > SecondaryMax)
                        SecondaryMax = value;
                    Context.SecondaryPercent = RecalculatePercent(SecondaryCurrent, SecondaryMax);
                }
            }

            public int SecondaryMax
            {
                get
                {
                    int number;
                    if (Context.SecondaryTotal == null || !int.TryParse(Context.SecondaryTotal.ToString(), out number))
                    {
                        return 0;
                    }
                    return number;
                }
                set
                {
                    Context.SecondaryTotal = value;
                    Context.SecondaryPercent = RecalculatePercent(SecondaryCurrent, SecondaryMax);
                }
            }
            #endregion Properties

            #region Public methods

            public int RecalculatePercent(int current, int max)
            {
                // Truncates toward zero, so 1 of 3 gives 33; a total of zero or less returns 0
                // instead of dividing.
                return max > 0 ? (int)((double)current / (double)max * (double)100.0) : 0;
            }
            #endregion Public methods
        }
        #endregion Inner classes
    }
}
