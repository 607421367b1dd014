/*
 * Changes a SQL Server schema through dbHelper. It adds a nullable has_show column to
 * table_invoice_sales_barcode when missing and drops two purchase-order procedures, and it can
 * also drop procedure_import_data and the uf_auto_gen_item_no function. Execute runs the column
 * step and then the two purchase-order drops, in that order.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;
using Tiger.Common.Utility;
using Globals.Result;

namespace ObmeNia.Service.Request
{
    [Obsolete("过时的类库")]
    public class update_data_base
    {
        /// <summary>
        /// Must be set before Execute, since every step passes it to DataService.
        /// </summary>
        internal Tiger.DataAccessEx.DbHelper dbHelper { get; set; }

        internal string serial_no { get; set; }

        internal void Execute()
        {
            this.updateData();
            this.updateProcedure_purOrder_create();
            this.updateProcedure_purOrder_in();
        }

        protected void updateData()
        {
            // The syscolumns lookup makes the step repeatable, so the column is added only once.
            string strsql = @"if not exists (select * from syscolumns where id=object_id( 'table_invoice_sales_barcode')
and name ='has_show')
alter table table_invoice_sales_barcode add
has_show nvarchar(2) null  ";
            DataService.ExecuteNonQuery(dbHelper, strsql);
        }

        protected void updateProcedure_purOrder_create()
        {
            // Unlike updateData, this drop has no existence check.
            string strsql_4 = @"drop procedure [dbo].[procedure_purOrder_create]";
            DataService.ExecuteNonQuery(dbHelper, strsql_4);
        }

        protected void updateProcedure_purOrder_in()
        {
            string strsql_5 = @"drop procedure [dbo].[procedure_purOrder_in]";
            DataService.ExecuteNonQuery(dbHelper, strsql_5);
        }

        protected void updateProcedure_import_data()
        {
            string strsql = @"DROP PROCEDURE [dbo].[procedure_import_data]
";
            DataService.ExecuteNonQuery(dbHelper, strsql);
        }

        protected void update_uf_auto_gen_item_no()
        {
            // object_id returns null when no such object exists, so the drop runs only if the
            // query succeeds and yields a positive int id.
            string strsql = @"select object_id('uf_auto_gen_item_no')
";
            TigerResult<object> result = DataService.ExecuteScalar(dbHelper, strsql);
            if (result.Result)
            {
                if (result.Data is int && (int)result.Data > 0)
                {
                    string strsql2 = @"DROP function [dbo].uf_auto_gen_item_no
";
                    DataService.ExecuteNonQuery(dbHelper, strsql2);
                }
            }
        }
    }
}
