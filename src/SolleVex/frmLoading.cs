using System.Drawing;
using System.Windows.Forms;

namespace SolleVex
{
    /// <summary>
    /// The wait window that WaitWndFun shows with ShowDialog on a thread of its own.
    /// </summary>
    public partial class FrmLoading : Form
    {
        public FrmLoading()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Placed over the middle of the parent.
        /// </summary>
        public FrmLoading(Form parent) : this()
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(parent.Left + (parent.Width - this.Width) / 2, parent.Top + (parent.Height - this.Height) / 2);
        }

        public void CloseLoadingForm()
        {
            this.Close();
        }
    }
}
