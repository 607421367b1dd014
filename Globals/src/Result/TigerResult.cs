/*
 * A generic reply envelope holding a success flag, an error key and message, typed data, optional
 * paging totals and an untyped tag. Each of these is exposed as a DataMember. One constructor
 * turns a reply carrying raw bytes into a typed reply by passing the bytes through
 * TigerConver.BytesToData<T>. Total is a separate contract that carries the record count, the page
 * count and the current page.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Globals.Result
{
    [DataContract]
    public class TigerResult<T>
    {
        private T m_data;
        private bool m_result;
        private string m_errKey;
        private string m_errMessage;
        private Total m_total;
        private object m_tag;

        /// <summary>
        /// An empty reply; callers set its members.
        /// </summary>
        public TigerResult()
        {
        }

        /// <summary>
        /// A reply with the given state and error message and no data.
        /// </summary>
        public TigerResult(bool _result, string _errMessage = null)
        {
            this.Result = _result;
            this.ErrMessage = _errMessage;
        }

        /// <summary>
        /// Wrapping data always marks the reply successful, even when the data passed in is null.
        /// </summary>
        public TigerResult(T _data)
        {
            this.Result = true;
            Data = _data;
        }

        /// <summary>
        /// Result, ErrMessage and ErrKey are copied in every case, but Data and Total only when the
        /// source succeeded. A failed source leaves Data at default(T) and Total null.
        /// </summary>
        public TigerResult(TigerResult<byte[]> _data)
        {
            this.Result = _data.Result;
            this.ErrMessage = _data.ErrMessage;
            this.ErrKey = _data.ErrKey;
            if (_data.Result)
            {
                // A successful source with null bytes skips conversion and leaves Data at
                // default(T).
                if (_data.Data != null)
                {
                    this.Data = TigerConver.BytesToData<T>(_data.Data);
                }
                // Total is a class, so this shares the source's Total object rather than copying
                // it.
                this.Total = _data.Total;
            }
        }

        #region “公开属性”
        [DataMember]
        public T Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        [DataMember]
        public bool Result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        [DataMember]
        public string ErrKey
        {
            get { return m_errKey; }
            set { m_errKey = value; }
        }

        [DataMember]
        public string ErrMessage
        {
            get { return m_errMessage; }
            set { m_errMessage = value; }
        }

        [DataMember]
        public Total Total
        {
            get { return m_total; }
            set { m_total = value; }
        }

        [DataMember]
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
        #endregion
    }

    [DataContract]
    public class Total
    {
        private int m_totalCount;
        private int m_totalPage;
        private int m_page;

        /// <summary>
        /// Arguments go in the order total count, total pages, current page. For example, Total(45,
        /// 5, 2) means 45 records over 5 pages, now on page 2.
        /// </summary>
        public Total(int TotalCount_, int TotalPage_, int Page_)
        {
            {
                TotalCount = TotalCount_;
                TotalPage = TotalPage_;
                Page = Page_;
            }
        }
        #region “公共属性”
        [DataMember]
        public int TotalCount
        {
            get { return m_totalCount; }
            set { m_totalCount = value; }
        }

        [DataMember]
        public int TotalPage
        {
            get { return m_totalPage; }
            set { m_totalPage = value; }
        }

        [DataMember]
        public int Page
        {
            get { return m_page; }
            set { m_page = value; }
        }
        #endregion
    }
}
