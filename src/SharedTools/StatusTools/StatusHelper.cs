/*
 * Routes status text and progress values from any thread to whichever Windows Forms controls were
 * registered through the set methods. Each update method checks InvokeRequired on the target, or
 * on the owning ToolStrip for tool strip items, and if needed re-calls itself through a matching
 * private delegate with Control.Invoke, so the real write happens on the thread that owns the
 * control. Current targets are optional and skipped while null; overall targets start as unshown
 * controls created with the helper, so overall calls work before any display is registered.
 * Readers fetch values the same way through the static Invoke helper.
 */
using System;
using System.Windows.Forms;

namespace SharedTools.StatusTools
{
    public class StatusHelper
    {
        /// <summary>
        /// Current-status targets start null; each update method skips a null target, so any mix of
        /// rich text box, labels and progress bars may be registered.
        /// </summary>
        RichTextBox currentStatusMessages;
        ToolStripStatusLabel currentStatusMessage;
        Label currentStatusMessageLabel;
        ProgressBar currentStatusProgress;
        ToolStripProgressBar currentStatusProgressBar;
        /// <summary>
        /// Starts as an unshown grid; setCurrentTransactionLog replaces it only while this field is
        /// not null.
        /// </summary>
        DataGridView transactionLog = new DataGridView();
        /// <summary>
        /// ToolStripStatusLabel and ToolStripProgressBar are not controls, so their marshalling
        /// checks run on this strip, which must be the strip that hosts them. The default strip is
        /// never shown and, with no handle created, reports no invoke need, so updates then run on
        /// the calling thread.
        /// </summary>
        ToolStrip currentToolStrip = new ToolStrip();

        /// <summary>
        /// Overall targets are not null-checked; until the setters replace them, updates land on
        /// these off-screen controls.
        /// </summary>
        Label overallStatusMessages = new Label();
        ProgressBar overallStatusProgress = new ProgressBar();

        /// <summary>
        /// Each delegate matches the signature of the method that passes itself to Invoke, so the
        /// same call is repeated unchanged on the owning thread.
        /// </summary>
        private delegate void clearStatusCallback();
        private delegate void incrimentProgressCallback(int value);
        private delegate void resetProgressBarCallback();
        private delegate void setCurrentProgressStyleCallBack(ProgressBarStyle style);
        private delegate void setCurrentTransactionLogCallBack(DataGridView trxnLog);
        private delegate void setProgressLimitCallback(int limit);
        private delegate void setTextCallback(string text);
        private delegate void setToolStripCallback(ToolStrip toolStrip);
        private delegate void setTxtCallback(string text, System.Drawing.Color textColor);

        public void setCurrentTransactionLog(DataGridView trxnLog)
        {
            // Marshals through the grid held before the swap, so the assignment runs on that
            // grid's thread.
            if (transactionLog != null)
            {
                if (transactionLog.InvokeRequired)
                {
                    setCurrentTransactionLogCallBack d = new setCurrentTransactionLogCallBack(setCurrentTransactionLog);
                    transactionLog.Invoke(d, new object[] { trxnLog });
                }
                else
                {
                    transactionLog = trxnLog;
                }
            }
        }

        public void setCurrentProgressStyle(ProgressBarStyle style)
        {
            // Only the ProgressBar takes the style; a registered ToolStripProgressBar keeps its
            // own, which matters because IncrimentCurrentProgress steps a bar only in Blocks
            // style.
            if (currentStatusProgress != null)
            {
                if (currentStatusProgress.InvokeRequired)
                {
                    setCurrentProgressStyleCallBack d = new setCurrentProgressStyleCallBack(setCurrentProgressStyle);
                    currentStatusProgress.Invoke(d, new object[] { style });
                }
                else
                {
                    currentStatusProgress.Style = style;
                }
            }
        }

        /// <summary>
        /// Writes the same text to every registered current target; on a worker thread the first
        /// marshalled call re-enters this method, sets all targets and ends this call, so each
        /// target receives the text once.
        /// </summary>
        public void displayCurrentProgress(string text)
        {
            if (currentStatusMessages != null)
            {
                if (currentStatusMessages.InvokeRequired)
                {
                    setTextCallback d = new setTextCallback(displayCurrentProgress);
                    currentStatusMessages.Invoke(d, new object[] { text });
                    return;
                }
                else
                {
                    // The rich text box gets a new line per message, so it keeps a history, while
                    // both labels show only the latest text.
                    currentStatusMessages.AppendText(text +"\n");
                }
            }
            if (currentStatusMessage != null)
            {
                // The status label is checked through the hosting strip, since a tool strip item
                // has no InvokeRequired of its own.
                if (currentToolStrip.InvokeRequired)
                {
                    setTextCallback d = new setTextCallback(displayCurrentProgress);
                    currentToolStrip.Invoke(d, new object[] { text });
                    return;
                }
                else
                {
                    currentStatusMessage.Text = text;
                }
            }

            if (currentStatusMessageLabel != null)
            {
                if (currentStatusMessageLabel.InvokeRequired)
                {
                    setTextCallback d = new setTextCallback(displayCurrentProgress);
                    currentStatusMessageLabel.Invoke(d, new object[] { text });
                }
                else
                {

                    currentStatusMessageLabel.Text = text;
                }
            }

        }

