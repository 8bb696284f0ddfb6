/*
 * Shows a timed reading-progress counter. A System.Threading.Timer fires every 100 ms on a
 * thread-pool thread, and each tick hands the current count to ShowTimerEventFired and then
 * increments it. ShowTimerEventFired passes the count as progress to the OnCardLoadProgress of the
 * service held in SolleVex.global.gl_serviceIDCard. It stops the timer and reports 100 once the
 * shared flag SolleVex.global.sendSuccess is true, and at count 90 it stops and waits for that
 * flag. StartTimer resets the count and creates or restarts the timer, and StopTimer only suspends
 * it, so one instance can be restarted many times.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace MyThreading
{
    class MyTimer
    {
        /// <summary>
        /// Created by the first StartTimer call and kept afterward; StopTimer suspends it through
        /// Change rather than disposing it, so later starts reuse the same timer.
        /// </summary>
        private System.Threading.Timer tmrThreadingTimer;
        private delegate void ShowTimerEventFiredDelegate(int cVal);
        /// <summary>
        /// Set false by StartTimer, and set true by StopTimer only when a timer already exists.
        /// </summary>
        public bool Stoptime = false;
        /// <summary>
        /// Period between ticks in milliseconds.
        /// </summary>
        private int interval = 100;//0.1秒
        /// <summary>
        /// Tick counter sent as the progress value; both StartTimer and StopTimer reset it to 0, so
        /// at 100 ms per tick the value 90 is reached roughly 9 seconds after a start.
        /// </summary>
        private int i = 0;
        public MyTimer()
        {
        }
        public void StartTimer()
        {
            Console.WriteLine("StartTimer()");
            Stoptime = false;
            i = 0;
            try
            {
                // A due time of 0 makes the first callback fire at once, then every interval
                // milliseconds after it.
                if (tmrThreadingTimer == null)
                    tmrThreadingTimer = new System.Threading.Timer(tmrThreadingTimer_TimerCallback, null, 0, interval);
                else
                    // Change method of .NET Timer enables you to adjust or restart a timer.
                    // More info http://msdn2.microsoft.com/en-us/library/ew1x8shh.aspx
                    tmrThreadingTimer.Change(0, interval);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Message: " + ex.Message + "\n\tError type: " + ex.GetType().ToString(), "Error starting thread");
            }
        }
        public void StopTimer()
        {
            i = 0;
            Console.WriteLine("StopTimer()");
            try
            {
                if (tmrThreadingTimer != null)
                {
                    // Stop the timer stopping the firing of 'TimerCallback'
                    tmrThreadingTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    Stoptime = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Message: " + ex.Message + "\n\tError type: " + ex.GetType().ToString(), "Error stopping thread");
            }
        }
        /// <summary>
        /// Reports the current value before incrementing it, so the first tick after a start
        /// reports 0.
        /// </summary>
        private void tmrThreadingTimer_TimerCallback(Object state)
        {
            try
            {
                ShowTimerEventFired(i);
                ++i;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Message: " + ex.Message + "\n\tError type: " + ex.GetType().ToString(), "Error in TimerCallback");
            }
        }
        public void ShowTimerEventFired(int cVal)
        {
            try
            {
                
                // Only the exact value 90 enters this wait, and only while no response has been
                // sent yet.
                if (cVal == 90 && SolleVex.global.sendSuccess == false)
                {
                    Console.WriteLine("cVal=90");
                    SolleVex.global.gl_serviceIDCard.OnCardLoadProgress(cVal, 0);
                    this.StopTimer();
                    // The timer is already stopped, so no more ticks arrive; this loop runs until
                    // other code sets sendSuccess true, and it pumps the message queue with
                    // DoEvents on each pass.
                    while (SolleVex.global.sendSuccess == false)
                    {
                        Console.WriteLine("global.sendSuccess=false");
                        Application.DoEvents();
                    }
                    SolleVex.global.gl_serviceIDCard.OnCardLoadProgress(100, 0);

                }
                else if (SolleVex.global.sendSuccess == true)
                {
                    // Once any response has been sent, the next tick stops the timer and reports
                    // 100.
                    this.StopTimer();
                    Console.WriteLine("global.sendSuccess=true");
                    SolleVex.global.gl_serviceIDCard.OnCardLoadProgress(100, 0);
                }
                else
                {
                    // Otherwise the counter goes out as an in-progress value with status 0.
                    SolleVex.global.gl_serviceIDCard.OnCardLoadProgress(cVal, 0);
                    Console.WriteLine("Progress=" + cVal);
                    Application.DoEvents();
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show("Message: " + ex.Message + "\n\tError type: " + ex.GetType().ToString(), "Error in ShowTimerEventFired");
            }
        }

    }
}
