using System;
using System.Threading;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// Keep-alive for the market-watch feed; unlike HeartBeat it stops when Close clears started,
    /// not when the application stops running.
    /// </summary>
    class HeartBeatMkt
    {
        Thread thread;
        const long HeartBeatTimer = 30000;
        MarketWatch Me;
        DateTime lastSendTime = DateTime.Now;
        long HeartBeatDelay = 1500;
        public bool started;

        public HeartBeatMkt(MarketWatch frm)
        {
            Me = frm;
            thread = new Thread(new ThreadStart(heartBeatThread));
            thread.IsBackground = true;
            
        }

        public void start()
        {
            // A Thread can be started only once: the flag guards against a second Start call, and
            // a start after Close takes a new thread once the old loop has ended (one still in its
            // sleep simply goes on).
            if (!started)
            {
                started = true;
                if (!thread.IsAlive)
                {
                    if ((thread.ThreadState & ThreadState.Unstarted) == 0)
                    {
                        thread = new Thread(new ThreadStart(heartBeatThread));
                        thread.IsBackground = true;
                    }
                    thread.Start();
                }
            }
        }

        public void reset()
        {
            lastSendTime = DateTime.Now;
        }

        public void Close()
        {
            // The loop sees this only after its current sleep, which can last up to 30 s.
            started = false;
        }

        void heartBeatThread()
        {
            while (started)
            {
                HeartBeatDelay = (DateTime.Now.Ticks - lastSendTime.Ticks) / 10000;
                if ((HeartBeatTimer - HeartBeatDelay) < 0)
                {
                    HeartBeatDelay = HeartBeatTimer;
                }
                // Elapsed time is capped at 30000, so the sleep is never negative; e.g. 10000 ms
                // elapsed gives a 20000 ms sleep.
                Thread.Sleep((int)(HeartBeatTimer - HeartBeatDelay));
                if (HeartBeatDelay > 28500)
                {
                    lastSendTime = DateTime.Now;
                    Me.send("~HEARTBEAT|$");
                }
            }
        }
    }
}
