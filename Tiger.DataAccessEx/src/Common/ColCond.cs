/*
 * Represents one query condition as text: either a single piece of condition text, or a comparison
 * between a main and a sub property, each of which can be qualified by a table name. The
 * constructors fill the operands, operator and relation, and the public properties let callers add
 * table names afterwards. ToString then assembles the final text from whichever fields are set.
 * The relation value is only stored here; ToString never reads it.
 */
namespace Tiger.DataAccessEx.Common
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text;

    [Serializable]
    public class ColCond
    {
        /// <summary>
        /// Optional; when it is null or empty, ToString writes the main property without a table
        /// prefix.
        /// </summary>
        private string m_MainTabName;
        private string m_SubTabName;
        private string m_MainProperty;
        private string m_SubProperty;
        private CondRel m_CondRel;
        private CondOpr m_ConOpr;

        internal CondRel CondRel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_CondRel;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_CondRel = value;
        }

        internal CondOpr CondOpr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_ConOpr;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_ConOpr = value;
        }

        public string MainTabName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_MainTabName;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_MainTabName = value;
        }

        public string SubTabName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_SubTabName;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_SubTabName = value;
        }

        public string MainProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_MainProperty;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_MainProperty = value;
        }

        public string SubProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_SubProperty;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_SubProperty = value;
        }

        /// <summary>
        /// Single-text form: the whole condition goes into the main property and the operator is
        /// None, so ToString returns just that text, plus any main table prefix, with no sub side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ColCond(string sqlCondition, CondRel sqlCondRel)
        {
            m_MainProperty = sqlCondition;
            m_ConOpr = CondOpr.None;
            m_CondRel = sqlCondRel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ColCond(string mainProperty, CondOpr sqlCondOpr, string subProperty, CondRel sqlCondRel)
        {
            m_MainProperty = mainProperty;
            m_ConOpr = sqlCondOpr;
            m_SubProperty = subProperty;
            m_CondRel = sqlCondRel;
        }

        /// <summary>
        /// Builds the text strictly left to right, so the appended pieces must stay in this order.
        /// Example: MainProperty "Name", CondOpr None and no main table gives exactly "Name";
        /// setting MainTabName puts the table name and the separator string returned for 2892
        /// before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            StringBuilder stringBuilder;
            string stringRights, stringLike;

            stringBuilder = new StringBuilder();

            if (!string.IsNullOrEmpty(m_MainTabName))
            {
                stringBuilder.Append(m_MainTabName + GetString(2892));
            }

            stringBuilder.Append(m_MainProperty);

            // With no operator there is no right-hand side, so the sub table and sub property are
            // ignored even if they are set.
            if (m_ConOpr == CondOpr.None)
            {
                return stringBuilder.ToString();
            }

            // The operator's SQL text, with a space on each side.
            stringBuilder.Append(" " + m_ConOpr.ToString() + " ");

            stringLike = "";
            stringRights = "";

            // Like wraps the right-hand side on both ends with the string returned for 3318;
            // LikeLeft adds it only before and LikeRight only after. For LikeLeft, stringRights
            // stays empty, so the result ends with the sub property.
            if (m_ConOpr == CondOpr.Like || m_ConOpr == CondOpr.LikeLeft)
            {
                stringLike = GetString(3318);
            }

            if (m_ConOpr == CondOpr.Like || m_ConOpr == CondOpr.LikeRight)
            {
                stringRights = GetString(3318);
            }

            // The right-hand side is the optional leading wildcard, the sub table, the same
            // separator as the main side, the sub property and the optional trailing wildcard;
            // null parts concatenate as empty.
            stringBuilder.Append(string.Concat(new string[] { stringLike, m_SubTabName, GetString(2892), m_SubProperty, stringRights }));

            return stringBuilder.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetString(int id)
        {
            return zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(id);
        }
    }
}
