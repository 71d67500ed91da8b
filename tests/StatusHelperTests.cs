/*
 * Drives StatusHelper from a worker thread against controls on a shown form. The current message
 * goes to a rich text box, a label and a tool-strip label. Progress goes to two plain progress
 * bars and a tool-strip progress bar. One worker run checks message collection, stepping, capping
 * at the limit, the limits and the getters, then resets everything. The main thread pumps messages
 * until the worker finishes and then asserts what was captured.
 */
using System.Threading;
using System.Windows.Forms;
using SharedTools.StatusTools;
using Xunit;

namespace CourierSetup.Tests
{
    /// <summary>
    /// StatusHelper called from a worker thread against controls on a shown form.
    /// </summary>
    public class StatusHelperTests
    {
        [Fact]
        public void WorkerThreadUpdatesEachTargetOnce()
        {
            Form form = new Form();
            RichTextBox messages = new RichTextBox();
            Label current = new Label();
            Label overall = new Label();
            StatusStrip strip = new StatusStrip();
            ToolStripStatusLabel stripLabel = new ToolStripStatusLabel();
            ToolStripProgressBar stripProgress = new ToolStripProgressBar();
            strip.Items.AddRange(new ToolStripItem[] { stripLabel, stripProgress });
            ProgressBar currentProgress = new ProgressBar();
            ProgressBar overallProgress = new ProgressBar();
            form.Controls.AddRange(new Control[] { messages, current, overall, strip, currentProgress, overallProgress });
            // Showing the form creates the handles that StatusHelper's cross-thread Invoke calls
            // need.
            form.Show();

            StatusHelper status = new StatusHelper();
            status.setCurrentStatusDisplay(messages);
            status.setCurrentStatusDisplay(current);
            // A tool-strip item is not a Control and has no Invoke of its own, so the strip is
            // registered before the label and bar it holds.
            status.setCurrentToolStrip(strip);
            status.setCurrentStatusDisplay(stripLabel);
            status.setOverAllStatusDisplay(overall);
            status.setCurrentStatusProgress(currentProgress);
            status.setCurrentStatusProgress(stripProgress);
            status.setOverallStatusProgress(overallProgress);

            string shown = null, currentText = null, overallText = null;
            int currentLimit = 0, overallLimit = 0, stepped = 0, stripStepped = 0, capped = 0, overallStepped = 0;
            Thread worker = new Thread(() =>
            {
                status.SetCurrentProgressLimit(10);
                status.SetOverallProgressLimit(4);
                status.displayCurrentProgress("one");
                status.displayCurrentProgress("two");
                status.displayOverallProgress("overall");
                status.IncrimentCurrentProgress(3);
                // Two steps of 3 are expected to add up to 6 on both current bars.
                status.IncrimentCurrentProgress(3);
                stepped = StatusHelper.Invoke(currentProgress, () => currentProgress.Value);
                // The strip's progress bar is read through the strip, its owning control.
                stripStepped = StatusHelper.Invoke(strip, () => stripProgress.Value);
                // 6 + 20 would be 26, so the bar is expected to stop at its limit of 10.
                status.IncrimentCurrentProgress(20);
                capped = StatusHelper.Invoke(currentProgress, () => currentProgress.Value);
                status.IncrimentOverallProgress(2);
                overallStepped = StatusHelper.Invoke(overallProgress, () => overallProgress.Value);
                currentLimit = status.getCurrentStatusProgressLimit();
                overallLimit = status.getOverallStatusProgressLimit();
                currentText = status.getCurrentStatus();
                overallText = status.getOverallStatus();
                // Read before the clear below so the collected text, with every message ending in
                // a newline, can be checked afterwards.
                shown = StatusHelper.Invoke(messages, () => messages.Text);
                status.resetCurrentStatusProgressBar();
                status.resetOverallProgressBar();
                status.clearCurrentStatus();
            });
            worker.Start();
            while (worker.IsAlive)
                Application.DoEvents();

            Assert.Equal("one\ntwo\n", shown);
            Assert.Equal("two", currentText);
            // The labels keep the last message after clearCurrentStatus, which empties only the
            // rich text box, as the last assertion of this run expects.
            Assert.Equal("two", stripLabel.Text);
            Assert.Equal("overall", overallText);
            Assert.Equal(6, stepped);
            Assert.Equal(6, stripStepped);
            Assert.Equal(10, capped);
            Assert.Equal(2, overallStepped);
            Assert.Equal(10, currentLimit);
            Assert.Equal(4, overallLimit);
            // The resets are expected to put both plain bars back to 0.
            Assert.Equal(0, currentProgress.Value);
            Assert.Equal(0, overallProgress.Value);
            Assert.Equal("", messages.Text);

            // With only the tool strip label registered, the status is read from it.
            StatusHelper stripOnly = new StatusHelper();
            stripOnly.setCurrentToolStrip(strip);
            stripOnly.setCurrentStatusDisplay(stripLabel);
            // The strip label still holds "two" from the run above, since clearing left it
            // untouched.
            Assert.Equal("two", stripOnly.getCurrentStatus());
            form.Close();
        }
    }
}
