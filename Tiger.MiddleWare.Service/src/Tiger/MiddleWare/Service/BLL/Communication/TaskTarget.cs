/*
 * Holds the data of one task target as six get/set properties. Each property reads and writes its
 * own private field directly, with no validation or conversion, so whatever a caller assigns is
 * returned unchanged.
 */
namespace Tiger.MiddleWare.Service.BLL.Communication
{
    using System;
    using System.Runtime.CompilerServices;

    public class TaskTarget
    {
        /// <summary>
        /// The string fields start as null until assigned.
        /// </summary>
        private string identify;
        /// <summary>
        /// Type defaults to 0, and the setter accepts any int without a range check.
        /// </summary>
        private int type;
        private string userd;
        private string sessionId;
        private string info;
        /// <summary>
        /// Because DateTime is a struct, an unset expiry reads as DateTime.MinValue, not null.
        /// </summary>
        private DateTime expireTime;

        public string Identify
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.identify;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.identify = value;
            }
        }

        public string Info
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.info;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.info = value;
            }
        }

        public DateTime ExpireTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.expireTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.expireTime = value;
            }
        }

        public string SessionId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.sessionId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.sessionId = value;
            }
        }

        public int Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.type;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.type = value;
            }
        }

        public string Userd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.userd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.userd = value;
            }
        }
    }
}
