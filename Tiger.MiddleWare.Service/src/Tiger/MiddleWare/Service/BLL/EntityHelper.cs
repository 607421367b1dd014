namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 实体 SQL: the query texts of EntityType, with the values of a condition put in as
    /// parameters of the connection bound by ConnectionManager.
    /// </summary>
    internal static class EntityHelper
    {
        /// <summary>
        /// The query text of the entity.
        /// </summary>
        public static string GetSql(string entitySql)
        {
            return entitySql;
        }

        /// <summary>
        /// The text with each placeholder {i} replaced by the name of a new parameter that holds
        /// values[i].
        /// </summary>
        public static string GetConditionSql(string entitySql, params object[] values)
        {
            object[] names = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                names[i] = ConnectionManager.AddParameter(values[i]);
            }
            return string.Format(entitySql, names);
        }
    }
}
