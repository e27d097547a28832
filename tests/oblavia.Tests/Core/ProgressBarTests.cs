/*
 * Shows a frmProgressBar modally with a worker delegate that loops until cancellation is
 * requested. A Windows Forms timer, started once the dialog is shown, clicks btnCancel after 200
 * ms. The test expects that click to reach the worker as a cancellation and the dialog to close
 * with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using oblavia;
using Xunit;

namespace oblavia.Tests.Core
{
    // Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
    [Collection("Core")]
    public class ProgressBarTests
    {
        [Fact]
        public void CancelStopsTheTaskAndClosesWithCancel()
        {
            bool cancelSeen = false;
            using (frmProgressBar progress = new frmProgressBar())
            {
                progress.WorkerThread = (s, e) =>
                {
                    BackgroundWorker worker = (BackgroundWorker)s;
                    Stopwatch watch = Stopwatch.StartNew();
                    // Runs until cancelled; the time limit only keeps a broken dialog from hanging.
                    while (!worker.CancellationPending && watch.Elapsed < TimeSpan.FromSeconds(10))
                    {
                        Thread.Sleep(10);
                    }
                    // Recorded here so the assertion after ShowDialog can tell a real cancellation
                    // from the ten-second limit running out.
                    cancelSeen = worker.CancellationPending;
                    e.Cancel = worker.CancellationPending;
                };

                // A Forms timer, not a threading one, so Tick runs on the UI thread that the modal
                // loop pumps.
                System.Windows.Forms.Timer click = new System.Windows.Forms.Timer();
                click.Interval = 200;
                click.Tick += (s, e) =>
                {
                    // Stopped first so the button is clicked only once.
                    click.Stop();
                    ((Button)progress.Controls["btnCancel"]).PerformClick();
                };
                // Starting on Shown times the 200 ms from when the dialog is up.
                progress.Shown += (s, e) => click.Start();

                DialogResult result = progress.ShowDialog();
                click.Dispose();

                Assert.True(cancelSeen);
                Assert.Equal(DialogResult.Cancel, result);
            }
        }
    }
}
