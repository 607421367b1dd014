/*
 * Tracks client sessions by identity string in one shared dictionary under one lock, reached
 * through the static Instance. VerifySession and AddOrUpdateSession create or refresh entries, and
 * a timer started by Init drops entries idle longer than the heartbeat window. Until Init is
 * called, no session ever expires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace ObmeNia.Service.Utility
{
    public class SessionManager
    {
        /// <summary>
        /// 1 × 1000 × 60 × 30 = 1,800,000 ms, or 30 minutes; it is both the sweep period and the
        /// idle limit.
        /// </summary>
        private int _BEATTIM = 1 * 1000 * 60 * 30; //心跳时间(单位:毫秒)
        private System.Threading.Timer _taskTimer;
        private static object lockobj;
        private static SessionManager pool;
        private static  Dictionary<string, AppSession> sessionDic;

        public static SessionManager Instance
        {
            get
            {

                return pool;

            }
        }

        static SessionManager()
        {
            lockobj = new object();
            sessionDic = new Dictionary<string, AppSession>();
            pool = new SessionManager();
        }

        public void Init()
        {
            // The first sweep runs one period after Init, so an idle session can survive up to
            // about twice the window.
            _taskTimer = new System.Threading.Timer(new System.Threading.TimerCallback(UpdateSession), null, _BEATTIM, _BEATTIM);
        }

        private void UpdateSession(object obj)
        {
            lock (lockobj)
            {
                for (int i = sessionDic.Count - 1; i >= 0; i--)
                {
                    var dic = sessionDic.Values.ToList()[i];
                    var time = dic.LastActiveTime;
                    // Example: a session last active at 10:00 is removed by the first sweep after
                    // 10:30.
                    if (time.AddMilliseconds(_BEATTIM) < DateTime.Now)
                    {
                        // The key removed is the session's Identity, which AddOrUpdateSession sets
                        // equal to its dictionary key.
                        sessionDic.Remove(dic.Identity);
                        continue;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        public VerifyType VerifySession(string identity)
        {
            lock (lockobj)
            {
                // A null identity makes the dictionary throw ArgumentNullException.
                if (sessionDic.ContainsKey(identity))
                {
                    AppSession session;
                    if (sessionDic.TryGetValue(identity, out session))
                    {
                        // An unverified session is neither refreshed nor promoted here; only
                        // KeepLive marks it verified.
                        if (session.Verify)
                        {
                            session.KeepLive();
                            return VerifyType.Success;

                        }
                        else
                        {
                            return VerifyType.LoseeFficacy;
                        }
                    }
                    else
                    {
                        return VerifyType.Failed;
                    }
                }

                // An unknown identity is stored as unverified, so repeat calls return LoseeFficacy
                // until it is confirmed or expires; the nested lock is reentrant.
                AddOrUpdateSession(identity, false);
                return VerifyType.Failed;
            }
        }

        public AppSession AddOrUpdateSession(string identity, bool verify = true)
        {
            lock (lockobj)
            {
                AppSession session = null;
                // An existing session goes through KeepLive, which sets Verify to true whatever
                // the verify argument says.
                if (sessionDic.TryGetValue(identity, out session))
                {
                    session.KeepLive();
                }
                else
                {
                    AppSession sess = new AppSession();
                    sess.Identity = identity;
                    sess.Verify = verify;
                    sess.LastActiveTime = DateTime.Now;
                    session = sess;
                    sessionDic[identity] = session;
                }
                return session;
            }
        }
    }

    public class AppSession
    {
        public string Identity { get; set; }

        public DateTime LastActiveTime { get; set; }

        public bool Verify { get; set; }

        public void KeepLive()
        {
            this.Verify = true;
            this.LastActiveTime = DateTime.Now;
        }
    }
}
