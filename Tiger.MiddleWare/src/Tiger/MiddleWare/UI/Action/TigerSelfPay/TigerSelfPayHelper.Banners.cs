using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    partial class TigerSelfPayHelper
    {
        /// <summary>
        /// Sets up a new helper: it starts with no bags read.
        /// </summary>
        private static void Initialize(TigerSelfPayHelper helper)
        {
            helper._bags = new List<string>();
        }

        /// <summary>
        /// Keeps the chosen banners where GetBanners reads them: one P_Set_TigerSelfPayBanners call
        /// per banner, its place in the list as flow_id, all in one transaction.
        /// </summary>
        public static bool SetBanners(List<TigerSelfBannerInfo> banners)
        {
            StringBuilder sql = new StringBuilder();
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            for (int i = 0; i < banners.Count; i++)
            {
                sql.AppendFormat("Call P_Set_TigerSelfPayBanners(@flow_id{0},@img_guid{0},@img_name{0},@screen_type{0},@img_val{0});", i);
                parameters.Add(GlobalHelper._Global.GetDBHelper().MakeInParam("@flow_id" + i, SqlDbType.Int, 0, i));
                parameters.Add(GlobalHelper._Global.GetDBHelper().MakeInParam("@img_guid" + i, SqlDbType.VarChar, 50, banners[i].img_guid));
                parameters.Add(GlobalHelper._Global.GetDBHelper().MakeInParam("@img_name" + i, SqlDbType.NVarChar, 0, banners[i].img_name));
                parameters.Add(GlobalHelper._Global.GetDBHelper().MakeInParam("@screen_type" + i, SqlDbType.NVarChar, 0, banners[i].screen_type));
                parameters.Add(GlobalHelper._Global.GetDBHelper().MakeInParam("@img_val" + i, SqlDbType.VarBinary, 0, banners[i].img_val));
            }
            using (IDbTransaction tran = GlobalHelper._Global.GetDBHelper().GetTransaction())
            {
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, sql.ToString(), parameters.ToArray());
                tran.Commit();
            }
            return true;
        }
    }
}
