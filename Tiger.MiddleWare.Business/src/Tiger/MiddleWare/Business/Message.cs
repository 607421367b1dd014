using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// 打印字符串
    /// </summary>
    [Serializable]
    public class Message
    {
        private StringBuilder _message;
        /// <summary>
        /// Initialize a new instance of <see cref="Message"/> class
        /// </summary>
        public Message()
        {
            _message = new StringBuilder();
        }
        /// <summary>
        /// Replaces the whole buffer, so an instance only ever holds the last value appended.
        /// </summary>
        public void Append(string value)
        {
            _message.Remove(0, _message.Length);
            _message.Append(value);
        }
        /// <summary>
        /// Same as Append: the buffer then holds only this value.
        /// </summary>
        public void AppendMessage(string value)
        {
            Append(value);
        }
        /// <summary>
        /// The text last appended.
        /// </summary>
        public string GetMessage()
        {
            return _message.ToString();
        }
        /// <summary>
        /// Declared without override, so only calls through a Message reference reach this method;
        /// calls through object use the default.
        /// </summary>
        public string ToString()
        {
            return _message.ToString();
        }
    }
}