        public void displayOverallProgress(string text)
        {
            // Replaces rather than appends, so only the latest overall message stays visible.
            if (overallStatusMessages.InvokeRequired)
            {

                setTextCallback d = new setTextCallback(displayOverallProgress);
                overallStatusMessages.Invoke(d, new object[] { text });
            }
            else
            {
                overallStatusMessages.Text =  text;
             }
        }

        public delegate void Func();
        /// <summary>
        /// Runs del on the control's thread when needed and returns its result; Control.Invoke
        /// yields object, hence the cast. Func&lt;TResult&gt; here is the nested delegate declared
        /// in this class, which the lambdas in the getters convert to.
        /// </summary>
        public static TResult Invoke<TResult>(Control control, Func<TResult> del)
        {
            if (control.InvokeRequired) return (TResult)control.Invoke(del);
            else return del();
        }


        public delegate TResult Func<TResult>();
        public void clearCurrentStatus()
        {
            // Only the rich text box is cleared; the label and status label keep their last text
            // until displayCurrentProgress overwrites them.
            if (currentStatusMessages != null)
            {
                if (currentStatusMessages.InvokeRequired)
                {
                    clearStatusCallback d = new clearStatusCallback(clearCurrentStatus);
                    currentStatusMessages.Invoke(d);
                }
                else
                {
                    currentStatusMessages.Text = "";
                }
            }
        }

        public void clearOverallStatus()
        {

            if (overallStatusMessages.InvokeRequired)
            {
                clearStatusCallback d = new clearStatusCallback(clearOverallStatus);
                overallStatusMessages.Invoke(d);
            }
            else
            {
                overallStatusMessages.Text = "";
            }
        }

        /// <summary>
        /// Setters store references without marshalling; each later update uses whatever targets
        /// are set at the moment it runs.
        /// </summary>
        public void setCurrentToolStrip(ToolStrip toolStrip)
        {
            currentToolStrip = toolStrip;
        }

        public void setCurrentStatusDisplay(RichTextBox currentStatusDisplay)
        {
            currentStatusMessages = currentStatusDisplay;
                       
        }

        public void setCurrentStatusDisplay(Label currentStatusDisplay)
        {
            currentStatusMessageLabel = currentStatusDisplay;

        }

        public void setCurrentStatusDisplay(ToolStripStatusLabel currentStatusDisplay)
        {

            currentStatusMessage = currentStatusDisplay;
        }

        public void setOverAllStatusDisplay(Label overAllStatusDisplay)
        {
            overallStatusMessages = overAllStatusDisplay;
        }

        public void setCurrentStatusProgress(ProgressBar progressBar)
        {
            currentStatusProgress = progressBar;
        }

        public void setCurrentStatusProgress(ToolStripProgressBar progressBar)
        {
            currentStatusProgressBar = progressBar;
        }


        public void setOverallStatusProgress(ProgressBar progressBar)
        {
            overallStatusProgress = progressBar;
        }

        public int getCurrentStatusProgressLimit()
        {
            // The ProgressBar wins when both bars are set; with neither set the limit is 0.
            if (currentStatusProgress != null)
            {
                return StatusHelper.Invoke<int>(currentStatusProgress, () => currentStatusProgress.Maximum);
            }
            else if (currentStatusProgressBar != null)
            {
                // The tool strip bar's Maximum is read on the strip's thread.
                return StatusHelper.Invoke<int>(currentToolStrip, () => currentStatusProgressBar.Maximum);
            }
            else
                return 0;

        }

        public int getOverallStatusProgressLimit()
        {
             return StatusHelper.Invoke<int>(overallStatusProgress, () => overallStatusProgress.Maximum);
            
        }
        public string getCurrentStatus()
        {      
             // The Label is read, else the tool strip label; a RichTextBox message set by
             // displayCurrentProgress is not returned here.
             if (currentStatusMessageLabel != null)
                 return StatusHelper.Invoke<string>(currentStatusMessageLabel, () => currentStatusMessageLabel.Text);
             else if (currentStatusMessage != null)
                 return StatusHelper.Invoke<string>(currentToolStrip, () => currentStatusMessage.Text);
             else
                 return string.Empty;
             
        }

        public string getOverallStatus()
        {
             return StatusHelper.Invoke<string>(overallStatusMessages, () => overallStatusMessages.Text);
        }

