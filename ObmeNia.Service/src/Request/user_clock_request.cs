/*
 * Records a user clock-in: Execute inserts one app_order_clock row from the address, coordinate
 * and remark properties and returns the new row id wrapped in a JSON result. SaveImg separately
 * stores an image against a given id in app_order_clock_img. Both write through dbHelper and turn
 * a failed data-service result into an exception, so errors propagate out of Execute instead of
 * being serialized.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public  class user_clock_request: base_request, IRequest
    {

        public string address { get; set; }
        public string longitude { get; set; }
        public string latitude { get; set; }
        public string remark { get; set; }

        public string Execute()
        {
            //调用后台业务代码
            return JsonConvert.SerializeObject(new TigerResult<long>(Save()));
        }
     


        private long Save()
        {    //保存
            string strSql;
            List<SqlParameter> dbParameterList;
            TigerResult<object> returnResult;
            // New rows get status 0; clocktime and createtime each come from a separate
            // DateTime.Now call, so they can differ slightly.
            strSql = "INSERT INTO app_order_clock(address,longitude,latitude,open_id,remark,createtime,status,clocktime)"
                + "VALUES( @address, @longitude, @latitude, @open_id, @remark, @createtime, 0, @clocktime)  ";
            // Appended to the same batch so ExecuteScalar yields the identity created by the
            // insert, which is then converted to long.
            strSql += "SELECT @@IDENTITY ";
            dbParameterList = new List<SqlParameter>();
            dbParameterList.Add(Utility.Utility.CreateDbParameter("@clocktime", DateTime.Now));
            dbParameterList.Add(Utility.Utility.CreateDbParameter("@address", address));
            dbParameterList.Add(Utility.Utility.CreateDbParameter("@longitude", longitude));
            dbParameterList.Add(Utility.Utility.CreateDbParameter("@latitude", latitude));
            dbParameterList.Add(Utility.Utility.CreateDbParameter("@remark", remark));
            dbParameterList.Add(Utility.Utility.CreateDbParameter("@createtime", DateTime.Now));
            dbParameterList.Add(Utility.Utility.CreateDbParameter("@open_id", oper_id));
            // Uses dbHelper as it is already set; unlike SaveImg, this method does not call
            // SetDbHelper first.
            returnResult = DataService.ExecuteScalar(dbHelper, strSql, dbParameterList.ToArray());
            if (!returnResult.Result)
            {
                throw new Exception(returnResult.ErrKey + "#content#" + returnResult.ErrMessage);
            }
            return Convert.ToInt64(returnResult.Data);
        }

        public bool SaveImg(string id, byte[] img)
        {    
            //保存
            string strSql;
            List<SqlParameter> dbParameterList;
            TigerResult<int> returnResult;
            // Runs before the command is built so that dbHelper is ready for ExecuteNonQuery.
            SetDbHelper();
            strSql = "INSERT INTO app_order_clock_img(id,img)"
                + "VALUES( @id,@img )";
            dbParameterList = new List<SqlParameter>();
            dbParameterList.Add(Utility.Utility.CreateDbParameter("@id", id));
            dbParameterList.Add(Utility.Utility.CreateDbParameter("@img", img));
            returnResult = DataService.ExecuteNonQuery(dbHelper, strSql, dbParameterList.ToArray());
            if (!returnResult.Result)
            {
                throw new Exception(returnResult.ErrKey + "#content#" + returnResult.ErrMessage);
            }
            // Any failure has already thrown above, so a value returned here is always true.
            return returnResult.Result;
        }

        public string RequestName()
        {
            return "user_clock_request";
        }
    }
}
