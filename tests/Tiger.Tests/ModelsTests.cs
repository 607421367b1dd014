using System;
using System.ComponentModel;
using System.Configuration;
using Newtonsoft.Json;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.Utility;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.MiddleWare.Models: the enum description converter behind the upload service's messages, the SMS
    /// provider names stored and read back, the table mapping the SQL builder reads, and the
    /// settings values that come from the program's configuration.
    /// </summary>
    public class ModelsTests
    {
        [Fact]
        public void DescriptionConverterConvertsBothWays()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(DCResultCode));
            Assert.IsType<DescriptionEnumConverter>(converter);
            Assert.Equal("身份验证失败，错误的帐户或密码", converter.ConvertToString(DCResultCode.AuthError));
            Assert.Equal(DCResultCode.UploadDumplicate, converter.ConvertFrom("数据重复"));
            // Text that is no description is read as a member name.
            Assert.Equal(DCResultCode.Success, converter.ConvertFrom("Success"));
        }

        [Fact]
        public void UploadMessageOfACallerNameIsTheDescriptionOfItsValue()
        {
            // JMDUploadDataHelper.GetResult passes the number of a code such as ServiceError,
            // which has no Description of its own.
            Assert.Equal("应用程序失败", DescriptionEnumConverter.GetString(typeof(DCResultCode), (int)DCResultCode.ServiceError));
            Assert.Equal("未提交数据", DescriptionEnumConverter.GetString(typeof(DCResultCode), DCResultCode.DataFormatError));
            Assert.Equal("99", DescriptionEnumConverter.GetString(typeof(DCResultCode), 99));
        }

        [Fact]
        public void StoredSmsProviderNameParsesBackToTheSameProvider()
        {
            // The SMS settings are written as SmsTerrace.ToString() and read with Enum.Parse;
            // the settings form parses DA, LT and DF.
            foreach (SmsTerrace terrace in new[] { SmsTerrace.KLT, SmsTerrace.QF2, SmsTerrace.DF })
            {
                Assert.Equal(terrace, (SmsTerrace)Enum.Parse(typeof(SmsTerrace), terrace.ToString()));
            }
            Assert.Equal(SmsTerrace.QF2, (SmsTerrace)Enum.Parse(typeof(SmsTerrace), "DA"));
            Assert.Equal(SmsTerrace.KLT, (SmsTerrace)Enum.Parse(typeof(SmsTerrace), "LT"));
            Assert.Throws<ArgumentException>(() => Enum.Parse(typeof(SmsTerrace), "XX"));
        }

        [Fact]
        public void SqlBuilderFindsTheTigerDataTableMapping()
        {
            // CreateSqlHelper looks for the models' AttributeInfo; W82CoSaleSheetDetail is
            // marked with the Tiger.Data name.
            object[] onType = typeof(W82CoSaleSheetDetail).GetCustomAttributes(typeof(AttributeInfo), false);
            Assert.Equal("co_salesheet_detail", ((AttributeInfo)Assert.Single(onType)).ColumnsName);
            object[] onMember = typeof(W82CoSaleSheetDetail).GetProperty("sheet_no").GetCustomAttributes(typeof(AttributeInfo), false);
            Assert.True(((AttributeInfo)Assert.Single(onMember)).IsInsert);
        }

        [Fact]
        public void WechatAddressesComeFromConfigurationNotFromStoredSettings()
        {
            WechatSettingInfo info = JsonConvert.DeserializeObject<WechatSettingInfo>(
                "{\"MchID\":\"m1\",\"IP\":\"10.0.0.9\",\"NotifyUrl\":\"http://elsewhere/\"}");
            Assert.Equal("m1", info.MchID);
            Assert.Equal(ConfigurationManager.AppSettings["IP"], info.IP);
            Assert.Equal(ConfigurationManager.AppSettings["BusinessLogicApiUrl"] + "Wachat/WechatNotifyPage.aspx", info.NotifyUrl);
        }
    }
}
