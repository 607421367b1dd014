/*
 * Keeps in-memory client sessions in a static dictionary keyed by identity, shared by all callers
 * and guarded by one lock object. A session is found through a cookie on an HttpListener request.
 * When there is no cookie, a session is created with a new GUID. When the cookie names an unknown
 * id, the session is re-created under that id, and the id is written back into the response
 * cookie. A timer owned by the single instance removes sessions idle for over a minute, so
 * RefreshSession must be called to keep one alive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

namespace Tiger.MiddleWare.Service.BLL.WebServer
{
    /// <summary>
    /// 会话处理
    /// </summary>
    public class OMCSessionManager
    {
        /// <summary>
        /// Every read or write of sessionDic, from both static and instance members, goes through
        /// this one lock.
        /// </summary>
        private static object lockobj;
        private static Dictionary<string, OMCSession> sessionDic;
        private static string COOKIES_NAME_USERID;
        private static OMCSessionManager pool;
        /// <summary>
        /// 获取实例
        /// </summary>
        public static OMCSessionManager Instance
        {
            get { return pool; }
        }

        /// <summary>
        /// Serves as both the timer period and the idle timeout, in milliseconds.
        /// </summary>
        private int _BEATTIM;
        private System.Threading.Timer _taskTimer;

        private OMCSessionManager()
        {
            _BEATTIM = 60 * 1000;
            // First tick after 60 s, then every 60 s.
            _taskTimer = new Timer(UpdateStatus, null, _BEATTIM, _BEATTIM);
        }
        /// <summary>
        /// lockobj and sessionDic are assigned before the singleton is built, because its
        /// constructor starts the timer that uses them.
        /// </summary>
        static OMCSessionManager()
        {
            lockobj = new object();
            sessionDic = new Dictionary<string, OMCSession>();
            COOKIES_NAME_USERID = "OMC_cookiesUserid";
            pool = new OMCSessionManager();

        }
        private void UpdateStatus(object state)
        {
            lock (lockobj)
            {
                // Copies the values on each pass instead of enumerating the dictionary directly,
                // which would throw if an entry were removed during enumeration.
                for (int i = sessionDic.Count - 1; i >= 0; i--)
                {
                    var session = sessionDic.Values.ToList()[i];
                    //移除超时
                    if (session.LastActiveTime.AddMilliseconds(_BEATTIM) < DateTime.Now)
                    {
                        // Removes by Identity, which CreateSessionOrVerify sets equal to the
                        // dictionary key.
                        sessionDic.Remove(session.Identity);
                    }
                }
            }
        }
        /// <summary>
        ///获取打印客户端数量 
        /// </summary>
        /// <returns></returns>
        public static int GetSessionCount(Models.SelfPosType selfPosType, string identity)
        {
            lock (lockobj)
            {
                // Counts verified sessions of the type, excluding the caller's own identity; three
                // verified ones including the caller give 2.
                return sessionDic.Count(t2 => t2.Value.SelfPosType == selfPosType && t2.Key != identity && t2.Value.Verify);
            }
        }

        public void RemoveSession(string identity)
        {
            try
            {
                lock (lockobj)
                {
                    // A missing key is a no-op, and a null identity throws and is swallowed by the
                    // catch.
                    sessionDic.Remove(identity);
                }
            }
            catch (Exception)
            {

            }
        }

        public void RefreshSession(string identity)
        {
            try
            {
                lock (lockobj)
                {
                    // Unknown or expired ids are ignored; refreshing does not re-create a session.
                    if (sessionDic.ContainsKey(identity))
                    {
                        sessionDic[identity].LastActiveTime = DateTime.Now;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public bool VerifySession(string identity)
        {
            if (string.IsNullOrEmpty(identity)) return false;
            try
            {
                lock (lockobj)
                {
                    // The indexer throws for an unknown or expired id, and the catch turns that
                    // into false.
                    var session = sessionDic[identity];

                    if (session == null || !session.Verify) return false;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        ///  根据http 上下文取得会话对象，如果当前会话已过期，则直接创建一个新会话返回
        /// </summary>
        /// <param name="context">Http上下文</param>
        /// <returns></returns>
        public static OMCSession GetOrCreateSession(HttpListenerContext context)
        {
            lock (lockobj)
            {
                // This call may insert a session itself, so it runs under the lock; the nested
                // lock in CreateSessionOrVerify re-enters without blocking.
                var sessionId = GetSessionIdFromRequest(context);
                if (sessionId == null) return CreateSessionOrVerify(context);
                // The entry exists here, because GetSessionIdFromRequest re-creates it when it is
                // missing.
                return sessionDic[sessionId];
            }
        }
        private static string GetSessionIdFromRequest(object context)
        {
            // The parameter is typed object but is always cast to HttpListenerContext.
            var cookie = ((HttpListenerContext)context).Request.Cookies[COOKIES_NAME_USERID];
            //如果未绑定cookies，则返回null
            if (cookie == null) return null;

            //如果sessionid超时了，则按原sessionid重新创建session
            if (!sessionDic.ContainsKey(cookie.Value)) CreateSessionOrVerify((HttpListenerContext)context, cookie.Value);

            return cookie.Value;
        }

        /// <summary>
        /// Builds an unverified session, since Verify keeps its default false. An empty id gets a
        /// new GUID; a given id is reused.
        /// </summary>
        public static OMCSession CreateSessionOrVerify(HttpListenerContext context, string sessionId = "")
        {
            OMCSession session;
            if (string.IsNullOrEmpty(sessionId))
            {
                //生成新的sessionId
                sessionId = Guid.NewGuid().ToString();
            }

            //创建session
            var newSession = new OMCSession();
            newSession.Identity = sessionId;
            newSession.LastActiveTime = DateTime.Now;
            session = newSession;

            // 保存session到dictionary中
            lock (lockobj)
            {
                // Indexer assignment adds or replaces, so a duplicate id overwrites instead of
                // throwing.
                sessionDic[sessionId] = session;
            }

            // 保存sessionId到cookie中,保证每次访问的时候可以找到对应的session对象
            if (context.Response.Cookies[COOKIES_NAME_USERID] != null)
            {
                // Updates an existing response cookie rather than adding a second one with the
                // same name.
                context.Response.Cookies[COOKIES_NAME_USERID].Value = sessionId;
                return session;
            }

            context.Response.Cookies.Add(new Cookie(COOKIES_NAME_USERID, sessionId));

            return session;

        }
    }
}
