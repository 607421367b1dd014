// Stand-in for System.Data.SQLite's SQLiteParameterCollection: the parameters of one SQLiteCommand.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SQLite
{
    /// <summary>
    /// Parameters of a SQLiteCommand, handed on to the Mono command when it runs.
    /// </summary>
    public class SQLiteParameterCollection : DbParameterCollection
    {
        private readonly List<SQLiteParameter> m_Items = new List<SQLiteParameter>();

        public override int Count
        {
            get { return m_Items.Count; }
        }

        public override object SyncRoot
        {
            get { return ((ICollection)m_Items).SyncRoot; }
        }

        public override int Add(object value)
        {
            m_Items.Add((SQLiteParameter)value);
            return m_Items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            m_Items.Clear();
        }

        public override bool Contains(object value)
        {
            return m_Items.Contains(value as SQLiteParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)m_Items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return m_Items.IndexOf(value as SQLiteParameter);
        }

        public override int IndexOf(string parameterName)
        {
            return m_Items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            m_Items.Insert(index, (SQLiteParameter)value);
        }

        public override void Remove(object value)
        {
            m_Items.Remove(value as SQLiteParameter);
        }

        public override void RemoveAt(int index)
        {
            m_Items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return m_Items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return m_Items[IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            m_Items[index] = (SQLiteParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            m_Items[IndexOf(parameterName)] = (SQLiteParameter)value;
        }
    }
}
