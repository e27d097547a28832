/*
 * Checks that a MainControlBase subclass's protected setStatus and setRecordCount calls raise the
 * static SetStatus and SetRecordCount events, with the text, total and index carried in
 * ModuleArgs.
 */
using oblavia;
using Xunit;

namespace oblavia.Tests.Shell
{
    public class StatusTests
    {
        private class Reporter : MainControlBase
        {
            public void Report(string s) { setStatus(s); }
            public void Count(int total, int index) { setRecordCount(total, index); }
        }

        [Fact]
        public void ModuleStatusAndRecordCountReachTheShell()
        {
            ModuleArgs status = null, count = null;
            // The handlers are kept in variables so that the same delegates can be removed in
            // finally.
            MainControlBase.ModuleStatusHandler onStatus = a => status = a, onCount = a => count = a;
            MainControlBase.SetStatus += onStatus;
            MainControlBase.SetRecordCount += onCount;
            try
            {
                Reporter r = new Reporter();
                r.Report("Ready");
                r.Count(12, 3);
            }
            finally
            {
                // The events are static, so handlers left attached would keep firing in other
                // tests.
                MainControlBase.SetStatus -= onStatus;
                MainControlBase.SetRecordCount -= onCount;
            }

            // If an event never fired, its ModuleArgs stays null and this line throws rather than
            // failing an equality check.
            Assert.Equal("Ready", status.Status);
            Assert.Equal(12, count.Total);
            Assert.Equal(3, count.Index);
        }
    }
}