        public void IncrimentCurrentProgress(int value)
        {
            if (currentStatusProgress != null)
            {
                // Style is read on the calling thread before any marshalling; bars in Marquee or
                // Continuous style are left untouched.
                if (currentStatusProgress.Style == ProgressBarStyle.Blocks)
                {
                    if (currentStatusProgress.InvokeRequired)
                    {
                        // The marshalled call steps both bars, so this call ends here.
                        incrimentProgressCallback d = new incrimentProgressCallback(IncrimentCurrentProgress);
                        currentStatusProgress.Invoke(d, new object[] { value });
                        return;
                    }
                    else
                    {
                        // Setting Step to the increment and then calling PerformStep adds it to
                        // Value, which stops at Maximum: with Maximum 10, Value 8 and value 5,
                        // Value becomes 10. Step keeps the new increment after the call.
                        currentStatusProgress.Step = value;
                        currentStatusProgress.PerformStep();
                    }
                }
            }
            if (currentStatusProgressBar != null)
            {
                if (currentStatusProgressBar.Style == ProgressBarStyle.Blocks)
                {
                    if (currentToolStrip.InvokeRequired)
                    {
                        incrimentProgressCallback d = new incrimentProgressCallback(IncrimentCurrentProgress);
                        currentToolStrip.Invoke(d, new object[] { value });
                    }
                    else
                    {
                        currentStatusProgressBar.Step = value;
                        currentStatusProgressBar.PerformStep();
                    }
                }
            }
        }

        public void IncrimentOverallProgress(int value)
        {
            if (overallStatusProgress.InvokeRequired)
            {
                incrimentProgressCallback d = new incrimentProgressCallback(IncrimentOverallProgress);
                overallStatusProgress.Invoke(d, new object[] { value });
            }
            else
            {
                overallStatusProgress.Step = value;
                overallStatusProgress.PerformStep();
            }
        }

        public void resetCurrentStatusProgressBar()
        {
            if (currentStatusProgress != null)
            {
                // When marshalled, the re-entered call resets both bars and this call then goes on
                // to the tool strip bar; setting Value to 0 again leaves the same result.
                if (currentStatusProgress.InvokeRequired)
                {
                    resetProgressBarCallback d = new resetProgressBarCallback(resetCurrentStatusProgressBar);
                    currentStatusProgress.Invoke(d);
                }
                else
                {
                    // Only Value returns to 0; Maximum and Step are kept, so the bar can be reused
                    // with the same limit.
                    currentStatusProgress.Value = 0;
                }
            }
            if (currentStatusProgressBar != null)
            {
                if (currentToolStrip.InvokeRequired)
                {
                    resetProgressBarCallback d = new resetProgressBarCallback(resetCurrentStatusProgressBar);
                    currentToolStrip.Invoke(d);
                }
                else
                {
                    currentStatusProgressBar.Value = 0;
                }
            }
        }

        public void resetOverallProgressBar()
        {
            if (overallStatusProgress.InvokeRequired)
            {
                resetProgressBarCallback d = new resetProgressBarCallback(resetOverallProgressBar);
                overallStatusProgress.Invoke(d);
            }
            else
            {
                // Only Value goes back to 0; the limit set through SetOverallProgressLimit is
                // kept.
                overallStatusProgress.Value = 0;
            }

        }

        public void SetCurrentProgressLimit(int limit)
        {
            // Both bars get the same limit; as in the reset, a marshalled first call sets both,
            // and the second branch then sets the tool strip bar's Maximum to the same value
            // again.
            if (currentStatusProgress != null)
            {
                if (currentStatusProgress.InvokeRequired)
                {
                    setProgressLimitCallback d = new setProgressLimitCallback(SetCurrentProgressLimit);
                    currentStatusProgress.Invoke(d, new object[] { limit });
                }
                else
                {
                    // A limit below the bar's current Value pulls Value down to it, and a negative
                    // limit makes the ProgressBar throw ArgumentOutOfRangeException.
                    currentStatusProgress.Maximum = limit;
                }
            }
            if (currentStatusProgressBar != null)
            {
                if (currentToolStrip.InvokeRequired)
                {
                    setProgressLimitCallback d = new setProgressLimitCallback(SetCurrentProgressLimit);
                    currentToolStrip.Invoke(d, new object[] { limit });
                }
                else
                {
                    currentStatusProgressBar.Maximum = limit;
                }
            }
        }

        public void SetOverallProgressLimit(int limit)
        {
            if (overallStatusProgress.InvokeRequired)
            {
                setProgressLimitCallback d = new setProgressLimitCallback(SetOverallProgressLimit);
                overallStatusProgress.Invoke(d, new object[] { limit });
            }
            else
            {
                // This Maximum is the value getOverallStatusProgressLimit reads back.
                overallStatusProgress.Maximum = limit;
            }

        }
    }
}
