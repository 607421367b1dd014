namespace ObmeNia.Service.Utility
{
    /// <summary>
    /// Each value names the database object or step a check targets, and checkDBInit = 0 is the
    /// default. The numbers are explicit, so keep existing values unchanged when adding members and
    /// append new ones after uf_get_paydate = 12.
    /// </summary>
    public enum CheckDBType : int
    {
        /// <summary>
        /// 初始化 DB
        /// </summary>
        checkDBInit = 0,
        /// <summary>
        /// 检测替换exec uf_auto_gen_item_no
        /// </summary>
        uf_auto_gen_item_no = 1,
        /// <summary>
        /// 检测新建PDA菜单
        /// </summary>
        app_menu = 2,
        /// <summary>
        /// 合并计划
        /// </summary>
        Pr_Serv_po_plan_collect = 3,
        /// <summary>
        /// 创建采购单
        /// </summary>
        Pr_Serv_po_plan_create = 4,
        /// <summary>
        /// 调拨单流程
        /// </summary>
        Pr_Serv_ta_allot_end = 5,
        /// <summary>
        /// 导入库存数据
        /// </summary>
        pr_app_mrp_import_data = 6,
        /// <summary>
        /// 获取审核流列表
        /// </summary>
        pr_app_get_sheet_list = 7,
        /// <summary>
        /// 获取审核流详细信息
        /// </summary>
        pr_app_get_sheet_info = 8,
        /// <summary>
        /// 审核页面_审核
        /// </summary>
        pr_app_sheet_approve = 9,
        /// <summary>
        /// 审核页面_删除
        /// </summary>
        pr_app_sheet_delete = 10,
        /// <summary>
        /// 实时库存
        /// </summary>
        uf_realtime_stock = 11,
        /// <summary>
        /// 付款单显示实付金额，付款状态函数
        /// </summary>
        uf_get_paydate = 12,
    }
}
