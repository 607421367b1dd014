/*
 * Builds one T-SQL batch from the settings in _AlipayInfo and runs it against the middleware
 * database in a transaction, reporting failure through a false result and the ref message. For
 * every product type except LPE, the batch first creates or attaches the target database and
 * creates its tables. It then adds a computed IP column, seeds default rows, copies rows into any
 * product database found and drops the old middleware tables. For every product it then ensures
 * the VIALIPAY linked server exists and writes the server and image-root settings. Values enter
 * the text only through SqlText and SqlIdentifier, which escape quotes and brackets.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using ZaldeRix;
using Tiger.MiddleWare.UI;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
  internal partial class AlipayHelper
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SaveAlipaySetting(ref string message)
    {
      // Starts as null so the catch block can tell whether a transaction was ever opened before it
      // tries to roll back.
      IDbTransaction trans = null;
      try
      {
        // The whole script is built as one text before anything runs. Its sections depend on their
        // order: the database must exist before its tables, the tables before the IP column and
        // data, and the linked server before the remote procedure calls.
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.AppendLine("USE [MiddleWare]");
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("/* 若数据库不存在 */");
        // @Exists is 1 or 0 from ServerExists. It chooses between creating and attaching the
        // database below, and the same variable is stored in AgentEBankServer.ServerExists further
        // down.
        stringBuilder.AppendLine(string.Format("DECLARE @Exists bit = {0} ", _AlipayInfo.ServerExists ? 1 : 0));
        // Each value is passed through SqlText so that a quote inside it cannot end the literal;
        // for example a path D:\O'Data becomes 'D:\O''Data'.
        stringBuilder.AppendLine(string.Format("DECLARE @DatabaseName NVARCHAR(20) = '{0}' ", (object) SqlText(_AlipayInfo.DatabaseName)));
        stringBuilder.AppendLine(string.Format("DECLARE @DatabasePath NVARCHAR(MAX) = '{0}' ", (object) SqlText(_AlipayInfo.DatabasePath)));
        stringBuilder.AppendLine(string.Format("DECLARE @LogicName NVARCHAR(50) = '{0}' ", (object) SqlText(_AlipayInfo.LogicName)));
        stringBuilder.AppendLine(string.Format("DECLARE @LogName NVARCHAR(50) = '{0}' ", (object) SqlText(_AlipayInfo.LogName)));
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("/* 如果数据库不存在 */");
        stringBuilder.AppendLine("Declare @DataFilePath nvarchar(500);");
        stringBuilder.AppendLine("Declare @LogFilePath nvarchar(500);");
        stringBuilder.AppendLine("Declare @Sql nvarchar(max);");
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("/* 数据库不存在 */");
        // For LPE this whole block is skipped, so the batch only sets up the linked server and the
        // middleware settings rows.
        if (_AlipayInfo.ConfigType != ProductType.LPE)
        {

            stringBuilder.AppendLine("IF(@Exists = 0 )");
            stringBuilder.AppendLine("Begin");
            stringBuilder.AppendLine("    /* 生成数据库地址 */");
            // The file names are the path, a '/' and the database name; for example path D:\Data
            // and name Pay give D:\Data/Pay.mdf and D:\Data/Pay.ldf.
            stringBuilder.AppendLine("    Set @DataFilePath = @DatabasePath + '/' + @DatabaseName + '.mdf';");
            stringBuilder.AppendLine("    set @LogFilePath = @DatabasePath + '/' + @DatabaseName + '.ldf';");
            stringBuilder.AppendLine("");
            stringBuilder.AppendLine("    /* 数据文件不存在 打开创建新的地址 */");
            // The folder is created first so that CREATE DATABASE can place its files there.
            stringBuilder.AppendLine("    Exec xp_create_subdir @DatabasePath;");
            stringBuilder.AppendLine("");
            stringBuilder.AppendLine("    /* 创建数据库 */");
            // CREATE DATABASE does not accept variables for its names, so the statement is built
            // as text. QUOTENAME brackets the name, and REPLACE doubles quotes inside the nested
            // N'...' literals. The logical files are named after the database, with _log for the
            // log.
            stringBuilder.AppendLine("    Set @Sql = N'CREATE DATABASE ' + QUOTENAME(@DatabaseName) + N' ON (NAME = N''' + REPLACE(@DatabaseName, '''', '''''') + N''', FILENAME = N''' + REPLACE(@DataFilePath, '''', '''''') + N''') LOG ON (NAME = N''' + REPLACE(@DatabaseName, '''', '''''') + N'_log'', FILENAME = N''' + REPLACE(@LogFilePath, '''', '''''') + N''')';");
            stringBuilder.AppendLine("    EXEC(@Sql);");
            stringBuilder.AppendLine("");
            stringBuilder.AppendLine("    /* 修改数据库地址 重命名 */");
            // These renames look up the logical names given by the CREATE statement above, so both
            // must keep the DatabaseName and DatabaseName_log scheme. The files end up named
            // LogicName and LogName.
            stringBuilder.AppendLine("    Set @Sql = N'ALTER DATABASE ' + QUOTENAME(@DatabaseName) + N' MODIFY FILE(NAME=N''' + REPLACE(@DatabaseName, '''', '''''') + N''',NEWNAME = N''' + REPLACE(@LogicName, '''', '''''') + N''')';");
            stringBuilder.AppendLine("    EXEC (@Sql);");
            stringBuilder.AppendLine("    Set @Sql = N'ALTER DATABASE ' + QUOTENAME(@DatabaseName) + N' MODIFY FILE(NAME=N''' + REPLACE(@DatabaseName, '''', '''''') + N'_log' + N''',NEWNAME = N''' + REPLACE(@LogName, '''', '''''') + N''')';");
            stringBuilder.AppendLine("    EXEC (@Sql);");
            stringBuilder.AppendLine("END");
            stringBuilder.AppendLine("Else");
            stringBuilder.AppendLine("BEGIN");
            stringBuilder.AppendLine("    Set @DataFilePath = @DatabasePath + '/' + @DatabaseName + '.mdf';");
            stringBuilder.AppendLine("    set @LogFilePath = @DatabasePath + '/' + @DatabaseName + '.ldf';");
            stringBuilder.AppendLine("    /* 创建打开 */");
            // Attaching expects existing files named DatabaseName.mdf and DatabaseName.ldf inside
            // DatabasePath, built the same way as in the create branch.
            stringBuilder.AppendLine("    EXEC sys.sp_attach_db @dbname = @DatabaseName,");
            stringBuilder.AppendLine("                            @filename1 = @DataFilePath,");
            stringBuilder.AppendLine("                             @filename2 = @LogFilePath;");
            stringBuilder.AppendLine("END");
            stringBuilder.AppendLine("");


            /* 备份数据库(支持跨产品备份数据) */
            stringBuilder.AppendLine("/********* 备份数据库 */");
            // The tables are created in the target database by a three-part name; SqlIdentifier
            // brackets the name, so a name like a]b becomes [a]]b].
            stringBuilder.AppendLine($"Create Table {SqlIdentifier(_AlipayInfo.DatabaseName)}.dbo.[AgentEBank]" + "");
            stringBuilder.AppendLine("(");
            stringBuilder.AppendLine("    ID        int identity(1,1) not null,");
            stringBuilder.AppendLine("    Class     int       default 1,");
            stringBuilder.AppendLine("    Name      varchar(50)  not null,");
            stringBuilder.AppendLine("    IP        varchar(50)  not null,");
            stringBuilder.AppendLine("    [Address]   nvarchar(300) null,");
            stringBuilder.AppendLine("    Remark    nvarchar(100) null,");
            stringBuilder.AppendLine("    OpenAccountBankCode nvarchar(10),");
            stringBuilder.AppendLine("    OpenAccountBank nvarchar(40),");
            stringBuilder.AppendLine("    UserName nvarchar(50),");
            stringBuilder.AppendLine("    OpenAccountBankRemark nvarchar(max)");
            stringBuilder.AppendLine(");");

            // EBankID holds an AgentEBank ID; the AlipayBankRoot statements further down fill it
            // that way.
            stringBuilder.AppendLine($"Create Table {SqlIdentifier(_AlipayInfo.DatabaseName)}.dbo.[AgentEBankAttribute]" + "");
            stringBuilder.AppendLine("(");
            stringBuilder.AppendLine("    ID        int identity(1,1) not null,");
            stringBuilder.AppendLine("    EBankID   int               not null,");
            stringBuilder.AppendLine("    Name      varchar(20)       not null,");
            stringBuilder.AppendLine("    [Value]   nvarchar(200)     null,");
            stringBuilder.AppendLine("    [Remark]  nvarchar(200)     null");
            stringBuilder.AppendLine(");");

            // The update further down has no WHERE clause and rewrites every row, so this table
            // serves as a single record of connection settings.
            stringBuilder.AppendLine($"Create Table {SqlIdentifier(_AlipayInfo.DatabaseName)}.dbo.[AgentEBankServer]" + "");
            stringBuilder.AppendLine("(");
            stringBuilder.AppendLine("    ID        int identity(1,1) not null,");
            stringBuilder.AppendLine("    [Address] nvarchar(100) null,");
            stringBuilder.AppendLine("    ServerExists bit,");
            stringBuilder.AppendLine("    DatabaseName nvarchar(20) not null,");
            stringBuilder.AppendLine("    DatabasePath nvarchar(500) not null,");
            stringBuilder.AppendLine("    LogicName nvarchar(50),");
            stringBuilder.AppendLine("    LogName nvarchar(50),");
            stringBuilder.AppendLine("    UserName nvarchar(50) not null,");
            stringBuilder.AppendLine("    [Password] nvarchar(50)");
            stringBuilder.AppendLine(");");


            #region 虚拟列

            stringBuilder.AppendLine($@"IF EXISTS(select * from sys.columns where object_id = (Select object_id from VAMIDDLEWARE.sys.objects Where name = 'AgentEBank')  and name ='IP')
Begin 
    Declare @AgentEBankSql Nvarchar(max) = 
    N'Alter Table AgentEBank Drop Column IP;

    Alter Table  AgentEBank Add IP As REPLACE(REPLACE(SUBSTRING([Address],PATINDEX(''%//%'',[Address])+2,CHARINDEX('':'',[Address],CHARINDEX('':'',[Address])+1)-PATINDEX(''%//%'',[Address])-2 ),''//'',''''),'':'','''');
    Create Index Idx_IP ON [dbo].[AgentEBank]([IP]);'

    exec sp_executesql @AgentEBankSql;
End
Else 
Begin
    Alter Table  AgentEBank Add IP As REPLACE(REPLACE(SUBSTRING([Address],PATINDEX('%//%',[Address])+2,CHARINDEX(':',[Address],CHARINDEX(':',[Address])+1)-PATINDEX('%//%',[Address])-2 ),'//',''),':','');
    Create Index Idx_IP ON [dbo].[AgentEBank]([IP]);
End
");

            #endregion

            #region 默认数据
            // If the VIALIPAY linked server is already defined, RPC and RPC OUT are switched on
            // for it. The two default AgentEBank rows are inserted only when the table is empty,
            // so repeated runs do not add them again.
            stringBuilder.AppendLine(@"/* 开启跨服务器查询权限 使用 R86 提供 会话 */
IF EXISTS (select * from sys.servers where name ='VIALIPAY')
BEGIN
EXEC sp_serveroption @server='VIALIPAY' ,@optname='RPC OUT',@Optvalue='true';
EXEC sp_serveroption @server='VIALIPAY' ,@optname='RPC',@Optvalue='true';
END
                       
/* 写入旧数据 */
If Not Exists ( Select * From VAMIDDLEWARE.dbo.[AgentEBank] )
Begin
    Insert into VAMIDDLEWARE.dbo.[AgentEBank]([Class],[Name],[Address],UserName,OpenAccountBankRemark)
        Select 1,'VIPayExpress','http://127.0.0.1:8008/Pay','DemoUser',' 兄长，此物我需'

    Insert into VAMIDDLEWARE.dbo.[AgentEBank]([Class],[Name],[Address],UserName,OpenAccountBankRemark)
        Select 1,'VIPayAssistant','http://127.0.0.1:7501','DemoUser',' 兄长，此物我需'
End

/* 更新新(默认)数据 */
Update VAMIDDLEWARE.dbo.[AgentEBank] set [IP] = REPLACE(REPLACE(SUBSTRING([Address],PATINDEX('%//%',[Address])+2,CHARINDEX(':',[Address],CHARINDEX(':',[Address])+1)-PATINDEX('%//%',[Address])-2 ),'//',''),':','');");

            #endregion

            #region 备份数据库
            // Rows are copied into each of the three product databases that exists, and Class is
            // remapped on the way. For example, a row with Class 1 arrives as 51, Class 4 as 52,
            // and any other value as 21.
            stringBuilder.AppendLine(@" /******** 备份数据库(转换表) */
if Exists ( Select 1 From VAMIDDLEWARE.sys.databases Where Name ='VAPAYASSISTANT' )
Begin  
    if exists ( Select * From VAMIDDLEWARE.sys.tables Where Name ='AgentEBank')
    Begin
        Insert Into VAPAYASSISTANT.dbo.AgentEBank(Class,Name,[Address],Remark,OpenAccountBankCode,OpenAccountBank,UserName,OpenAccountBankRemark)
            Select CASE WHEN Class = 1 THEN 51 WHEN Class = 4  THEN 52 ELSE 21 END,Name,[Address],Remark,OpenAccountBankCode,OpenAccountBank,UserName,OpenAccountBankRemark From VAMIDDLEWARE.dbo.AgentEBank
    End
End 

if Exists ( Select 1 From VAMIDDLEWARE.sys.databases Where Name ='QUAMEVIK' )
Begin 
    if exists ( Select * From VAMIDDLEWARE.sys.tables Where Name ='AgentEBank')
    Begin
        Insert Into QUAMEVIK.dbo.AgentEBank(Class,Name,[Address],Remark,OpenAccountBankCode,OpenAccountBank,UserName,OpenAccountBankRemark)
            Select CASE WHEN Class = 1 THEN 51 WHEN Class = 4  THEN 52 ELSE 21 END,Name,[Address],Remark,OpenAccountBankCode,OpenAccountBank,UserName,OpenAccountBankRemark From VAMIDDLEWARE.dbo.AgentEBank
    End
End

if Exists ( Select 1 From VAMIDDLEWARE.sys.databases Where Name ='VALIPAY' )
Begin 
    if exists ( Select * From VAMIDDLEWARE.sys.tables Where Name ='AgentEBank')
    Begin
        Insert Into VALIPAY.dbo.AgentEBank(Class,Name,[Address],Remark,OpenAccountBankCode,OpenAccountBank,UserName,OpenAccountBankRemark)
            Select CASE WHEN Class = 1 THEN 51 WHEN Class = 4  THEN 52 ELSE 21 END,Name,[Address],Remark,OpenAccountBankCode,OpenAccountBank,UserName,OpenAccountBankRemark From VAMIDDLEWARE.dbo.AgentEBank
    End
End");
            #endregion

            #region 删除表
            stringBuilder.AppendLine("/* 删除错误 便于重新导入 */\n");
            // These tables are dropped only when one of the product databases exists, that is
            // once the rows have been copied into it, so a later import starts from an empty
            // middleware schema; without one they are kept.
            stringBuilder.AppendLine("if Exists ( Select 1 From VAMIDDLEWARE.sys.databases Where Name in ('VAPAYASSISTANT','QUAMEVIK','VALIPAY') )");
            stringBuilder.AppendLine("Begin");
            stringBuilder.AppendLine("drop table VAMIDDLEWARE.dbo.AlipayBank ");
            stringBuilder.AppendLine("drop table VAMIDDLEWARE.dbo.AlipayInfo ");
            stringBuilder.AppendLine("drop table VAMIDDLEWARE.dbo.AgentEBank ");
            stringBuilder.AppendLine("drop table VAMIDDLEWARE.dbo.ManualCheckConfig ");
            stringBuilder.AppendLine("drop table VAMIDDLEWARE.dbo.VPErrorLog ");
            stringBuilder.AppendLine("drop table VAMIDDLEWARE.dbo.WechatInfo ");
            stringBuilder.AppendLine("End");

            stringBuilder.AppendLine("");
            #endregion

        }

        // The linked server is added only once, by name. Its login is mapped to the sa account,
        // and RPC OUT is enabled so that the four-part EXEC calls below can run procedures on it.
        stringBuilder.AppendLine("/* 不管存不存在都创建连接全局变量 */");
        stringBuilder.AppendLine("if not exists (select * from sys.servers where name ='VIALIPAY')");
        stringBuilder.AppendLine("begin");
        stringBuilder.AppendLine("    Exec sys.sp_addlinkedserver");
        stringBuilder.AppendLine("             @server=N'VIALIPAY',");
        stringBuilder.AppendLine("              @srvproduct=N'SQL Server';");
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("    Exec sys.sp_addlinkedsrvlogin @rmtsrvname='VIALIPAY',");
        stringBuilder.AppendLine("                                 @useself='False',");
        stringBuilder.AppendLine(" @rmtuser=N'sa',");
        stringBuilder.AppendLine("                                 @rmtpassword = N'<sa-password>';");
        stringBuilder.AppendLine("    EXEC sp_serveroption @server='VIALIPAY' ,@optname='RPC OUT',@Optvalue='true';");
        stringBuilder.AppendLine("    EXEC sp_serveroption @server='VIALIPAY' ,@optname='RPC',@Optvalue='true';");
        stringBuilder.AppendLine("end");
        stringBuilder.AppendLine("");


        if (_AlipayInfo.ConfigType != ProductType.LPE)
        {
            // The procedures are called through the linked server with four-part names. The
            // database name is used both as a bracketed identifier and as a quoted argument.
            stringBuilder.AppendLine(string.Format("/*  目标数据库参数  */EXEC VIALIPAY.{0}.[dbo].modifyNext_AGENTALIPAY N'{1}' ,? , '{2}' ", (object)SqlIdentifier(_AlipayInfo.DatabaseName), (object)SqlText(_AlipayInfo.DatabaseName), (object)SqlText(_AlipayInfo.AdminPassword)));
            stringBuilder.AppendLine("/* 配置数据库 */");
            stringBuilder.AppendLine(string.Format("EXEC  VIALIPAY.{0}.[dbo].ADD_AlipayBank '{1}','{2}','{3}','{4}',?", (object)SqlIdentifier(_AlipayInfo.DatabaseName), (object)SqlText(_AlipayInfo.SocketIP), (object)SqlText(_AlipayInfo.UserName), (object)SqlText(_AlipayInfo.Password), (object)SqlText(_AlipayInfo.APIAddress)));
        }
        stringBuilder.AppendLine("/* 配置中间件数据库 */");
        stringBuilder.AppendLine("if not exists (select * from AgentEBankServer)");
        stringBuilder.AppendLine("    insert into AgentEBankServer([Address],ServerExists,UserName,DatabasePath,DatabaseName,LogName,LogicName,Password)");
        stringBuilder.AppendLine(string.Format("    values ('http://{0}:1433/',@Exists,'sa',@DatabasePath,@DatabaseName,'CustomPOS_Log','CustomPOS','{1}')", (object)SqlText(_AlipayInfo.V_ServerIP), (object)SqlText(_AlipayInfo.V_ServerSa)));
        stringBuilder.AppendLine("else");
        stringBuilder.AppendLine(string.Format("    update AgentEBankServer set [Address] = 'http://{0}:1433/',ServerExists = @Exists,DatabaseName=@DatabaseName,UserName='sa',Password='{1}',LogicName = @LogicName,LogName =@LogName,DatabasePath = @DatabasePath", (object)SqlText(_AlipayInfo.V_ServerIP), (object)SqlText(_AlipayInfo.V_ServerSa)));
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("/* 配置中间件数据库 */");
        // The AlipayBankRoot attribute is tied to the ID of the first AgentEBank row with Class
        // 25. The value is inserted when that attribute is missing and overwritten when it is
        // present, so it is stored once.
        stringBuilder.AppendLine("if not exists (select * from AgentEBankAttribute where EBankID = (Select Top 1 ID From AgentEBank Where Class = 25) and Name = 'AlipayBankRoot' )");
        stringBuilder.AppendLine(string.Format("    Insert into AgentEBankAttribute(EBankID,[Name],[Value]) values((Select Top 1 ID From AgentEBank Where Class = 25),'AlipayBankRoot','{0}')", (object)SqlText(_AlipayInfo.ImageAddress)));
        stringBuilder.AppendLine("else");
        stringBuilder.AppendLine(string.Format("    Update AgentEBankAttribute set [Value] = '{0}' where EBankID = (Select Top 1 ID From AgentEBank Where Class = 25) and Name = 'AlipayBankRoot' ", (object)SqlText(_AlipayInfo.ImageAddress)));
        stringBuilder.AppendLine("");
        // This check runs before anything is sent to the server. When it returns false, the method
        // returns false with the message set by BranchOpenAlipay, and no SQL runs.
        if (_AlipayInfo.ServerExists && !BranchOpenAlipay(_AlipayInfo.DatabasePath, ref message))
          return false;
        // The whole batch goes to the middleware database in one ExecuteNonQuery call. It is
        // committed only after that call returns without an exception.
        trans = GlobalHelper._Global._MiddleWareDb.BeginTransaction();
        GlobalHelper._Global._MiddleWareDb.ExecuteNonQuery(trans, stringBuilder.ToString(), null);
        trans.Commit();
        return true;
      }
      catch (Exception ex)
      {
        // The full exception text is kept, including the stack trace, behind a fixed prefix.
        message = "更新失败:" + ex.ToString();
        if (trans != null)
        {
          // An error from Rollback is swallowed so that it cannot replace the message built above;
          // the transaction is disposed either way.
          try { trans.Rollback(); } catch (Exception) { }
          trans.Dispose();
        }
        return false;
      }
    }

    /// <summary>
    /// Prepares a value for use inside a single-quoted T-SQL literal by doubling each quote, so
    /// O'Brien becomes O''Brien. Null stays null, and string.Format then writes it as an empty
    /// string.
    /// </summary>
    private static string SqlText(object value)
    {
      return value == null ? null : value.ToString().Replace("'", "''");
    }

    /// <summary>
    /// Prepares a value for use as a T-SQL identifier: it wraps the value in brackets and doubles
    /// each closing bracket, so Pay]1 becomes [Pay]]1]. Null stays null and then appears as an
    /// empty string in the interpolated text.
    /// </summary>
    private static string SqlIdentifier(object value)
    {
      return value == null ? null : "[" + value.ToString().Replace("]", "]]") + "]";
    }
  }
}
