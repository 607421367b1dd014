using System;

namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// 日志条目: a queued pay or Meituan log line waiting to be written out. The queueing code
    /// names the fields trantime/msg/lsh and the export code date/content/guid; both names reach
    /// the same value.
    /// </summary>
    public class LogEntry
    {
        public DateTime trantime;

        public string title;

        public string msg;

        public string lsh;

        public DateTime date
        {
            get { return trantime; }
            set { trantime = value; }
        }

        public string content
        {
            get { return msg; }
            set { msg = value; }
        }

        public string guid
        {
            get { return lsh; }
            set { lsh = value; }
        }
    }
}
