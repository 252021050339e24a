/*
 * Raises IdleStatEvent through getFirst().onEvent from a background thread when no read, no write,
 * or neither has occurred within configured seconds. Three absolute deadlines are kept: read
 * pushes the read and combined deadlines forward, write pushes the write and combined ones.
 * channelActive starts the checker via startRun and channelInactive clears isRunning so its loop
 * exits. Each pass fires and reschedules every expired deadline, then sleeps until the nearest
 * remaining one.
 */
using System;
using System.Threading;

namespace com.priravo.net.handler
{
    /// <summary>
    /// 空闲检测器
    /// </summary>
    public class IdleStatHandler: ChannelHandleContext
    {
        /// <summary>
        /// Taken by startRun, read and write when they move deadlines.
        /// </summary>
        private object lockObj = new object();

        private double writeIdleTime=10;//设定IdleTimeout时间单位为秒

        private double readIdleTime=10;//设定IdleTimeout时间单位为秒

        private double allIdleTime=10;//设定IdleTimeout时间单位为秒
        /// <summary>
        /// These hold the moment each idle event is due, not the time of the last activity.
        /// </summary>
        private DateTime lastReadTime;
        private DateTime lastWriteTime;
        private DateTime lastTime;
        private bool isRunning;
        private Thread runThread;

        public IdleStatHandler()
            : base()
        {

        }

        /// <summary>
        /// Arguments are in read, write, combined order, all in seconds.
        /// </summary>
        public IdleStatHandler (int readIdelTime,int writeIdelTime,int allIdelTime)
        {
            this.writeIdleTime=writeIdelTime;
            this.readIdleTime = readIdelTime;
            this.allIdleTime = allIdelTime;
        }

        /**
         * 开始运行检测器
         * */
        private void startRun()
        {
            // Set before the thread starts so its loop condition holds on the first check.
            isRunning = true;
            lock (lockObj)
            {
                lastReadTime = DateTime.Now.AddSeconds(readIdleTime);
                lastWriteTime = DateTime.Now.AddSeconds(writeIdleTime);
                lastTime = DateTime.Now.AddSeconds(allIdleTime);
            }

            // An existing thread is reused, so a second start while one runs only resets the
            // deadlines.
            if (runThread == null)
            {
                runThread = new Thread(idelCheck);
                runThread.IsBackground=true;
                runThread.Start();
            }
        }

        /**
         * 停止运行检测器
         * */
        private void stopRun()
        {
            // The loop ends by itself once isRunning is false.
            isRunning = false;
            // The thread may still be sleeping for up to the shortest wait before it sees the flag
            // and exits.
            runThread = null;
        }

        private void idelCheck()
        {
            while (isRunning)
            {
                double shortestTime=-1;
                double cunr=0;
                DateTime now = DateTime.Now;
                DateTime readDate = lastReadTime;

                // CompareTo below 1 means the deadline is at or before now.
                if (readDate.CompareTo(now) < 1)
                {
                    // The deadline moves a full period ahead before firing, so one idle spell
                    // yields one event per period.
                    lastReadTime = DateTime.Now.AddSeconds(readIdleTime);
                    readDate = lastReadTime;
                    getFirst().onEvent(this, new IdleStatEvent(IdleStatEvent.READ_IDLE));
                    if (GLog.printNetCode)
                        GLog.log("读取空闲事件发布后");
                }
                cunr = (readDate - now).TotalMilliseconds;
                if (shortestTime == -1 || cunr < shortestTime)
                {
                    shortestTime = cunr;
                }

                DateTime writeDate = lastWriteTime;
                if (writeDate.CompareTo(now) < 1)
                {
                    lastWriteTime = DateTime.Now.AddSeconds(writeIdleTime);
                    writeDate = lastWriteTime;
                    getFirst().onEvent(this, new IdleStatEvent(IdleStatEvent.WRITE_IDLE));
                    if (GLog.printNetCode)
                        GLog.log("写入空闲事件发布后");
                }
                cunr = (writeDate - now).TotalMilliseconds;
                if (shortestTime == -1 || cunr < shortestTime)
                {
                    shortestTime = cunr;
                }

                DateTime allDate = lastTime;
                if (allDate.CompareTo(now) < 1)
                {
                    lastTime = DateTime.Now.AddSeconds(allIdleTime);
                    allDate = lastTime;
                    getFirst().onEvent(this, new IdleStatEvent(IdleStatEvent.ALL_IDLE));
                    if (GLog.printNetCode)
                        GLog.log("读写 空闲事件发布后");
                }
                cunr = (allDate - now).TotalMilliseconds;
                if (shortestTime == -1 || cunr < shortestTime)
                {
                    shortestTime = cunr;
                }
                if (GLog.printNetCode)
                    GLog.log("idleStat sleep! time:" + shortestTime);
                // Example: read due in 3 s, write in 7 s, combined in 3 s gives a 3000 ms sleep; a
                // non-positive wait skips sleeping.
                if (shortestTime > 0)
                    Thread.Sleep((int)shortestTime);
                if (GLog.printNetCode)
                    GLog.log("idleStat sleep end!");
            }

            GLog.log("IdleStatHandler 空闲检测延时线程终止");

            this.runThread = null;
        }

        public override void channelActive(ChannelHandleContext ctx)
        {
			UnityEngine.Debug.Log("-----------------------start------------------------");
            startRun();
        }

        public override void channelInactive(ChannelHandleContext ctx)
        {
			UnityEngine.Debug.Log("-----------------------stop------------------------");
            stopRun();
        }

        public override void write(ChannelHandleContext ctx, object data)
        {
            // Data is forwarded first; then the write and combined deadlines restart from now.
            getPre().write(this, data);

            lock (lockObj)
            {
                lastWriteTime = DateTime.Now.AddSeconds(writeIdleTime);
                lastTime = DateTime.Now.AddSeconds(allIdleTime);
            }

        }

        public override void read(ChannelHandleContext ctx, ByteBufferV0 inBuf)
        {
            getNext().read(this, inBuf);

            lock (lockObj)
            {
                // A read restarts the read and combined deadlines.
                lastReadTime = DateTime.Now.AddSeconds(readIdleTime);
                lastTime = DateTime.Now.AddSeconds(allIdleTime);
            }
        }
    }
}
