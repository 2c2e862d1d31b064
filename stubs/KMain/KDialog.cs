// Stand-in for the maker's KMain library (KDialog, MessageDialog), written from its callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KMain
{
    /// <summary>
    /// The dialogs' base form. The sand clock is a busy cursor shown from BeginSandClock until
    /// EndSandClock or until the timeout runs out.
    /// </summary>
    public class KDialog : Form
    {
        private Timer sandClockTimer;
        private int sandClockElapsed;
        private int sandClockTimeout;

        public KDialog()
        {
            this.BackColor = Color.White;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public void InitSandClock()
        {
            EndSandClock();
            if (sandClockTimer == null)
            {
                sandClockTimer = new Timer();
                sandClockTimer.Tick += new EventHandler(sandClockTimer_Tick);
            }
        }

        public void BeginSandClock(int interval, int timeout)
        {
            if (sandClockTimer == null)
                InitSandClock();
            sandClockElapsed = 0;
            sandClockTimeout = timeout;
            sandClockTimer.Interval = interval;
            this.UseWaitCursor = true;
            sandClockTimer.Start();
        }

        public void EndSandClock()
        {
            if (sandClockTimer != null)
                sandClockTimer.Stop();
            this.UseWaitCursor = false;
        }

        private void sandClockTimer_Tick(object sender, EventArgs e)
        {
            sandClockElapsed += sandClockTimer.Interval;
            if (sandClockElapsed >= sandClockTimeout)
                EndSandClock();
        }
    }

    /// <summary>
    /// A small modal message with an OK button. Every caller passes showCancel false, so this
    /// stand-in shows no Cancel button.
    /// </summary>
    public class MessageDialog : KDialog
    {
        public MessageDialog(string title, string text, bool showCancel)
        {
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new Size(320, 110);
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(12, 12);
            label.Size = new Size(296, 50);
            this.Controls.Add(label);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(233, 75);
            this.Controls.Add(ok);
            this.AcceptButton = ok;
        }
    }
}
