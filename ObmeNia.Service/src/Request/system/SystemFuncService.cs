/*
 * Builds fixed, in-memory menu data: a list of eight function categories and a list of 34 function
 * entries, each created fresh on every call, with no shared state and no required call order. The
 * two lists are linked only by value: each entry's func_cls equals the func_cls_id of one category
 * (10 through 80 in steps of ten), so a caller that groups entries under categories joins on those
 * two fields. Every category id has at least one entry pointing at it. Nothing here reads the
 * session, the request or a database.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using Newtonsoft.Json;
using ObmeNia.Service.Models;

namespace ObmeNia.Service.Request.system
{
    /// <summary>
    /// 母体系统WCF
    /// </summary>
    public class SystemFuncService
    {
        /// <summary>
        /// 生成模块类型
        /// </summary>
        /// <returns></returns>
        public static List<app_func_cls> GenarateFuncCls()
        {
            // Category ids step by ten while sort_no steps by one, so id and display position are
            // separate values. For example, id 30 sorts third and id 80 sorts eighth. A new
            // category can take an unused id, such as 35, without renumbering the others, but its
            // sort_no must be chosen on its own. Callers that return both lists must keep these
            // ids matching the func_cls values in GenarateFunc.
            List<app_func_cls> fcs = new List<app_func_cls>()
            {
                new app_func_cls(){func_cls_id = 10, func_cls_name="主菜单", sort_no = 1},
                new app_func_cls(){func_cls_id = 20, func_cls_name="系统维护", sort_no = 2},
                new app_func_cls(){func_cls_id = 30, func_cls_name="操作菜单", sort_no = 3},
                new app_func_cls(){func_cls_id = 40, func_cls_name="报表", sort_no = 4},
                new app_func_cls(){func_cls_id = 50, func_cls_name="BAM分析", sort_no = 5},
                new app_func_cls(){func_cls_id = 60, func_cls_name="采集应用", sort_no = 6},
                new app_func_cls(){func_cls_id = 70, func_cls_name="多媒体", sort_no = 7},
                new app_func_cls(){func_cls_id = 80, func_cls_name="骞涚Щ", sort_no = 8}
            };
            // The list is built anew on each call, so a caller that changes or reorders it affects
            // only its own copy.
            return fcs;
        }
        /// <summary>
        /// 生成系统列表
        /// </summary>
        /// <returns></returns>
        public static List<app_func_list> GenarateFunc()
        { 
            List<app_func_list> fls = new List<app_func_list>()
            {
                new app_func_list(){func_id="main", func_name="系统主控台",  func_cls = 10, func_version="标准版", sort_no=1, func_href="./Pages/Tiger/Main_Console.html", func_parm ="", other1="", other2="系统菜单，导引栏目以及系统信息", other3=""},
                new app_func_list(){func_id="note", func_name="文档管理",  func_cls = 10, func_version="标准版", sort_no=2, func_href="./Pages/Tiger/Note.html", func_parm ="", other1="", other2="动态页面，维护系统中的静态文档", other3=""},
				new app_func_list(){func_id="wechat", func_name="微信叫号大屏",  func_cls = 10, func_version="标准版", sort_no=3, func_href="./Pages/Tiger/Wechat_Main.html", func_parm ="", other1="", other2="自定制的大屏", other3=""},
                new app_func_list(){func_id="UserPermit", func_name="权限管理",  func_cls = 10, func_version="标准版", sort_no=4, func_href="./Pages/Tiger/UserPermit.html", func_parm ="", other1="", other2="对用户权限列表进行增|删|改操作</br></br> 需要适当的活当前用户角色: 500级别", other3=""},
                new app_func_list(){func_id="UserPassword", func_name="密码修改",  func_cls = 10, func_version="标准版", sort_no=4, func_href="./Pages/Tiger/UserPassword.html", func_parm ="", other1="", other2="对用户权限列表进行增|删|改操作</br></br> 需要适当的活当前用户角色: 500级别", other3=""},
                new app_func_list(){func_id="UserGroup", func_name="企业人员信息",  func_cls = 10, func_version="标准版", sort_no=5, func_href="./Pages/Tiger/UserGroup.html", func_parm ="", other1="", other2="企业列表（母体系统）网点列表（单一银行）</br></br> 需要适当的活当前用户角色: 500级别", other3=""},
                new app_func_list(){func_id="UserRole", func_name="用户角色",  func_cls = 10, func_version="标准版", sort_no=5, func_href="./Pages/Tiger/UserRole_UserType.html", func_parm ="", other1="", other2="用户类别对应的角色授权</br></br> 需要适当的活当前用户角色: 500级别", other3=""},
                new app_func_list(){func_id="UserType", func_name="用户类别",  func_cls = 10, func_version="标准版", sort_no=5, func_href="./Pages/Tiger/UserType.html", func_parm ="", other1="", other2="用户类别维护", other3=""},
                
				new app_func_list(){func_id="UserGroupPayMethod", func_name="应收项目",  func_cls = 20, func_version="标准版", sort_no=6, func_href="./Pages/Tiger/UserGroupPayMethod.html", func_parm ="result='电子支票 : 0个 '", other1="", other2="对收款项目的初始化操作</br></br> 需要适当的活当前用户角色", other3="0,1,3"},
                new app_func_list(){func_id="credit", func_name="授信管理",  func_cls = 20, func_version="专业版", sort_no=7, func_href="./Pages/Z_Custom/Credit/Credit.html", func_parm ="", other1="", other2="添加，编辑，查看", other3=""},
                new app_func_list(){func_id="negotiableAssets", func_name="可质押资产",  func_cls = 20, func_version="专业版", sort_no=8, func_href="./Pages/Tiger/NegotiableAssets.html", func_parm ="", other1="", other2="对企业客户信息进行录入", other3=""},
                new app_func_list(){func_id="ExchangePaymentList", func_name="换汇列表",  func_cls = 80, func_version="标准版", sort_no=8, func_href="./Pages/Tiger/ExchangePaymentList.html", func_parm ="result='电子支票 : 0个 '", other1="", other2="对收款项目的初始化操作</br></br> 需要适当的活当前用户角色", other3=""},
                new app_func_list(){func_id="SwiftReq", func_name="SWIFT 报文",  func_cls = 30, func_version="标准版", sort_no=9, func_href="./Pages/Tiger/SWIFT_Request.html", func_parm ="", other1="", other2="从银行端接入给定内容的SWIFT报文内容，根据格式解析报文所携带的相关信息，并调整到标准格式: MT+xxx", other3=""},
                new app_func_list(){func_id="SwiftResList", func_name="SWIFT内容浏览",  func_cls = 30, func_version="扩展版", sort_no=10, func_href="./Pages/Tiger/RegResult.html", func_parm ="BoxSdm=80&funcNumber=001&label=SWIFT_Response&source=Response", other1="", other2="浏览SWIFT报文解析内容", other3=""},
                new app_func_list(){func_id="AutodeskLogin", func_name="Autodesk授权",  func_cls = 30, func_version="扩展版", sort_no=10, func_href="./Pages/Tiger/AutodeskLogin.html", func_parm ="", other1="", other2="Autodesk软件授权信息维护，申请和吊销", other3=""},
                new app_func_list(){func_id="AutodeskLoginList", func_name="授权列表",  func_cls = 30, func_version="扩展版", sort_no=11, func_href="./Pages/Tiger/RegResult.html", func_parm ="label=AutodeskLogin", other1="", other2="浏览Autodesk软件授权信息", other3=""},
                new app_func_list(){func_id="SwiftResp", func_name="SWIFT 回执",  func_cls = 30, func_version="专业版", sort_no=12, func_href="./Pages/Tiger/SWIFT_Response.html", func_parm ="", other1="", other2="SWIFT回执报文内容", other3=""},
                new app_func_list(){func_id="SwiftRespList", func_name="SWIFT回执浏览",  func_cls = 30, func_version="专业版", sort_no=13, func_href="./Pages/Tiger/SWIFT_ResponseList.html", func_parm ="source=Response", other1="", other2="浏览SWIFT回执报文内容", other3=""},
                new app_func_list(){func_id="noter_rpt_inp", func_name="系统进项台账单",  func_cls = 40, func_version="标准版", sort_no=14, func_href="./Pages/Tiger/NoterRegList.html", func_parm ="", other1="", other2="按照进项设计所得台账结果内容", other3=""},
                new app_func_list(){func_id="noter_rpt_otp", func_name="系统出项台账单",  func_cls = 40, func_version="扩展版", sort_no=15, func_href="./Pages/Tiger/NoterRegList.html", func_parm ="AuthCode=YOUR_AUTH_CODE", other1="", other2="按照出项设计得台账结果内容", other3=""},                
                new app_func_list(){func_id="noter_rpt_sum", func_name="系统汇总台账单",  func_cls = 40, func_version="扩展版", sort_no=16, func_href="./Pages/Tiger/NoterRegList.html", func_parm ="type=sum", other1="", other2="按照进出项汇总所得台账结果内容", other3=""},
				new app_func_list(){func_id="receivableDaily", func_name="应收日报表",  func_cls = 50, func_version="专业版", sort_no=17, func_href="./Pages/Tiger/ReceivableRegList.html?Nf4x=1", func_parm ="", other1="", other2="应收日报表统计", other3=""},
                new app_func_list(){func_id="receivableMouthly", func_name="应收月报表",  func_cls = 50, func_version="专业版", sort_no=18, func_href="", func_parm ="", other1="报表", other2="应收月报表统计", other3=""},
                new app_func_list(){func_id="receivableYearly", func_name="应收年度统计表",  func_cls = 50, func_version="专业版", sort_no=19, func_href="", func_parm ="", other1="年度报表", other2="应收年度统计", other3=""},
                new app_func_list(){func_id="prepaidPeriodic", func_name="预付分期汇总报表",  func_cls = 50, func_version="专业版", sort_no=20, func_href="", func_parm ="", other1="预付报表", other2="预付分期汇总统计", other3=""},
                new app_func_list(){func_id="prepaidDetail", func_name="预付明细报表",  func_cls = 50, func_version="专业版", sort_no=21, func_href="", func_parm ="", other1="预付明细", other2="预付明细统计", other3=""},
                new app_func_list(){func_id="ImprotErrorData", func_name="导入错误数据",  func_cls = 60, func_version="标准版", sort_no=22, func_href="./Pages/Tiger/ImprotData.html", func_parm ="", other1="", other2="对导入给定结果错误内容记录", other3=""},
                new app_func_list(){func_id="ImportintyCard", func_name="固定身份卡号录入",  func_cls = 60, func_version="扩展版", sort_no=23, func_href="./Pages/Tiger/ImprotIdentity.html", func_parm ="", other1="", other2="对于特定编辑身份指纹信息", other3=""},
                new app_func_list(){func_id="TaxRecId", func_name="减免税备案",  func_cls = 60, func_version="标准版", sort_no=24, func_href="./Pages/Tiger/TaxRecId.html", func_parm ="", other1="", other2="增减税备案", other3=""},
                new app_func_list(){func_id="PrintContractLayout", func_name="合同打印",  func_cls = 70, func_version="标准版改", sort_no=25, func_href="./Pages/PrintTemplates/PrintContractLayout.html", func_parm ="PrintID=2709" , other1="", other2="合同条款打印", other3=""},
                new app_func_list(){func_id="PrintBorrowContractLayout", func_name="借阅合同打印",  func_cls = 70, func_version="标准版改", sort_no=26, func_href="./Pages/PrintTemplates/PrintContractLayout.html", func_parm ="PrintID=3451" , other1="", other2="借阅合同条款打印", other3=""},
                new app_func_list(){func_id="UserGroupMaintain", func_name="Filter测试",  func_cls = 70, func_version="标准版改", sort_no=27, func_href="./Pages/PrintTemplates/PrintContractLayout.html", func_parm ="BoxSdm=426D37E2-EB42-4367-BE97-F7EC147823E4" , other1="", other2="Filter测试", other3=""},
                new app_func_list(){func_id="UserGroupPay", func_name="支付",  func_cls = 70, func_version="标准版改", sort_no=27, func_href="./Pages/Tiger/UserGroupEdt_Filter.html", func_parm ="" , other1="", other2="支付测试", other3=""},
                new app_func_list(){func_id="UserPermitFilter", func_name="权限Filter测试",  func_cls = 70, func_version="标准版改", sort_no=27, func_href="./Pages/Tiger/UserPermit.html", func_parm ="" , other1="", other2="权限Filter测试", other3=""}
            };
            // The returned list holds entries for all eight category ids, in declaration order.
            // Callers needing grouping or ordering must apply it themselves by using func_cls and
            // sort_no.
            return fls;
        }

    }
}
