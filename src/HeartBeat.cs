/*
 * Sends a heartbeat through Main.HeartBeatSend from a background thread after about 30 seconds
 * without a send or a reset call. The loop runs while Main.running is true and sleeps only for
 * what remains of the window.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Selvaria
{
    class HeartBeat
    {
        Thread thread;
        const long HeartBeatTimer = 30000;
        Main Me;
        DateTime lastSendTime = DateTime.Now;
        long HeartBeatDelay = 1500;


        public HeartBeat(Main frm)
        {
            Me = frm;
            thread = new Thread(new ThreadStart(heartBeatThread));
            thread.IsBackground = true;
            
        }

        public void start()
        {
            thread.Start();
        }

        public void reset()
        {
            lastSendTime = DateTime.Now;
        }

        void heartBeatThread()
        {
            Thread.Sleep(100);
            while(Main.running)
            {
                // Ticks are 100 ns, so dividing by 10000 gives the milliseconds elapsed since the
                // last send or reset.
                HeartBeatDelay = (DateTime.Now.Ticks - lastSendTime.Ticks ) / 10000;
                if ((HeartBeatTimer-HeartBeatDelay) < 0)
                {
                    HeartBeatDelay = HeartBeatTimer;
                }
                Thread.Sleep((int)(HeartBeatTimer - HeartBeatDelay));
                // If the last reset was 10 s ago, the delay is 10000, so the thread sleeps 20000
                // and does not send. On the next pass the delay is about 30000, the sleep is near
                // 0, and the heartbeat goes out.
                if (HeartBeatDelay > 28500)
                {
                    lastSendTime = DateTime.Now;
                    Me.HeartBeatSend("~HEARTBEAT|$");
                }
            }
        }
    }
}
