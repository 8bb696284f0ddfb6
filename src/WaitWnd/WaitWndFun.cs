using System.Threading;
using System.Windows.Forms;
using SolleVex;

namespace WaitWnd
{
    /// <summary>
    /// Shows the loading form on its own thread, where ShowDialog runs a separate message loop, so
    /// the calling thread keeps working while the form is up.
    /// </summary>
    public class WaitWndFun
    {        
        #region [loading form]
        private FrmLoading loadingForm = null;
        private Thread loadthread = null;
        // Set when the loader thread has loaded the form, which then has a window handle.
        private AutoResetEvent loaded = new AutoResetEvent(false);

        public void Show()
        {
            loadthread = new Thread(new ThreadStart(LoadingProcessEx));
            loadthread.Start();
        }

        /// <summary>
        /// The parent is disabled to block input during the work; Close re-enables
        /// global.formSetting.
        /// </summary>
        public void Show(Form parent)
        {
            loadthread = new Thread(new ParameterizedThreadStart(LoadingProcessEx));
            loadthread.Start(parent);
            parent.Enabled = false;
        }

        public void Close()
        {
            global.formSetting.Enabled = true;
            // Waits for a form that Show started, so that a Close right after Show still closes it.
            if (loadthread != null)
                loaded.WaitOne();
            if (loadingForm != null)
            {
                // The form belongs to the loader thread, so closing is queued to that thread with
                // BeginInvoke, which returns without waiting.
                loadingForm.BeginInvoke(new ThreadStart(loadingForm.CloseLoadingForm));
                loadingForm = null;
                loadthread = null;
            }
        }

        private void LoadingProcessEx()
        {
            loadingForm = new FrmLoading();
            loadingForm.Load += (sender, e) => loaded.Set();
            loadingForm.ShowDialog();
        }

        private void LoadingProcessEx(object parent)
        {
            Form f = parent as Form;
            loadingForm = new FrmLoading(f);
            loadingForm.Load += (sender, e) => loaded.Set();
            loadingForm.ShowDialog();
        }
        #endregion

       
    }
}
