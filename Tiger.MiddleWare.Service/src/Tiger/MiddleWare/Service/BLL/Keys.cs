namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 键值: the SQL texts, parameter names and messages of the customer and item exports
    /// (ElementaryHelper). The texts are nowhere in the project's files: each is the plainest one
    /// its name and its callers imply (tables named like T82_TY_BrandInfo/T82_TY_SupInfo, columns
    /// named like the W82CustInfo/W82ItemInfo members the update writes).
    /// </summary>
    public static class Keys
    {
        /// <summary>
        /// 查询语句. The UPDATE texts end in a SET that the caller extends with ",column=@column".
        /// </summary>
        public static class Query
        {
            public const string SQL_QRY_CUSTINFO_ALL = "SELECT * FROM T82_TY_CustInfo";
            public const string SQL_QRY_CUSTINFO_BY_ENDDATE = "SELECT * FROM T82_TY_CustInfo WHERE [modify_date] >= @EndDate";
            public const string SQL_DELETE_CUSTINFO_BY_CUSTNO = "DELETE FROM T82_TY_CustInfo WHERE [cust_no] = ";
            public const string SQL_UPDATE_CUSTINFO_BY_CUSTNO = "UPDATE T82_TY_CustInfo SET [cust_no] = [cust_no]";
            public const string SQL_QRY_ITEMINFO_ALL = "SELECT * FROM T82_TY_ItemInfo";
            public const string SQL_QRY_ITEMINFO_BY_ENDDATE = "SELECT * FROM T82_TY_ItemInfo WHERE [modify_date] >= @EndDate";
            public const string SQL_DELETE_ITEMINFO_BY_ITEMNO = "DELETE FROM T82_TY_ItemInfo WHERE [item_no] = ";
            public const string SQL_UPDATE_ITEMINFO_BY_ITEMNO = "UPDATE T82_TY_ItemInfo SET [item_no] = [item_no]";
        }

        /// <summary>
        /// SQL 片段与参数名
        /// </summary>
        public static class Sql
        {
            public const string CONDITION_BECAUSE = " WHERE ";
            public const string PARA_EQ = "@";
            public const string P_ENDDATE = "@EndDate";
            public const string P_FCUSTNO = "@cust_no";
            public const string P_FITEMNO = "@item_no";
            public const string VALUE_TRUE = "1";
            public const string VALUE_FALSE = "0";
        }

        /// <summary>
        /// 键列名
        /// </summary>
        public static class Ret
        {
            public const string RET_FCUSTNO = "cust_no";
            public const string RET_FITEMNO = "item_no";
        }

        /// <summary>
        /// 返回信息
        /// </summary>
        public static class ReturnMsg
        {
            public const string MSG_NOCUSTOMERINFO = "没有客户信息";
            public const string MSG_CUSTOMERINFOCUSTNOISEMPTY = "客户编号不能为空";
            public const string MSG_CUSTOMERINFOBEDELETED = "客户信息已删除";
            public const string MSG_CUSTOMERINFODELETEERROR = "删除客户信息失败";
            public const string MSG_CUSTOMERINFOUPDATEPARAMISEMPTY = "客户编号或修改的列为空";
            public const string MSG_CUSTOMERINFOUPDATESUCCESS = "修改客户信息成功";
            public const string MSG_CUSTOMERINFOUPDATEERROR = "修改客户信息失败:";
            public const string MSG_NOITEMINFO = "没有商品信息";
            public const string MSG_ITEMINFOITEMNOISEMPTY = "商品编号不能为空";
            public const string MSG_ITEMINFOBEDELETED = "商品信息已删除";
            public const string MSG_ITEMINFODELETEERROR = "删除商品信息失败";
            public const string MSG_ITEMINFOUPDATEPARAMISEMPTY = "商品编号或修改的列为空";
            public const string MSG_ITEMINFOUPDATESUCCESS = "修改商品信息成功";
            public const string MSG_ITEMINFOUPDATEERROR = "修改商品信息失败:";
        }
    }
}
