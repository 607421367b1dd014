/*
 * Looks up a stored-value card by card number and returns its details in a W82SaveCardInfo, with
 * State showing success and Message giving the reason on failure. GetSaveCardInfo picks the lookup
 * from the configured product type: one group of types reads the card database through
 * GetSavingCardInfo, and a CRM group goes to GetVipAccountInfo. Any other type is reported as a
 * failure without a lookup. Each lookup fills the shared result in place through a ref parameter.
 */
using System;
using System.Data;
using System.Web;
using ObmeNia.Service;
using Tiger.MiddleWare.Models;
using Tiger.Utility;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class SaveCardHelper
    {
        /// <summary>
        /// The caller gets State true with card fields filled on success, otherwise State false and
        /// a message explaining why.
        /// </summary>
        public static W82SaveCardInfo GetSaveCardInfo(string cardId)
        {
            // The result starts from its default value and the chosen lookup fills it through ref;
            // in the default branch only State and Message are set.
            W82SaveCardInfo retVal = default(W82SaveCardInfo);

            #region 获取会员（储值卡）信息

            // The product type comes from the global middleware arguments, not the caller, so the
            // same card number is resolved against a different source depending on configuration.
            var productType = GlobalHelper._Global._MiddleWareArgs.ProductType;

            switch (productType)
            {
                case Utility.Product.ProductType.ObmeNia:
                case Utility.Product.ProductType.Phone:
                case Utility.Product.ProductType.Wap:
                case Utility.Product.ProductType.Portal:
                case Utility.Product.ProductType.DirectMail:
                case Utility.Product.ProductType.Edm:
                case Utility.Product.ProductType.Splash:
                case Utility.Product.ProductType.RetailTigerAndroid:
                case Utility.Product.ProductType.RetailTigerIos:
                    GetSavingCardInfo(ref retVal, cardId);
                    break;
                case Utility.Product.ProductType.CrmWeChat:
                case Utility.Product.ProductType.CrmAlipay:
                case Utility.Product.ProductType.CrmUnidonut:
                case Utility.Product.ProductType.CrmNotice:
                case Utility.Product.ProductType.CrmQRCode:
                case Utility.Product.ProductType.CrmXianyu:
                    GetVipAccountInfo(ref retVal, cardId);
                    break;
                default:
                    // Types outside both groups get no lookup; the message reports a wrong
                    // parameter group type.
                    retVal.State = false;
                    retVal.Message = "参数组类型有误！";
                    break;
            }

            #endregion

            return retVal;
        }
        /// <summary>
        /// cardId is converted to a string for the query, and any exception from opening, querying
        /// or reading is caught below and turned into State false.
        /// </summary>
        private static void GetSavingCardInfo(ref W82SaveCardInfo cardInfo, object cardId)
        {
            try
            {
                #region
                // The using block disposes the connection when it exits, including when an
                // exception jumps to the catch.
                using (IDbConnection sqlConnection = GlobalHelper._Global.SaveCardConnection())
                {
                    sqlConnection.Open();
                    IDbCommand command = sqlConnection.CreateCommand();
                    // The reads below depend on this column order by position, for example index 5
                    // is Residual and index 6 is Mobile; CardType joins the card number and type
                    // name, so card A100 of type Gold gives "A100-Gold".
                    command.CommandText =
            @"SELECT  a.CardNo ,
                a.CardNo + '-' + b.TypeName AS CardType ,
                ISNULL(c.CustomName, '') AS BelongToCust ,
                ISNULL(a.StartDate, '') AS StartDate ,
                ISNULL(a.EndDate, '') AS EndDate ,
                ISNULL(a.Residual, 0) AS Residual ,
                ISNULL(a.Mobile, '') AS Mobile
        FROM    dbo.W708Card AS a
                INNER JOIN dbo.W709CardType AS b ON a.TypeId = b.CardTypeId
                LEFT JOIN dbo.W700Custom AS c ON c.CustomId = a.OwnerId
        WHERE   a.CardNo = @CardNo";
                    IDbDataParameter cardNoParameter = command.CreateParameter();
                    // The card number is bound as a parameter rather than concatenated into the
                    // SQL text.
                    cardNoParameter.ParameterName = "@CardNo";
                    cardNoParameter.Value = Convert.ToString(cardId);
                    command.Parameters.Add(cardNoParameter);
                    var reader = command.ExecuteReader();
                    // Only the first matching row is used; when no row matches, State is false
                    // with a no-result message.
                    if (reader.Read())
                    {
                        decimal residual;
                        cardInfo.CardNo = reader[0].ToString();
                        if (reader[1] != DBNull.Value)
                        {
                            cardInfo.CardName = reader[1].ToString();
                        }

                        if (reader[6] != DBNull.Value)
                        {
                            cardInfo.Mobile = reader[6].ToString();
                        }

                        if (reader[3] != DBNull.Value)
                        {
                            cardInfo.StartDate = (DateTime)reader[3];
                        }

                        if (reader[4] != DBNull.Value)
                        {
                            cardInfo.EndDate = (DateTime)reader[4];
                        }

                        // The residual decides State: a value that parses is stored as
                        // ResidualAmount with State true, otherwise State is false with a
                        // parse-error message.
                        if (!decimal.TryParse((string)reader[5], out residual))
                        {
                            cardInfo.Message = "余额解析出错！";
                            cardInfo.State = false;
                        }
                        else
                        {
                            cardInfo.ResidualAmount = residual;
                            cardInfo.State = true;
                        }
                    }
                    else
                    {
                        cardInfo.Message = "查询无结果！";
                        cardInfo.State = false;
                    }
                    reader.Close();
                #endregion
                }
            }
            catch (Exception e)
            {
                // The full exception text is logged under "error", while the caller only sees a
                // generic message; fields already set before the failure remain in cardInfo.
                GlobalHelper._Global.log("error", string.Format("查询会员卡信息出错:{0}", e.ToString()));
                cardInfo.State = false;
                cardInfo.Message = "储值卡查询异常";
            }
        }
    }
}
