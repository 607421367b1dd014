/*
 * Hands out per-connection download sizes so that the connections opened in each one-second window
 * stay within a shared budget. GetSizeForNewConnection keeps two window records and swaps them
 * under a lock. Within a window, each new connection gets the window's estimated size until that
 * would exceed the budget, after which it gets zero. When a window ends, the next estimate is
 * taken from how many connections the previous window served, and a gap of two seconds or more
 * resets to the default size. Setting UnLimitBandWidth bypasses all of this accounting.
 */
using System;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.OtherUtility
{
    public class BandWidthController : IBandWidthController
    {
        public const int Package_Prefix_Len = 6;

        int bandW;

        /// <summary>
        /// The window that just ended; its connection count sets the next estimate, and its object
        /// is reused as the next current window.
        /// </summary>
        SecondRecord prevSecond;

        SecondRecord currentSecond;

        readonly object locker = new object();

        /// <summary>
        /// Values above 80 become 80 and zero becomes 1; any other value is kept as given.
        /// </summary>
        int initDownloadSize;

        bool pf;

        private class SecondRecord
        {
            public DateTime StartTime { get; set; }

            public int Connections { get; set; }

            public int TotalSize { get; set; }

            public int EstimatedSize { get; set; }

            public SecondRecord()
            {
                
            }
        }

        public BandWidthController(int initialDownloadSize)
        {
            // Budget, in size units, that one window may hand out; 256 by default.
            bandW = 256;
            if (initialDownloadSize>80)
            {
                initDownloadSize = 80;
            }
            else if(initialDownloadSize==0)
            {
                initDownloadSize = 1;
            }
            else
            {
                initDownloadSize = initialDownloadSize;
            }
        }

        private void InitialDefault(SecondRecord rec)
        {
            rec.Connections = 1;
            rec.TotalSize = rec.EstimatedSize = initDownloadSize;
        }

        public int GetSizeForNewConnection()
        {
            // Unlimited mode returns the 80 cap at once, without taking the lock or touching
            // either window.
            if (UnLimitBandWidth)
            {
                return 80;
            }
            int ret = 0;
            lock (locker)
            {
                if (currentSecond == null)
                {
                    // The first request opens a window at the current time and counts as that
                    // window's first connection.
                    currentSecond = new SecondRecord();
                    currentSecond.StartTime = DateTime.Now;
                    InitialDefault(currentSecond);
                    ret = currentSecond.EstimatedSize;
                }
                else
                {
                    DateTime now = DateTime.Now;
                    TimeSpan ts = now - currentSecond.StartTime;
                    double totalSeconds = ts.TotalSeconds;
                    if (totalSeconds < 1.0)
                    {
                        ret = currentSecond.EstimatedSize;
                        // Example: with a budget of 256, an estimate of 80 and 240 already handed
                        // out, 320 exceeds 256, so 0 is granted. The connection is still counted,
                        // which lowers the next window's estimate.
                        if (ret + currentSecond.TotalSize > bandW)
                        {
                            ret = 0;
                        }
                        currentSecond.TotalSize += ret;
                        currentSecond.Connections++;
                    }
                    else
                    {
                        // Swapping the two records means no new record is allocated once both
                        // exist.
                        SecondRecord reused = prevSecond;
                        prevSecond = currentSecond;
                        currentSecond = reused;
                        if (currentSecond == null)
                        {
                            currentSecond = new SecondRecord();
                        }
                        // Advancing by whole seconds keeps windows aligned to the first start
                        // time; after 1.7 seconds the start moves by 1 second, so the new window
                        // is already 0.7 seconds old.
                        currentSecond.StartTime = prevSecond.StartTime.AddSeconds((int)totalSeconds);
                        if (totalSeconds >= 2.0)
                        {
                            // A gap of two seconds or more means the previous window says nothing
                            // about current load, so the defaults are restored.
                            InitialDefault(currentSecond);
                            ret = currentSecond.EstimatedSize;
                        }
                        else
                        {
                            int nextEstimatedSize;
                            if (prevSecond.Connections == 1)
                            {
                                nextEstimatedSize = 80;
                            }
                            else
                            {
                                // Example: a budget of 256 shared by 5 previous connections gives
                                // 51.
                                nextEstimatedSize = bandW / prevSecond.Connections;
                            }
                            if (nextEstimatedSize < 1)
                            {
                                nextEstimatedSize = 1;
                            }
                            else if (nextEstimatedSize > 80)
                            {
                                nextEstimatedSize = 80;
                            }
                            // The estimate is capped at half the budget; with a budget of 100 and
                            // one previous connection, 80 becomes 50.
                            if (nextEstimatedSize > bandW / 2)
                            {
                                nextEstimatedSize = bandW / 2;
                            }
                            // The connection that opens this window counts as its first connection
                            // and is charged to its total.
                            currentSecond.Connections = 1;
                            currentSecond.EstimatedSize = nextEstimatedSize;
                            currentSecond.TotalSize = ret = nextEstimatedSize;
                        }
                    }
                }
            }
            return ret;
        }

        public int BandWidth
        {
            get
            {
                return bandW;
            }
            set
            {
                if (bandW != value)
                {
                    bandW = value;
                }
            }
        }

        public int DefaultPackageSize
        {
            get
            {
                return initDownloadSize;
            }
            set
            {
                // The clamp below matches the constructor's, but the equality check compares the
                // unclamped value.
                if (initDownloadSize != value)
                {
                    if (value > 80)
                    {
                        value = 80;
                    }
                    else if (value == 0)
                    {
                        value = 1;
                    }
                    initDownloadSize = value;
                }
            }
        }

        public bool UnLimitBandWidth
        {
            get
            {
                return pf;
            }
            set
            {
                pf = value;
            }
        }
    }
}
