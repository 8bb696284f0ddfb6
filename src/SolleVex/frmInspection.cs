using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SolleVex
{
    /// <summary>
    /// The form behind the logo's "Inspection" menu: the card status, and the pause of the
    /// WebSocket server.
    /// </summary>
    public partial class FrmInspection : Form
    {
        public FrmInspection()
        {
            InitializeComponent();
            global.formSetting = this;
        }

        /// <summary>
        /// true is Present, false Absent and null Unknown (the reader is gone), in the colours of
        /// the About window.
        /// </summary>
        public void UpdateCardstatus(bool? present)
        {
            if (present == true)
            {
                lbCardStatus.ForeColor = Color.LimeGreen;
                lbCardStatus.Text = "Card Status: Present";
                pbCardStatus.BackColor = Color.LimeGreen;
            }
            else if (present == false)
            {
                lbCardStatus.ForeColor = Color.Red;
                lbCardStatus.Text = "Card Status: Absent";
                pbCardStatus.BackColor = Color.Red;
            }
            else
            {
                lbCardStatus.ForeColor = Color.Orange;
                lbCardStatus.Text = "Card Status: Unknown";
                pbCardStatus.BackColor = Color.Orange;
            }
        }

        private void FrmInspection_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the form, because FrmAbout shows the same instance again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            if (!global.WebSocketPause)
            {
                global.formMain.StopWebsocket();
                global.WebSocketPause = true;
                btnPause.Text = "Resume";
            }
            else
            {
                global.WebSocketPause = false;
                btnPause.Text = "Pause";
                // Runs on a pool thread, as in the FrmAbout constructor, because StartWebsocket
                // sleeps for seconds.
                new Task(() => global.formMain.StartWebsocket(false)).Start();
            }
        }
    }
}
