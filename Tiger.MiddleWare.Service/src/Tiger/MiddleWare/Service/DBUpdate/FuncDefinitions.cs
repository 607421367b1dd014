/*
 * Holds a fixed, ordered list of stored-procedure upgrade definitions. Each entry pairs a
 * procedure name and an execution position with the creation SQL, taken from the project's
 * embedded resources, and the product types it applies to. The static constructor builds one
 * shared instance, which Instance exposes. Functions hands out that instance's own list, so any
 * caller that changes it changes what every later caller sees.
 */
using System.Collections.Generic;
using Tiger.Utility.DBUpdate;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Service.DBUpdate
{
    /// <summary>
    /// 存储过程升级定义
    /// </summary>
    public class FuncDefinitions
    {
        /// <summary>
        /// Set once by the static constructor. Because the language runs that constructor before
        /// the first use of Instance, the getter never returns null.
        /// </summary>
        private static FuncDefinitions _instance;

        private List<FunctionInfo> _funclist;

        public FuncDefinitions()
        {
            
            // A new list per instance. The constructor is public, so other instances can be built,
            // and each gets its own copy of the three entries.
            _funclist = new List<FunctionInfo>();
            
            // ExecuteIndex runs 1 to 3 in the same order the entries are added. This first entry
            // covers the widest set of product types.
            _funclist.Add(new FunctionInfo
            {
                FuncName = "sp_u_versoft_GetBranches",
                ExecuteIndex = 1,
                CreateSQL = Properties.Resources.sp_u_versoft_GetBranches,
                SupportSystems = new ProductType[] { 
                    ProductType.Premier, ProductType.PremierF, ProductType.PremierR,
                    ProductType.MiniUpdo, ProductType.MiniUp, ProductType.PremierNHS,
                    ProductType.HotelPremier, ProductType.HotelRCU, ProductType.VIPAccounting,
                    ProductType.VIPAccountingCash, ProductType.VIPAccountingCashF, ProductType.VIPAccountingCashR,
                    ProductType.HotelVIP, ProductType.WeChat, ProductType.MobileReport}
            });
            // This entry and the next list the same eight product types, a subset of those in the
            // first entry.
            _funclist.Add(new FunctionInfo
            {
                FuncName = "sp_u_versoft_GetBranchesCount2",
                ExecuteIndex = 2,
                CreateSQL = Properties.Resources.sp_u_versoft_GetBranchesCount2,
                SupportSystems = new ProductType[] { 
                    ProductType.Premier, ProductType.PremierF, ProductType.PremierR,
                    ProductType.MiniUpdo, ProductType.MiniUp, ProductType.PremierNHS,
                    ProductType.HotelVIP, ProductType.VIPAccountingCashR}
            });
            _funclist.Add(new FunctionInfo
            {
                FuncName = "sp_u_versoft_GetBranchesCount",
                ExecuteIndex = 3,
                CreateSQL = Properties.Resources.sp_u_versoft_GetBranchesCount,
                SupportSystems = new ProductType[] { 
                    ProductType.Premier, ProductType.PremierF, ProductType.PremierR,
                    ProductType.MiniUpdo, ProductType.MiniUp, ProductType.PremierNHS,
                    ProductType.HotelVIP, ProductType.VIPAccountingCashR}
            });
        }

        public static FuncDefinitions Instance
        {
            get
            {
                return _instance;
            }
        }

        public List<FunctionInfo> Functions
        {
            get
            {
                // Returns the live list, not a copy.
                return _funclist;
            }
        }

        static FuncDefinitions()
        {
            _instance = new FuncDefinitions();
        }
    }
}
