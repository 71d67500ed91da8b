/*
 * Shows progress from a background thread on a plain Windows Forms window. A rich text box, two
 * labels and two progress bars are registered with one StatusHelper. When the form is first shown,
 * a worker thread runs three fixed steps. Each step sets the overall message and the current
 * message and advances both bars. At the end the worker prints what the controls hold to the
 * console and closes the form, which ends Application.Run and the program.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SharedTools.StatusTools;

namespace StatusExample
{
    /// <summary>
    /// A worker thread reports status and progress through StatusHelper to a form's controls.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            RichTextBox messages = new RichTextBox { Dock = DockStyle.Fill };
            Label current = new Label { Dock = DockStyle.Top };
            Label overall = new Label { Dock = DockStyle.Top };
            ProgressBar currentProgress = new ProgressBar { Dock = DockStyle.Bottom };
            ProgressBar overallProgress = new ProgressBar { Dock = DockStyle.Bottom };
            form.Controls.AddRange(new Control[] { messages, current, overall, currentProgress, overallProgress });

            StatusHelper status = new StatusHelper();
            // Both the rich text box and the label receive current messages: going by
            // StatusHelperTests, the text box collects every message on its own line, while the
            // label shows only the latest.
            status.setCurrentStatusDisplay(messages);
            status.setCurrentStatusDisplay(current);
            status.setOverAllStatusDisplay(overall);
            status.setCurrentStatusProgress(currentProgress);
            status.setOverallStatusProgress(overallProgress);

            // The worker starts only once the form is shown, so the control handles exist for
            // StatusHelper's cross-thread calls.
            form.Shown += delegate
            {
                new Thread(() =>
                {
                    // Three steps each add 5 of 20 to the current bar and 1 of 3 to the overall
                    // bar, so the run ends at 15 of 20 and 3 of 3; the current bar is never reset
                    // between steps.
                    status.SetOverallProgressLimit(3);
                    status.SetCurrentProgressLimit(20);
                    foreach (string step in new[] { "Downloading", "Unpacking", "Installing" })
                    {
                        status.displayOverallProgress("Step: " + step);
                        status.displayCurrentProgress(step + " files");
                        status.IncrimentCurrentProgress(5);
                        status.IncrimentOverallProgress(1);
                    }
                    // Control properties are read through StatusHelper.Invoke so they are read on
                    // the UI thread; Write rather than WriteLine because each collected message
                    // already ends in a newline.
                    Console.Write("Messages:\n" + StatusHelper.Invoke(messages, () => messages.Text));
                    Console.WriteLine("Current status: " + status.getCurrentStatus());
                    Console.WriteLine("Overall status: " + status.getOverallStatus());
                    Console.WriteLine("Current progress: " + StatusHelper.Invoke(currentProgress, () => currentProgress.Value) + " of " + status.getCurrentStatusProgressLimit());
                    Console.WriteLine("Overall progress: " + StatusHelper.Invoke(overallProgress, () => overallProgress.Value) + " of " + status.getOverallStatusProgressLimit());
                    // The form can only be closed on its own thread, so the worker marshals the
                    // call through form.Invoke.
                    form.Invoke(new MethodInvoker(form.Close));
                }).Start();
            };
            Application.Run(form);
        }
    }
}
