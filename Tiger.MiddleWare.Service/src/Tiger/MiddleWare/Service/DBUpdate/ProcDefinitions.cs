/*
 * Holds a fixed catalogue of T-SQL scripts that drop and recreate stored procedures. Each script
 * is wrapped in a ProcedureInfo with an ExecuteIndex, a procedure name, the ProductType values it
 * is tagged with, and the script text. The constructor appends every entry to one list in source
 * order. The static field keeps a single shared instance, built before the type is first used, and
 * the two properties hand out that instance and its list. Some procedure names occur several times
 * with different ExecuteIndex values, product sets and script bodies. The class neither sorts,
 * filters nor merges them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tiger.Utility.DBUpdate;
using Tiger.Utility.Product;
namespace Tiger.MiddleWare.Service.DBUpdate
{
    /// <summary>
    /// A registry of procedure scripts that are told apart only by their position in the list. It
    /// offers no lookup by name or product, so two entries with the same ProcName coexist and both
    /// are returned. All state is set in the constructor. After that the class only reads the list,
    /// but the list object itself can still be changed through Procdures.
    /// </summary>
    public class ProcDefinitions
    {
        /// <summary>
        /// Created by the static field initializer, which the runtime runs before Instance first
        /// reads it, so the list is already filled when any caller gets it. The constructor is
        /// public, so more instances can still be made with new. Each such instance builds its own
        /// separate list with the same entries, and changes to one list are not seen through the
        /// other.
        /// </summary>
        private static ProcDefinitions _instance = new ProcDefinitions();

        // 初始化存储过程定义
        private List<ProcedureInfo> _proclist;

        /// <summary>
        /// Builds the whole list in one pass, and the order of the Add calls is the order readers
        /// see. Further down, the same names come back: TrigProc_UpdateForDelAssistMemLinkie at
        /// indexes 1, 2 and 4, StockBatchInfoAct_GetForTest2 at 1 and 2, and
        /// VersionInfo_GetByVersionNo at 1 and 3. The index-2 stock-batch script takes its stock
        /// date from GETDATE with style 23, a yyyy-mm-dd string, instead of a fixed literal. It
        /// also leaves out the employee check and the barcode cursor. Entries with an empty
        /// SupportSystems array carry no product tag.
        /// </summary>
        public ProcDefinitions()
        {
            // The list starts empty and gets its first entry at once. In that script,
            // PreInstallPostfix keeps the text after the first underscore of VersionNo. For
            // 'ab_cd', LEN is 5 and CHARINDEX is 3, so RIGHT takes 2 characters and yields 'cd'.
            // With no underscore, CHARINDEX is 0 and the whole string comes back. CommentLinkId
            // comes from a left join against a single ResTree row of type 'C'. It is NULL unless
            // that one row's ResName equals the version number under Chinese_PRC_CI_AS, a
            // case-insensitive collation.
            _proclist = new List<ProcedureInfo>();
            //V3_8_1_3
            _proclist.Add(
                new ProcedureInfo()
                {
                    ExecuteIndex = 1,
                    ProcName = "VersionInfo_GetByVersionNo",
                    SupportSystems = new []{ProductType.Workstation,ProductType.Custom,ProductType.WIN7Online
                              ,ProductType.SVCMobile,ProductType.MChannel,ProductType.OfflineDB,ProductType.Manager,ProductType.AliPayMobile,ProductType.WIN10},
                    CreateSQL = @"IF OBJECT_ID('VersionInfo_GetByVersionNo')IS NOT NULL
  DROP PROC VersionInfo_GetByVersionNo
GO
CREATE PROC VersionInfo_GetByVersionNo( 
        @VersionNo VARCHAR(200) 
     ) 
AS 
    SELECT V.[VersionNo] ,
            V.[BuildNum] ,
            V.[ReleaseDate] ,
            V.[DataSql] ,
            V.[ProgGzUrl] ,
            V.[ProgMd5] ,
            V.[ProgEntrance] ,
            V.[DataMd5] ,
            RIGHT(V.[VersionNo], LEN(V.[VersionNo])
                              - CHARINDEX('_', V.[VersionNo])) AS PreInstallPostfix ,
            Comment.ResTreeId AS CommentLinkId
    FROM    dbo.[VersionInfo] V
    LEFT JOIN ( SELECT TOP 1
                        *
                FROM    dbo.ResTree
                WHERE   ResTypeId = 'C'
              ) Comment ON V.[VersionNo] = Comment.ResName COLLATE Chinese_PRC_CI_AS
    WHERE   V.[VersionNo] = @VersionNo
GO"
                }
                );

            // The script needs the user-defined table type dbo.NVarCharType to exist already.
            // Table-valued parameters must be declared READONLY. For each AssistMemberMail row of
            // type 'LINKIE' whose Value is in the list, RecStatusId becomes the Id of a
            // DMemberInfo row whose PushID equals that value, or 'VALID' when none matches. An
            // empty list updates nothing. WITH RECOMPILE builds a fresh plan on every call. GO is
            // a batch separator for client tools, not T-SQL. CREATE PROCEDURE must start its own
            // batch, which is why a GO sits between the drop and the create.
            _proclist.Add(
                new ProcedureInfo()
                {
                    ExecuteIndex = 1,
                    ProcName = "TrigProc_UpdateForDelAssistMemLinkie",
                    SupportSystems = new ProductType[0],
                    CreateSQL = @"IF OBJECT_ID('TrigProc_UpdateForDelAssistMemLinkie')IS NOT NULL
BEGIN
	 DROP PROC dbo.TrigProc_UpdateForDelAssistMemLinkie;
END
 GO
   CREATE  PROCEDURE dbo.TrigProc_UpdateForDelAssistMemLinkie (@delpholist dbo.NVarCharType readonly) 
     WITH  RECOMPILE
    AS 
    BEGIN
	update  ALMc
	set ALMc.RecStatusId=(case when D.Id is null then 'VALID' else D.Id end) 
	from AssistMemberMail ALMc
	join @delpholist dt on dt.value= ALMc.Value
	left join DMemberInfo d on ALMc.value=D.PushID	 
	where ALMc.MemberInfoTypeId='LINKIE'
    END
   GO --GenStat=Copy(MD_5_00_914.Proc.TrigProc_UpdateForDelAssistMemLinkie)"
                }
                );

            // Returns stock-batch rows for one store, with price, quantity and barcode. The script
            // first collects candidate products into temp tables. It then stores, per product, the
            // latest StoreAdjustBill PriceDateTime checked by the stock date. A batch's QtyStock
            // is QtyBalance + QtyOut - QtyIn only if the batch was created after that time,
            // otherwise 0; for example, balance 5, out 3 and in 2 gives 6. ROW_NUMBER per ProdId,
            // ordered by CreateDate, marks the oldest batch as RowNum 1. The barcode cursor cycles
            // @countint % 3 through BarCode, BarCode2 and BarCode3. Searches match by LIKE or by
            // prefix.
            _proclist.Add(
                new ProcedureInfo()
                {
                    ExecuteIndex = 1,
                    ProcName = "StockBatchInfoAct_GetForTest2",
                    SupportSystems = new ProductType[0],
                    CreateSQL = @"if OBJECT_ID('StockBatchInfoAct_GetForTest2') is not null 
begin 
DROP PROC StockBatchInfoAct_GetForTest2
end
go 
CREATE PROC [dbo].StockBatchInfoAct_GetForTest2(@storeId VARCHAR(50),@StockBatchOption INT,
@QueryWord VARCHAR(50), @queryWordLike VARCHAR(20), @IncludeZero BIT)
  WITH RECOMPILE
AS
BEGIN
 declare @StockDate VARCHAR(20)='2016-05-25'
  CREATE TABLE #TEMP(
	ProdId VARCHAR(50),
	StockDate DATE
  )
	 INSERT INTO #TEMP
  SELECT PI.Id, ISNULL(PC.CostDate, '1900-01-01')
  from ProdInfo AS PI WITH(NOLOCK)
   LEFT JOIN (SELECT DISTINCT DIPC.ProdId FROM dbo.DepotInfoProdCa AS DIPC
     join dbo.DStoreDepot AS DSD WITH(NOLOCK) on DIPC.DepotId = DSD.DepotId and DSD.StoreId in  
      (SELECT SSM.StoreId FROM dbo.StoreStockManage AS SSM WITH(NOLOCK) where  SSM.StoreId=@storeId and SSM.StockManage = 0)) t1 on t1.ProdId = pi.id
   LEFT JOIN dbo.ProdCadex AS PC WITH(NOLOCK) ON pi.Id = PC.ProdId AND PC.CalcuDate = @StockDate and PC.StockDate <=@StockDate
  WHERE PI.StockManageType = 0 AND PI.RecStatusId = 'VALID'
 -- AND PC.StockDate <=@StockDate
  union all
  SELECT PI2.Id, ISNULL(PC2.CostDate, '1900-01-01')
  from ProdInfo AS PI2 WITH(NOLOCK)
   INNER JOIN (SELECT DISTINCT DIPC.ProdId FROM dbo.DepotInfoProdCa AS DIPC
     join dbo.DStoreDepot AS DSD WITH(NOLOCK) on DIPC.DepotId = DSD.DepotId and DSD.StoreId in (
      SELECT SSM.StoreId FROM dbo.StoreStockManage AS SSM WITH(NOLOCK) where  SSM.StoreId=@storeId and SSM.StockManage = 1)) t2 on t2.ProdId = pI2.id
   LEFT JOIN dbo.ProdCadex AS PC2 WITH(NOLOCK) ON PI2.Id = PC2.ProdId AND PC2.CalcuDate = @StockDate AND PC2.StockDate <=@StockDate
  WHERE PI2.StockManageType = 1 AND PI2.RecStatusId = 'VALID'
   create index IX_TEMP_ProdId_StockDate on #TEMP (ProdId,StockDate) 
  CREATE TABLE #ProdTemp (ProdId VARCHAR(50),
	[CostDate] [DATE],
	StockDate DATE)
  create index IX_ProdTemp_ProdId_CD_SD on #ProdTemp (ProdId,CostDate,StockDate) 
  INSERT INTO #ProdTemp
  SELECT pi.ProdId,PC.CostDate,PC.StockDate
  FROM #TEMP AS PI WITH(NOLOCK)
   LEFT JOIN dbo.ProdCadex AS PC WITH(NOLOCK) ON pi.ProdId = PC.ProdId and PI.StockDate <= PC.StockDate AND PC.CalcuDate = @StockDate
  WHERE (PC.CostDate IS NULL AND ISNULL(PI.StockDate , '1900-01-01')< =@StockDate) OR
   (PI.StockDate  <= PC.CostDate AND ISNULL(PC.StockDate, '1900-01-01') <= @StockDate)
  
   INSERT INTO #ProdTemp
  SELECT pi.ProdId,PC.CostDate,PC.StockDate
  FROM #TEMP AS PI WITH(NOLOCK)
   LEFT JOIN dbo.ProdCadex AS PC WITH(NOLOCK) ON pi.ProdId = PC.ProdId and PI.StockDate > PC.StockDate AND PC.CalcuDate = @StockDate
  WHERE PI.ProdId NOT IN(SELECT CC.ProdId FROM #ProdTemp CC)

  create index IX_PTProdId on #ProdTemp (ProdId) 

  CREATE TABLE #CostDate(CostDate DATE, ProdId VARCHAR(50))
  CREATE TABLE #MaxStockDate(CostDate DATE, ProdId VARCHAR(50),StockDate DATE)
  CREATE TABLE #StockAdjust(PriceDateTime DATETIME, ProdId VARCHAR(50))

  create index IX_CostDate_ProdId_CostDate on #CostDate (ProdId,CostDate)
  create index IX_MaxStockDate_ProdId_CD_Sd on #MaxStockDate (ProdId,CostDate,StockDate)
  create index IX_StockAdjust_ProdId_Pdt on #StockAdjust (ProdId,PriceDateTime)

  INSERT INTO #CostDate
  SELECT PT.[CostDate], PT.[ProdId] FROM #ProdTemp PT 
--UNION ALL
--SELECT PC.CostDate, PC.ProdId FROM dbo.ProdCadex AS PC WHERE PC.CalcuDate < @StockDate AND PC.CostDate > @StockDate AND PC.StockDate <= @StockDate
--UNION ALL
--SELECT PC.CostDate, PC.ProdId FROM dbo.ProdCadex AS PC
--WHERE PC.CalcuDate = @StockDate AND NOT EXISTS(SELECT PC1.Id FROM dbo.ProdCadex AS PC1
-- WHERE PC.ProdId = PC1.ProdId AND PC1.CalcuDate < @StockDate AND PC.CostDate >= PC1.CostDate)
-- AND NOT EXISTS(SELECT PC2.Id FROM ProdCadex AS PC2 WHERE PC.Id = PC2.Id AND PC.StockDate <= @StockDate AND PC2.StockDate <= @StockDate)

  INSERT INTO #MaxStockDate
  SELECT PC.CostDate, PC.ProdId,PC.StockDate FROM dbo.ProdCadex AS PC WHERE PC.CalcuDate <= @StockDate
  AND NOT EXISTS(SELECT PC2.Id FROM dbo.ProdCadex AS PC2 WHERE PC.ProdId = PC2.ProdId AND PC2.CalcuDate <= @StockDate AND PC.StockDate < PC2.StockDate)
  INSERT INTO #StockAdjust
  SELECT MAX(SAD.PriceDateTime), PC.ProdId FROM dbo.StoreAdjustBill AS SAD 
  INNER JOIN dbo.StoreAdjustBillDetail AS SAD1 ON SAD.Id = SAD1.BillId 
  INNER JOIN #CostDate AS PC ON PC.prodId = SAD1.ProdId AND PC.CostDate <= SAD.PriceDateTime
  WHERE SAD.CheckDate <= @StockDate GROUP BY PC.ProdId
  IF(@StockBatchOption = 0)
  BEGIN
   SELECT SBM.Id, SBM.ProdId, SBM.CreateDate,  (CASE WHEN pc.CostDate >PC1.StockDate THEN 
		CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.Price ELSE SBM.Price END
		ELSE CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.Price ELSE SBM.Price END
		END) Price,
		CASE WHEN ISNULL(PC.CostDate, '1900-01-01') > ISNULL(PC1.StockDate, '1900-01-01') THEN
		CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn
		ELSE 0 END
		ELSE CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn
		ELSE 0 END
		END AS QtyStock, SBM.BarCode, SBM.PriceListId, SBM.StoreId, pc.CostDate, PC1.StockDate,0 AS Qty INTO #TempStockBatch
  FROM StockBatchInfoMa AS SBM WITH(NOLOCK)
  left JOIN dbo.ProdInfo AS PI WITH(NOLOCK) ON SBM.ProdId = PI.Id
  LEFT JOIN dbo.ProdCadex AS PC ON SBM.ProdId = PC.ProdId AND PC.CalcuDate = @StockDate 
  AND SBM.CreateDate <= PC.CostDate
  LEFT JOIN dbo.ProdCadex AS PC1 ON SBM.ProdId = PC1.ProdId AND PC1.CalcuDate = @StockDate AND SBM.CreateDate <= PC1.StockDate
  LEFT JOIN #StockAdjust SA ON SBM.ProdId = SA.ProdId
  WHERE (pi.StockManageType = 0 OR SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn > 0) AND SBM.CreateDate <= CAST(@StockDate AS DATETIME) + '23:59:59'
  and PI.Id IN(SELECT StockDepot.ProdId FROM dbo.StockDepotCurrent AS StockDepot WITH(NOLOCK) where StockDepot.StoreId = @storeId)
 ORDER BY CreateDate DESC
  SELECT ROW_NUMBER() OVER (PARTITION BY ProdId ORDER BY CreateDate) AS RowNum, Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId
  INTO #StockBatchTemp FROM #TempStockBatch
  WHERE #TempStockBatch.QtyStock <> 0
  INSERT INTO #StockBatchTemp
  SELECT ROW_NUMBER() OVER (PARTITION BY ProdId ORDER BY CreateDate) AS RowNum, Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId
  FROM #TempStockBatch WHERE #TempStockBatch.QtyStock = 0 AND #TempStockBatch.CostDate IS NULL AND #TempStockBatch.StockDate IS NOT null
  IF EXISTS (SELECT TOP 1 * FROM #StockBatchTemp WHERE RowNum = 1)
  BEGIN
   INSERT INTO #StockBatchTemp SELECT 0, '', @storeId, PI.Id,(CASE WHEN PC1.ProdId IS NOT NULL  THEN 
   CASE WHEN PC.CostDate>PC1.StockDate THEN PC1.[Price] ELSE PC1.Price
    END ELSE PI.RecentPrice
    END), 0, 0, ISNULL(PI.BarCode1, ''), '' FROM #Temp PII
    LEFT JOIN dbo.ProdInfo PI WITH(NOLOCK) ON PI.Id = PII.ProdId 
	LEFT JOIN #ProdTemp AS PC ON PII.ProdId = PC.ProdId AND PC.CostDate <= @StockDate
	LEFT JOIN dbo.ProdCadex AS PC1 ON PII.ProdId = PC1.ProdId AND PC1.CalcuDate = @StockDate and PC1.StockDate <=@StockDate
	 WHERE PI.StockManageType = 0  AND PII.ProdId NOT IN (SELECT ProdId FROM #StockBatchTemp WHERE RowNum = 1)
   INSERT INTO #StockBatchTemp SELECT 0, '', @storeId, PI.Id,(CASE WHEN PC1.ProdId IS NOT NULL  THEN 
   CASE WHEN PC.CostDate>PC1.StockDate THEN PC1.[Price] ELSE PC1.Price
    END ELSE PI.RecentPrice
    END), 0, 0, ISNULL(PI.BarCode1, ''), '' FROM #Temp PII
    LEFT JOIN dbo.ProdInfo PI WITH(NOLOCK) ON PI.Id = PII.ProdId 
	LEFT JOIN #ProdTemp AS PC ON PII.ProdId = PC.ProdId AND PC.CostDate <= @StockDate
	LEFT JOIN dbo.ProdCadex AS PC1 ON PII.ProdId = PC1.ProdId AND PC1.CalcuDate = @StockDate and PC1.StockDate <=@StockDate
	WHERE PII.ProdId NOT IN (SELECT ProdId FROM #StockBatchTemp WHERE RowNum = 1)
  END
  SELECT Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId INTO #StockBatchTemp2 FROM #StockBatchTemp AS SBM
  WHERE RowNum = 1 AND (SBM.QtyStock <> 0 OR (@IncludeZero = 1 AND SBM.QtyStock = 0))
 END
 IF(@StockBatchOption = 1)
 BEGIN
  
  SELECT SBM.Id, SBM.ProdId,SBM.CreateDate,
  (CASE WHEN pc.CostDate > PC1.StockDate THEN
  CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.Price ELSE SBM.Price
  END ELSE
  CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.Price ELSE SBM.Price
  END END) Price,
  --CASE WHEN pc.Id > PC1.Id THEN
  -- CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn
  -- ELSE 0
  -- END ELSE
  -- CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn
  -- ELSE 0
  -- END END
  CASE WHEN pc.StockDate  > PC1.StockDate THEN
   CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn
   ELSE 0
   END ELSE

   CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn
   ELSE 0
   END END
  QtyStock,
  SBM.BarCode,SBM.PriceListId, SBM.StoreId,pc.CostDate,PC1.StockDate ,0 AS Qty INTO #TempStockBatch2
  FROM dbo.StockBatchInfoMa AS SBM WITH(NOLOCK) 
  INNER JOIN ProdInfo AS PI WITH(NOLOCK) ON SBM.ProdId = PI.Id
  LEFT JOIN dbo.ProdCadex AS PC ON SBM.ProdId = PC.ProdId AND PC.CalcuDate = @StockDate  AND SBM.CreateDate <= PC.CostDate
  LEFT JOIN dbo.ProdCadex AS PC1 ON SBM.ProdId = PC1.ProdId  AND PC1.CalcuDate = @StockDate AND SBM.CreateDate <=PC1.StockDate 
  LEFT JOIN #StockAdjust SA ON SBM.ProdId = SA.ProdId
  WHERE  SBM.CreateDate <=CAST(@StockDate AS DATETIME) + '23:59:59'
  AND pi.StockManageType = 1 AND RecStatusId = 'VALID' 
  and PI.Id IN(SELECT StockDepot.ProdId FROM dbo.StockDepotCurrent AS StockDepot WITH(NOLOCK) where StockDepot.StoreId = @storeId)
  ORDER BY PI.Id,CreateDate DESC
  
  SELECT ROW_NUMBER() OVER (PARTITION BY ProdId ORDER BY CreateDate) AS RowNum, Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId
  INTO #StockBatchTemp3 FROM #TempStockBatch2
  WHERE #TempStockBatch2.QtyStock <> 0
  INSERT INTO #StockBatchTemp3
  SELECT ROW_NUMBER() OVER (PARTITION BY ProdId ORDER BY CreateDate) AS RowNum, Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId
  FROM #TempStockBatch2 WHERE #TempStockBatch2.QtyStock = 0 AND #TempStockBatch2.CostDate IS NULL AND #TempStockBatch2.StockDate IS NOT null
  IF EXISTS (SELECT TOP 1 * FROM #StockBatchTemp3 WHERE RowNum = 1)
  BEGIN
   INSERT INTO #StockBatchTemp3 SELECT 0, '', @storeId, PI.Id,(CASE WHEN PC1.ProdId IS NOT NULL  THEN 
   CASE WHEN PC.CostDate>PC1.StockDate THEN PC.[Price] ELSE PC.Price
    END ELSE PI.RecentPrice
    END), 0, 0, ISNULL(PI.BarCode1, ''), '' FROM #Temp PII
    LEFT JOIN dbo.ProdInfo PI WITH(NOLOCK) ON PI.Id = PII.ProdId 
	LEFT JOIN #ProdTemp AS PC ON PII.ProdId = PC.ProdId AND PC.CostDate <= @StockDate
	LEFT JOIN dbo.ProdCadex AS PC1 ON PII.ProdId = PC1.ProdId AND PC1.CalcuDate = @StockDate  and PC1.StockDate <=@StockDate
    WHERE PI.StockManageType = 1  AND PII.ProdId NOT IN (SELECT ProdId FROM #StockBatchTemp3 WHERE RowNum = 1)
   INSERT INTO #StockBatchTemp3 SELECT 0, '', @storeId, PI.Id,(CASE WHEN PC1.ProdId IS NOT NULL  THEN 
   CASE WHEN PC.CostDate>PC1.StockDate THEN PC.[Price] ELSE PC.Price
    END ELSE PI.RecentPrice
    END), 0, 0, ISNULL(PI.BarCode1, ''), '' FROM #Temp PII
    LEFT JOIN dbo.ProdInfo PI WITH(NOLOCK) ON PI.Id = PII.ProdId 
	LEFT JOIN #ProdTemp AS PC ON PII.ProdId = PC.ProdId AND PC.CostDate <= @StockDate
	LEFT JOIN dbo.ProdCadex AS PC1 ON PII.ProdId = PC1.ProdId AND PC1.CalcuDate = @StockDate and PC1.StockDate <=@StockDate
	WHERE PII.ProdId NOT IN (SELECT ProdId FROM #StockBatchTemp3 WHERE RowNum = 1) 
	
  END

  SELECT Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId INTO #StockBatchTemp4 FROM #StockBatchTemp3 AS SBM
  WHERE RowNum = 1 AND (SBM.QtyStock <> 0 OR (@IncludeZero = 1 AND SBM.QtyStock = 0))
 END
  SELECT SBM.* INTO #StockBatch FROM #StockBatchTemp2 AS SBM
 UNION
 SELECT SBM2.* FROM #StockBatchTemp4 AS SBM2 WHERE SBM2.Id NOT IN(SELECT SBM3.Id FROM #StockBatchTemp2 SBM3)
  CREATE TABLE #StockBatchBarCode(BillId VARCHAR(50), ProdId VARCHAR(50), BarCode VARCHAR(50))
 IF NOT EXISTS (SELECT TOP 1 * FROM PersonInfo AS PI WITH(NOLOCK) 
  INNER JOIN StoreEmployee AS SE WITH(NOLOCK) ON PI.Id = SE.PersonId
  INNER JOIN EmployeeGroup AS EG WITH(NOLOCK) ON SE.GroupId = EG.Id
  WHERE PI.Id != 'STOCKDEPOTCURRENT' AND PI.RecStatusId = 'VALID' AND SE.RecStatusId = 'VALID' AND EG.RecStatusId = 'VALID' AND SE.StoreId = @storeId
  --AND isnull(setting7,0) =1
  AND PI.Cuser = @QueryWord COLLATE Chinese_PRC_CI_AS)
 BEGIN
 INSERT INTO #StockBatchBarCode
  SELECT PI.Id, PI.ProdId, PI.BarCode1 FROM 
  (SELECT ProdId, MAX(Id) Id FROM StockBatchInfoMa WITH(NOLOCK) WHERE CreateDate <= CAST(@StockDate AS DATETIME) + '23:59:59'
  AND ProdId IN(SELECT StockDepot.ProdId FROM dbo.StockDepotCurrent AS StockDepot WITH(NOLOCK) where StockDepot.StoreId = @storeId)
  AND ProdId IN
  (SELECT SBM.ProdId FROM #StockBatch AS SBM WHERE SBM.QtyStock <> 0) GROUP BY ProdId) AS PI 
  DECLARE @Comma INT  DECLARE @Barcode VARCHAR(50) DECLARE @ProdId VARCHAR(50) 
    --SELECT  @barcodes = substring(@barcodes, @Comma-6, len(@barcodes)+6)
    DECLARE @countint int,@currentint int DELETE FROM dbo.StockBatchInfoMaShow WITH ( ROWLOCK ) WHERE StoreId = @storeId	
	DECLARE CUR_BARCODE CURSOR FOR  
   SELECT BarCode,ProdId  
   FROM #StockBatchBarCode  	
   OPEN CUR_BARCODE 
   FETCH NEXT FROM  CUR_BARCODE  
   INTO @Barcode,@ProdId
   SELECT @countint=0,@currentint=0
   WHILE @@FETCH_STATUS = 0  
   BEGIN
      set @currentint=@countint%3  -- where BarCode = @Barcode;  
	  if(@currentint=0)
				     insert into StockBatchInfoMaShow ( ProdId,StoreId,BarCode,BarCode2,BarCode3)
                                select @ProdId Id,@storeId,
                                   case when @currentint=0 and @Barcode <> '' then @Barcode else '' end b1 ,
                                   '','';
                                else if(@currentint=1) 
									 update StockBatchInfoMaShow set BarCode2 = (case when @currentint=1 
									 and @Barcode <> '' then @Barcode else '' end) where ProdId = @ProdId;
                                    else	 update StockBatchInfoMaShow set BarCode3 = (case when @currentint=2 
                                   and @Barcode <> '' then @Barcode else '' end) where ProdId = @ProdId;
	  set @countint=@countint+1;
      FETCH NEXT FROM  CUR_BARCODE  
      INTO @Barcode,@ProdId
   END 
   CLOSE CUR_BARCODE  
   DEALLOCATE CUR_BARCODE 
    END 
  ELSE 
   BEGIN
				     insert into StockBatchInfoMaShow ( ProdId,StoreId,BarCode,BarCode2,BarCode3)
                                select @ProdId Id,@storeId,'',
                                   '','';
   END 
CREATE TABLE #SBT4 (Id  VARCHAR(50) ,[StoreId]  VARCHAR(50),[ProdId] VARCHAR(50),[Price] DECIMAL(18,2),[QtyStock] DECIMAL(18,2),[Qty] DECIMAL(18,2),[BarCode] VARCHAR(50),[PriceListId] VARCHAR(50))
CREATE INDEX IDX_SBT4 ON #SBT4 (ProdId,BarCode)
INSERT INTO #SBT4
SELECT DISTINCT SBT3.Id, SBT3.StoreId, SBT3.ProdId, SBT3.Price, SBT3.QtyStock, SBT3.Qty, CASE WHEN ISNULL(SBT4.BarCode, '') <> '' THEN SBT4.BarCode ELSE ISNULL(FL.PLU, '') END AS BarCode, SBT3.PriceListId
FROM #StockBatch SBT3 WITH(NOLOCK) 
LEFT JOIN dbo.StockBatchInfoMaShow AS SBT4 WITH(NOLOCK) ON SBT4.ProdId = SBT3.ProdId
LEFT JOIN dbo.DMemberLinkie AS DML WITH(NOLOCK) ON DML.PushID <> '' and DML.PushID = SBT4.BarCode and  DML.MemberInfoId = @QueryWord COLLATE Chinese_PRC_CI_AS
LEFT JOIN dbo.FLoyaltyProductLinkie AS FL WITH(NOLOCK) ON DML.PushID = FL.LinkieId and FL.ProdId = SBT3.ProdId
WHERE SBT3.QtyStock > 0 OR (@IncludeZero = 1 AND SBT3.QtyStock = 0)
 IF(LTRIM(RTRIM(@queryWordLike)) = '')
 BEGIN
 SELECT SBT3.*, PrefixCode, SpecJoin, PI.Unit, PI.BigUnit, ISNULL(PI.StockManageType, 0) StockManageType,ISNULL(PS.ArmSoftStatus, 0) ArmSoftStatus,PI.Name + PI.Namespell AS NameSpell,ISNULL(ISSC.Status,0) as Status
 FROM #SBT4 SBT3 WITH(NOLOCK)
 LEFT JOIN dbo.ProdInfo AS PI WITH(NOLOCK) ON SBT3.ProdId = PI.Id
LEFT JOIN dbo.ProdSaleControl AS PS WITH(NOLOCK) ON PI.Id = PS.ProdId AND PS.StoreId = @storeId
LEFT JOIN dbo.ItemsSyncStatusControl  ISSC WITH(NOLOCK) ON ISSC.ItemsSyncStatusId=PS.ArmSoftStatus
 --WHERE SBT3.ProdId IN (SELECT ProdId FROM #CostDate WHERE CostDate = @StockDate) OR SBT3.Qty <> 0
 END
 ELSE
 BEGIN 
       SELECT SBT3.*, PrefixCode, SpecJoin, PI.Unit, PI.BigUnit, ISNULL(PI.StockManageType, 0) StockManageType,ISNULL(PS.ArmSoftStatus, 0) ArmSoftStatus ,( PI.Name +
       PI.Namespell ) AS NameSpell,ISNULL(ISSC.Status,0) as Status
 FROM #SBT4 SBT3 WITH(NOLOCK)
 LEFT JOIN dbo.ProdInfo AS PI WITH(NOLOCK) ON SBT3.ProdId = PI.Id
LEFT JOIN dbo.ProdSaleControl AS PS WITH(NOLOCK) ON PI.Id = PS.ProdId AND PS.StoreId = @storeId
LEFT JOIN dbo.ItemsSyncStatusControl  ISSC WITH(NOLOCK) ON ISSC.ItemsSyncStatusId=PS.ArmSoftStatus
  WHERE PI.BarCode1 LIKE @queryWordLike OR PI.PrefixCodeNoBr LIKE @QueryWord + '%' OR PI.Namespell LIKE @QueryWord + '%'
 END
 DROP TABLE #StockBatch
 DROP TABLE #StockBatchTemp
 DROP TABLE #StockBatchTemp3
 DROP TABLE #StockBatchTemp2
 DROP TABLE #StockBatchTemp4
 DROP TABLE #TempStockBatch
 DROP TABLE #TempStockBatch2
 DROP TABLE #SBT4
 IF OBJECT_ID('tempdb..#t1') IS NOT NULL DROP TABLE #t1
 DROP TABLE #StockBatchBarCode
END
GO
-----函数结束"
                }
                );
            // Inserts one PriceList row from 27 parameters. The INSERT has no column list, so the
            // values bind by position to the table's columns in their defined order. The parameter
            // order here must therefore follow the table's column order exactly. No check for an
            // existing row is made, so calling it twice with the same @Id adds a second row unless
            // a key or constraint on PriceList rejects it. This entry opens the ExecuteIndex 2
            // group and carries the same product set as the first VersionInfo entry.
            _proclist.Add(
                new ProcedureInfo()
                {
                    ExecuteIndex = 2,
                    ProcName = "PriceList_Add",
                    SupportSystems = new[]{ProductType.Workstation,ProductType.Custom,ProductType.WIN7Online
                              ,ProductType.SVCMobile,ProductType.MChannel,ProductType.OfflineDB,ProductType.Manager,ProductType.AliPayMobile,ProductType.WIN10},
                    CreateSQL =
                        @"
IF OBJECT_ID('PriceList_Add') IS NOT NULL 
    DROP PROC PriceList_Add
GO
CREATE PROC [dbo].PriceList_Add
    (
      @UserId VARCHAR(50) ,
      @VersionStamp VARCHAR(50) ,
      @StoreId VARCHAR(50) ,
      @Id VARCHAR(50) ,
      @ProdId VARCHAR(50) ,
      @Price DECIMAL(18, 6) ,
      @OldPrice DECIMAL(18, 6) ,
      @PriceR DECIMAL(8, 4) ,
      @ValueFlag BIT ,
      @StartDateTime DATETIME ,
      @EndDateTime DATETIME ,
      @RecStatusId VARCHAR(50) ,
      @Cuser VARCHAR(50) ,
      @Uuser VARCHAR(50) ,
      @Muser VARCHAR(50) ,
      @CreateDate DATETIME ,
      @UpdateDate DATETIME ,
      @MarkDate DATETIME ,
      @Version TIMESTAMP ,
      @BillCode VARCHAR(50) ,
      @Cost DECIMAL(18, 4) ,
      @PriceGroupId VARCHAR(50) ,
      @AllMemberFlag BIT ,
      @SyncStatus TINYINT ,
      @MemberPrice DECIMAL(18, 2) ,
      @PriceType TINYINT ,
      @MultipleAlgorithm VARCHAR(50)
    )
AS 
    INSERT  INTO PriceList
    VALUES  ( @UserId ,
              @VersionStamp ,
              @StoreId ,
              @Id ,
              @ProdId ,
              @Price ,
              @OldPrice ,
              @PriceR ,
              @ValueFlag ,
              @StartDateTime ,
              @EndDateTime ,
              @RecStatusId ,
              @Cuser ,
              @Uuser ,
              @Muser ,
              @CreateDate ,
              @UpdateDate ,
              @MarkDate ,
              @Version ,
              @BillCode ,
              @Cost ,
              @PriceGroupId ,
              @AllMemberFlag ,
              @SyncStatus ,
              @MemberPrice ,
              @PriceType ,
              @MultipleAlgorithm
            ) 
GO"
                }
                );
            // Lists PriceList rows whose StartDateTime falls inside a range that includes both
            // ends. An empty @StoreId makes the store test true for every row, so all stores come
            // back. Any other value limits the rows to that store, and a NULL @StoreId matches no
            // row because both comparisons are unknown. DATETIME has a time part, so an end value
            // at midnight leaves out rows that start later that same day. Rows are ordered by
            // StartDateTime, with CreateDate breaking ties. Its SupportSystems array is empty.
            _proclist.Add(
                new ProcedureInfo()
                {
                    ExecuteIndex = 2,
                    ProcName = "PriceList_SelectByStoreIdAndStartDate",
                    SupportSystems = new ProductType[0],
                    CreateSQL = @"IF OBJECT_ID('PriceList_SelectByStoreIdAndStartDate') IS NOT NULL 
    DROP PROC PriceList_SelectByStoreIdAndStartDate
GO
 
CREATE  PROC [dbo].PriceList_SelectByStoreIdAndStartDate
    (
      @StartDateTimeBegin DATETIME ,
      @StartDateTimeEnd DATETIME ,
      @StoreId VARCHAR(50)
    )
AS 
    SELECT   UserId ,
             VersionStamp ,
             StoreId ,
             Id ,
             ProdId ,
             Price,Cost ,
             OldPrice ,
             PriceR ,
             ValueFlag ,
             StartDateTime ,
             EndDateTime ,
             RecStatusId ,
             Cuser ,
             Uuser ,
             Muser ,
             CreateDate ,
             UpdateDate ,
             MarkDate ,
             Version ,
             BillCode ,
             PriceGroupId ,
             AllMemberFlag ,
             SyncStatus ,
             MemberPrice ,
             PriceType ,
             MultipleAlgorithm
    FROM     PriceList
    WHERE   ( @StoreId = '' or StoreID=@StoreId ) AND StartDateTime >= @StartDateTimeBegin
            AND StartDateTime <= @StartDateTimeEnd  
    ORDER BY StartDateTime ,
            CreateDate;
GO"
                }
                );
            // Overwrites every listed PriceList column except Id, ProdId and Version, including
            // CreateDate and Cuser. The two UPDATE statements set the same columns and differ only
            // in their WHERE clause. When a @Version value is passed, rows are matched by Id
            // alone. When @Version is left at its NULL default, both Id and ProdId must match.
            // @Version is read nowhere else, so it only chooses the branch. ROWLOCK asks SQL
            // Server for row-level locks. If the Id finds no row, nothing changes and no error is
            // raised.
            _proclist.Add(
                new ProcedureInfo()
                {
                    ExecuteIndex = 2,
                    ProcName = "PriceList_Update",
                    SupportSystems = new[]{ProductType.Workstation,ProductType.Custom,ProductType.WIN7Online
                              ,ProductType.SVCMobile,ProductType.MChannel,ProductType.OfflineDB,ProductType.Manager,ProductType.AliPayMobile,ProductType.WIN10},
                    CreateSQL =
                        @"
IF OBJECT_ID('PriceList_Update') IS NOT NULL
	DROP PROCEDURE PriceList_Update
	GO
	CREATE PROCEDURE [dbo].PriceList_Update
    (
      @UserId VARCHAR(50) ,
      @VersionStamp VARCHAR(50) ,
      @StoreId VARCHAR(50) ,
      @Id VARCHAR(50) ,
      @ProdId VARCHAR(50) ,
      @OldPrice DECIMAL(18, 6) ,
      @PriceR DECIMAL(8, 4) ,
      @ValueFlag BIT ,
      @StartDateTime DATETIME ,
      @EndDateTime DATETIME ,
      @RecStatusId VARCHAR(50) ,
      @Cuser VARCHAR(50) ,
      @Uuser VARCHAR(50) ,
      @Muser VARCHAR(50) ,
      @CreateDate DATETIME ,
      @UpdateDate DATETIME ,
      @MarkDate DATETIME ,
      @BillCode VARCHAR(50) ,
      @Cost DECIMAL(18, 4) ,
      @PriceGroupId VARCHAR(50) ,
      @AllMemberFlag BIT ,
      @SyncStatus TINYINT ,
      @MemberPrice DECIMAL(18, 2) ,
      @PriceType TINYINT ,
      @MultipleAlgorithm VARCHAR(50) ,
      @OldPriceAlgorithm VARCHAR(20) ,
      @Price DECIMAL(18, 6) ,
      @TempPriceAlgorithm VARCHAR(20) ,
      @TempPrice DECIMAL(18, 6) ,
      @TempBillCode VARCHAR(50) ,
      @DisplayType TINYINT ,
      @OriginalStartTime DATETIME ,
      @OriginalEndTime DATETIME ,
      @UseDateControlFlag BIT ,
      @StartTime DATETIME ,
      @Version TIMESTAMP = NULL
    )
AS
  if @Version is not null
    UPDATE  dbo.PriceList WITH ( ROWLOCK )
    SET     UserId = @UserId ,
            VersionStamp = @VersionStamp ,
            StoreId = @StoreId ,
            OldPrice = @OldPrice ,
            PriceR = @PriceR ,
            ValueFlag = @ValueFlag ,
            StartDateTime = @StartDateTime ,
            EndDateTime = @EndDateTime ,
            RecStatusId = @RecStatusId ,
            Cuser = @Cuser ,
            Uuser = @Uuser ,
            Muser = @Muser ,
            CreateDate = @CreateDate ,
            UpdateDate = @UpdateDate ,
            MarkDate = @MarkDate ,
            BillCode = @BillCode ,
            Cost = @Cost ,
            PriceGroupId = @PriceGroupId ,
            AllMemberFlag = @AllMemberFlag ,
            SyncStatus = @SyncStatus ,
            MemberPrice = @MemberPrice ,
            PriceType = @PriceType ,
            MultipleAlgorithm = @MultipleAlgorithm ,
            OldPriceAlgorithm = @OldPriceAlgorithm ,
            Price = @Price ,
            TempPriceAlgorithm = @TempPriceAlgorithm ,
            TempPrice = @TempPrice ,
            TempBillCode = @TempBillCode ,
            DisplayType = @DisplayType ,
            OriginalStartTime = @OriginalStartTime ,
            OriginalEndTime = @OriginalEndTime ,
            UseDateControlFlag = @UseDateControlFlag ,
            StartTime = @StartTime
    WHERE   Id = @id;
else
    UPDATE  dbo.PriceList WITH ( ROWLOCK )
    SET     UserId = @UserId ,
            VersionStamp = @VersionStamp ,
            StoreId = @StoreId ,
            OldPrice = @OldPrice ,
            PriceR = @PriceR ,
            ValueFlag = @ValueFlag ,
            StartDateTime = @StartDateTime ,
            EndDateTime = @EndDateTime ,
            RecStatusId = @RecStatusId ,
            Cuser = @Cuser ,
            Uuser = @Uuser ,
            Muser = @Muser ,
            CreateDate = @CreateDate ,
            UpdateDate = @UpdateDate ,
            MarkDate = @MarkDate ,
            BillCode = @BillCode ,
            Cost = @Cost ,
            PriceGroupId = @PriceGroupId ,
            AllMemberFlag = @AllMemberFlag ,
            SyncStatus = @SyncStatus ,
            MemberPrice = @MemberPrice ,
            PriceType = @PriceType ,
            MultipleAlgorithm = @MultipleAlgorithm ,
            OldPriceAlgorithm = @OldPriceAlgorithm ,
            Price = @Price ,
            TempPriceAlgorithm = @TempPriceAlgorithm ,
            TempPrice = @TempPrice ,
            TempBillCode = @TempBillCode ,
            DisplayType = @DisplayType ,
            OriginalStartTime = @OriginalStartTime ,
            OriginalEndTime = @OriginalEndTime ,
            UseDateControlFlag = @UseDateControlFlag ,
            StartTime = @StartTime
    WHERE   Id = @id and ProdId = @ProdId;
GO--GenStat=Copy(V3_12_5_1.Proc.PriceList_Update)"
                }
                );
            //V3_11_0_0
            _proclist.Add(
                new ProcedureInfo()
                {
                    ExecuteIndex = 2,
                    ProcName = "TrigProc_UpdateForDelAssistMemLinkie",
                    SupportSystems =new[]{ProductType.WIN7Online,ProductType.WIN10,ProductType.OfflineDB,ProductType.SVCMobile,ProductType.MChannel},
                    CreateSQL = @"IF OBJECT_ID('TrigProc_UpdateForDelAssistMemLinkie')IS NOT NULL
BEGIN
	 DROP PROC dbo.TrigProc_UpdateForDelAssistMemLinkie;
END
 GO
   CREATE  PROCEDURE dbo.TrigProc_UpdateForDelAssistMemLinkie (@delpholist dbo.NVarCharType readonly) 
     WITH  RECOMPILE
    AS 
    BEGIN
	update  ALMc
	set ALMc.RecStatusId=(case when D.Id is null then 'VALID' else D.Id end) 
	from AssistMemberMail ALMc
	join @delpholist dt on dt.value= ALMc.Value
	left join DMemberInfo d on ALMc.value=D.PushID	 
	where ALMc.MemberInfoTypeId='LINKIE'
    END
   GO"
                }
                );
            //V3_10_2_2
            _proclist.Add(
                new ProcedureInfo()
                {
                    ExecuteIndex = 2,
                    ProcName = "StockBatchInfoAct_GetForTest2",
                    SupportSystems =new[]{ProductType.WIN7Online,ProductType.WIN10,ProductType.OfflineDB,ProductType.SVCMobile,ProductType.MChannel},
                    CreateSQL = @"if OBJECT_ID('StockBatchInfoAct_GetForTest2') is not null 
begin 
DROP PROC StockBatchInfoAct_GetForTest2
end
go 
CREATE PROC [dbo].StockBatchInfoAct_GetForTest2(@storeId VARCHAR(50),@StockBatchOption INT,
@QueryWord VARCHAR(50), @queryWordLike VARCHAR(20), @IncludeZero BIT)
  WITH RECOMPILE
AS
BEGIN
	DECLARE @StockDate VARCHAR(20)
	set @StockDate = CONVERT(varchar(100), GETDATE(), 23)
	 
	CREATE TABLE #TEMP(
		ProdId VARCHAR(50),
		StockDate DATE
	 )
 		CREATE TABLE #Temp2 (ProdId VARCHAR(50),StockManageType INT)

		INSERT INTO #Temp2
		  SELECT DISTINCT DIPC.ProdId,0  FROM dbo.DepotInfoProdCa AS DIPC
     join dbo.DStoreDepot AS DSD WITH(NOLOCK) on DIPC.DepotId = DSD.DepotId and DSD.StoreId  =  @storeId
     inner join StoreStockManage sss on sss.StoreId =  @storeId 
	  INNER JOIN dbo.ProdInfo AS PI WITH(NOLOCK) on PI.Id = DIPC.ProdId 
	  where sss.StoreId = @storeId 
	  AND sss.StockManage = 0  AND PI.StockManageType = 0 AND PI.RecStatusId = 'VALID'
	  union all 
	  SELECT DISTINCT DIPC.ProdId ,1  FROM dbo.DepotInfoProdCa AS DIPC
     join dbo.DStoreDepot AS DSD WITH(NOLOCK) on DIPC.DepotId = DSD.DepotId and DSD.StoreId  =  @storeId
     inner join StoreStockManage sss on sss.StoreId =  @storeId  and sss.StockManage = 1
	  INNER JOIN dbo.ProdInfo AS PI WITH(NOLOCK) on PI.Id = DIPC.ProdId 
	  where sss.StoreId = @storeId 
	   AND PI.StockManageType = 1 AND PI.RecStatusId = 'VALID'
 	  
	  INSERT INTO #TEMP
	  SELECT T2.ProdId, ISNULL(PC.CostDate, '1900-01-01')
	  FROM #Temp2 AS T2
	   LEFT JOIN dbo.ProdCadex AS PC WITH(NOLOCK) ON T2.ProdId = PC.ProdId AND PC.CalcuDate = @StockDate and PC.StockDate <=@StockDate
	  --SELECT PI.Id, ISNULL(PC.CostDate, '1900-01-01')
	  --from ProdInfo AS PI WITH(NOLOCK)
	  -- LEFT JOIN (SELECT DISTINCT DIPC.ProdId FROM dbo.DepotInfoProdCa AS DIPC
	  --   join dbo.DStoreDepot AS DSD WITH(NOLOCK) on DIPC.DepotId = DSD.DepotId and DSD.StoreId in  
	  --    (SELECT SSM.StoreId FROM dbo.StoreStockManage AS SSM WITH(NOLOCK) where  SSM.StoreId=@storeId and SSM.StockManage = 0)) t1 on t1.ProdId = pi.id
	  -- LEFT JOIN dbo.ProdCadex AS PC WITH(NOLOCK) ON pi.Id = PC.ProdId AND PC.CalcuDate = @StockDate and PC.StockDate <=@StockDate
	  --WHERE PI.StockManageType = 0 AND PI.RecStatusId = 'VALID'
	  -- -- AND PC.StockDate <=@StockDate
	  --union all
	  --SELECT PI2.Id, ISNULL(PC2.CostDate, '1900-01-01')
	  --from ProdInfo AS PI2 WITH(NOLOCK)
	  -- INNER JOIN (SELECT DISTINCT DIPC.ProdId FROM dbo.DepotInfoProdCa AS DIPC
	  --   join dbo.DStoreDepot AS DSD WITH(NOLOCK) on DIPC.DepotId = DSD.DepotId and DSD.StoreId in (
	  --    SELECT SSM.StoreId FROM dbo.StoreStockManage AS SSM WITH(NOLOCK) where  SSM.StoreId=@storeId and SSM.StockManage = 1)) t2 on t2.ProdId = pI2.id
	  -- LEFT JOIN dbo.ProdCadex AS PC2 WITH(NOLOCK) ON PI2.Id = PC2.ProdId AND PC2.CalcuDate = @StockDate AND PC2.StockDate <=@StockDate
	  --WHERE PI2.StockManageType = 1 AND PI2.RecStatusId = 'VALID'
	 
	  
	   SELECT PI.Id,
	  CASE WHEN pc.CostDate > PC.StockDate THEN PC.[Price] 
	  WHEN pc.CostDate IS NOT NULL THEN PC.Price
	  WHEN ISNULL(PI.RecentPrice,'0.0') != 0 THEN PI.RecentPrice
	  ELSE ISNULL(PI.PrefPriceList, 0) END Price,
	  
	  pc.CostDate,PC.StockDate INTO #ProdTemp2
	  FROM #TEMP AS T WITH(NOLOCK)
	   INNER JOIN dbo.ProdInfo AS PI WITH(NOLOCK) ON T.ProdId = PI.Id
	   LEFT JOIN dbo.ProdCadex AS PC WITH(NOLOCK) ON pi.Id = PC.ProdId AND PC.CalcuDate = @StockDate and PC.StockDate <=@StockDate
 
  create index IX_ProdTemp_ProdId_CD_SD on #ProdTemp2 (Id,CostDate,StockDate) 

  CREATE TABLE #CostDate(CostDate DATE, ProdId VARCHAR(50))
  CREATE TABLE #MaxStockDate(CostDate DATE, ProdId VARCHAR(50),StockDate DATE)
  CREATE TABLE #StockAdjust(PriceDateTime DATETIME, ProdId VARCHAR(50))

  create index IX_CostDate_ProdId_CostDate on #CostDate (ProdId,CostDate)
  create index IX_MaxStockDate_ProdId_CD_Sd on #MaxStockDate (ProdId,CostDate,StockDate)
  create index IX_StockAdjust_ProdId_Pdt on #StockAdjust (ProdId,PriceDateTime)

  INSERT INTO #CostDate
  SELECT PT.CostDate , PT.Id FROM #ProdTemp2 PT 
--UNION ALL
--SELECT PC.CostDate, PC.ProdId FROM dbo.ProdCadex AS PC WHERE PC.CalcuDate < @StockDate AND PC.CostDate > @StockDate AND PC.StockDate <= @StockDate
--UNION ALL
--SELECT PC.CostDate, PC.ProdId FROM dbo.ProdCadex AS PC
--WHERE PC.CalcuDate = @StockDate AND NOT EXISTS(SELECT PC1.Id FROM dbo.ProdCadex AS PC1
-- WHERE PC.ProdId = PC1.ProdId AND PC1.CalcuDate < @StockDate AND PC.CostDate >= PC1.CostDate)
-- AND NOT EXISTS(SELECT PC2.Id FROM ProdCadex AS PC2 WHERE PC.Id = PC2.Id AND PC.StockDate <= @StockDate AND PC2.StockDate <= @StockDate)

  INSERT INTO #MaxStockDate
  SELECT PC.CostDate, PC.ProdId,PC.StockDate FROM dbo.ProdCadex AS PC WHERE PC.CalcuDate <= @StockDate
  AND NOT EXISTS(SELECT PC2.Id FROM dbo.ProdCadex AS PC2 WHERE PC.ProdId = PC2.ProdId AND PC2.CalcuDate <= @StockDate AND PC.StockDate < PC2.StockDate)
  INSERT INTO #StockAdjust
  SELECT MAX(SAD.PriceDateTime), PC.ProdId FROM dbo.StoreAdjustBill AS SAD 
  INNER JOIN dbo.StoreAdjustBillDetail AS SAD1 ON SAD.Id = SAD1.BillId 
  INNER JOIN #CostDate AS PC ON PC.prodId = SAD1.ProdId AND PC.CostDate <= SAD.PriceDateTime
  WHERE SAD.CheckDate <= @StockDate GROUP BY PC.ProdId
  --两表链接后获取
  SELECT SBM.Id, SBM.ProdId, SBM.CreateDate,  (CASE WHEN pc.CostDate >PC1.StockDate THEN 
		CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.Price ELSE SBM.Price END
		ELSE CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.Price ELSE SBM.Price END
		END) Price,
		CASE WHEN ISNULL(PC.CostDate, '1900-01-01') > ISNULL(PC1.StockDate, '1900-01-01') THEN
		CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN ISNULL(SBM.QtyBalance,0) + ISNULL(SBM.QtyOut,0) - ISNULL(SBM.QtyIn,0)
		ELSE 0 END
		ELSE CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN ISNULL(SBM.QtyBalance,0) + ISNULL(SBM.QtyOut,0) - ISNULL(SBM.QtyIn,0)
		ELSE 0 END
		END AS QtyStock, SBM.BarCode, SBM.PriceListId, SBM.StoreId, pc.CostDate, PC1.StockDate,0 AS Qty INTO #TempStockBatch
  FROM StockBatchInfoMa AS SBM WITH(NOLOCK)
  INNER JOIN (SELECT T.ProdId FROM #Temp2 t where t.StockManageType = 0
  union all  select t.ProdId from #Temp2 t where t.StockManageType = 1 and @IncludeZero = 1) t3 on SBM.ProdId = t3.ProdId
  LEFT JOIN dbo.ProdCadex AS PC ON SBM.ProdId = PC.ProdId AND PC.CalcuDate = @StockDate 
  AND SBM.CreateDate <= PC.CostDate
  LEFT JOIN dbo.ProdCadex AS PC1 ON SBM.ProdId = PC1.ProdId AND PC1.CalcuDate = @StockDate AND SBM.CreateDate <= PC1.StockDate
  LEFT JOIN #StockAdjust SA ON SBM.ProdId = SA.ProdId
  WHERE (@IncludeZero = 1 OR ISNULL(SBM.QtyBalance,0) + ISNULL(SBM.QtyOut,0) - ISNULL(SBM.QtyIn,0) > 0) AND SBM.CreateDate <= CAST(@StockDate AS DATETIME) + '23:59:59'
  --and PI.Id IN(SELECT StockDepot.ProdId FROM dbo.StockDepotCurrent AS StockDepot WITH(NOLOCK) where StockDepot.StoreId = @storeId)
 ORDER BY CreateDate DESC
 CREATE TABLE #StockBatchTemp(
		RowNum INT,
		Id VARCHAR(50),
		StoreId VARCHAR(50),
		ProdId VARCHAR(50),
		Price DECIMAL(18, 4),
		QtyStock DECIMAL(18, 4),
		Qty DECIMAL(18, 4),
		[BarCode] VARCHAR(50),
		PriceListId VARCHAR(50)
		)
  INSERT INTO #StockBatchTemp
  SELECT ROW_NUMBER() OVER (PARTITION BY ProdId ORDER BY CreateDate) AS RowNum, Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId
  FROM #TempStockBatch WITH(NOLOCK)
  WHERE #TempStockBatch.QtyStock <> 0
  INSERT INTO #StockBatchTemp
  SELECT ROW_NUMBER() OVER (PARTITION BY ProdId ORDER BY CreateDate) AS RowNum, Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId
  FROM #TempStockBatch WITH(NOLOCK) 
  WHERE #TempStockBatch.QtyStock = 0 AND #TempStockBatch.CostDate IS NULL AND #TempStockBatch.StockDate IS NOT null
  IF EXISTS (SELECT TOP 1 * FROM #StockBatchTemp WITH(NOLOCK) WHERE RowNum = 1)
  BEGIN
  INSERT INTO #StockBatchTemp SELECT 0, '', @storeId, Pr.Id,Pr.Price, 0, 0, ISNULL(Pr.BarCode1, ''), '' 
  FROM
  (SELECT PI.Id,PI.BarCode1,
	  CASE WHEN pc1.CostDate > PC1.StockDate THEN PC1.[Price] 
	  WHEN pc1.CostDate IS NOT NULL THEN PC1.Price
	  WHEN ISNULL(PI.RecentPrice,'0.0') != 0 THEN PI.RecentPrice
	  ELSE ISNULL(PI.PrefPriceList, 0) END Price
	  from #TEMP T WITH(NOLOCK)
	inner join ProdInfo PI WITH(NOLOCK)  ON T.ProdId = PI.Id
	LEFT JOIN dbo.ProdCadex AS PC1 WITH(NOLOCK) ON pi.Id = PC1.ProdId AND PC1.CalcuDate = @StockDate and PC1.StockDate <=@StockDate
  ) Pr
  WHERE Pr.Id NOT IN (SELECT ProdId FROM #StockBatchTemp WITH(NOLOCK) WHERE RowNum = 1)

  END

  SELECT Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId INTO #StockBatchTemp2 FROM #StockBatchTemp AS SBM WITH(NOLOCK)
  WHERE RowNum = 1 AND (SBM.QtyStock <> 0 OR (@IncludeZero = 1 AND SBM.QtyStock = 0))

  
  SELECT SBM.Id, SBM.ProdId,SBM.CreateDate,
  (CASE WHEN pc.CostDate > PC1.StockDate THEN
  CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.Price ELSE SBM.Price
  END ELSE
  CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.Price ELSE SBM.Price
  END END) Price,
  --CASE WHEN pc.Id > PC1.Id THEN
  -- CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn
  -- ELSE 0
  -- END ELSE
  -- CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn
  -- ELSE 0
  -- END END
  CASE WHEN pc.StockDate  > PC1.StockDate THEN
   CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn
   ELSE 0
   END ELSE

   CASE WHEN SBM.CreateDate > ISNULL(SA.PriceDateTime, '1900-01-01') THEN SBM.QtyBalance + SBM.QtyOut - SBM.QtyIn
   ELSE 0
   END END
  QtyStock,
  SBM.BarCode,SBM.PriceListId, SBM.StoreId,pc.CostDate,PC1.StockDate ,0 AS Qty INTO #TempStockBatch2
  FROM dbo.StockBatchInfoMa AS SBM WITH(NOLOCK) 
  INNER JOIN (SELECT T.ProdId FROM #Temp2 t where t.StockManageType = 1) pp on pp.ProdId = SBM.ProdId
  LEFT JOIN dbo.ProdCadex AS PC ON SBM.ProdId = PC.ProdId AND PC.CalcuDate = @StockDate  AND SBM.CreateDate <= PC.CostDate
  LEFT JOIN dbo.ProdCadex AS PC1 ON SBM.ProdId = PC1.ProdId  AND PC1.CalcuDate = @StockDate AND SBM.CreateDate <=PC1.StockDate 
  LEFT JOIN #StockAdjust SA ON SBM.ProdId = SA.ProdId
  WHERE  SBM.CreateDate <=CAST(@StockDate AS DATETIME) + '23:59:59'
  
  --and PI.Id IN(SELECT StockDepot.ProdId FROM dbo.StockDepotCurrent AS StockDepot WITH(NOLOCK) where StockDepot.StoreId = @storeId)
  ORDER BY  CreateDate DESC
  
  CREATE TABLE #StockBatchTemp3(
		RowNum INT,
		Id VARCHAR(50),
		StoreId VARCHAR(50),
		ProdId VARCHAR(50),
		Price DECIMAL(18, 4),
		QtyStock DECIMAL(18, 4),
		Qty DECIMAL(18, 4),
		[BarCode] VARCHAR(50),
		PriceListId VARCHAR(50)
		)
  INSERT INTO #StockBatchTemp3
  SELECT ROW_NUMBER() OVER (PARTITION BY ProdId ORDER BY CreateDate) AS RowNum, Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId
  FROM #TempStockBatch2 WITH(NOLOCK)
  WHERE #TempStockBatch2.QtyStock <> 0
  INSERT INTO #StockBatchTemp3
  SELECT ROW_NUMBER() OVER (PARTITION BY ProdId ORDER BY CreateDate) AS RowNum, Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId
  FROM #TempStockBatch2 WITH(NOLOCK) WHERE #TempStockBatch2.QtyStock = 0 AND #TempStockBatch2.CostDate IS NULL AND #TempStockBatch2.StockDate IS NOT null
  IF EXISTS (SELECT TOP 1 * FROM #StockBatchTemp3 WITH(NOLOCK) WHERE RowNum = 1)
  BEGIN

	INSERT INTO #StockBatchTemp3 SELECT 0, '', @storeId, Pr.Id,Pr.Price, 0, 0, ISNULL(Pr.BarCode1, ''), '' 
  FROM
  (SELECT PI.Id,PI.BarCode1,
	  CASE WHEN pc3.CostDate > PC3.StockDate THEN PC3.[Price] 
	  WHEN pc3.CostDate IS NOT NULL THEN PC3.Price
	  WHEN ISNULL(PI.RecentPrice,'0.0') != 0 THEN PI.RecentPrice
	  ELSE ISNULL(PI.PrefPriceList, 0) END Price
	  from #TEMP T WITH(NOLOCK)
	inner join ProdInfo PI WITH(NOLOCK)  ON T.ProdId = PI.Id
	LEFT JOIN dbo.ProdCadex AS PC3 WITH(NOLOCK) ON pi.Id = PC3.ProdId AND PC3.CalcuDate = @StockDate  and PC3.StockDate <=@StockDate
  ) Pr
  WHERE Pr.Id NOT IN (SELECT ProdId FROM #StockBatchTemp3 WITH(NOLOCK) WHERE RowNum = 1)
   
	
  END 

   
  SELECT Id, StoreId, ProdId, Price, QtyStock , Qty, BarCode, PriceListId INTO #StockBatchTemp4 FROM #StockBatchTemp3 AS SBM WITH(NOLOCK)
  WHERE RowNum = 1 AND (SBM.QtyStock <> 0 OR (@IncludeZero = 1 AND SBM.QtyStock = 0))
  
 
  SELECT SBM.* INTO #StockBatch FROM #StockBatchTemp2 AS SBM
 UNION
 SELECT SBM2.* FROM #StockBatchTemp4 AS SBM2 WITH(NOLOCK) WHERE SBM2.Id NOT IN(SELECT SBM3.Id FROM #StockBatchTemp2 SBM3)
  CREATE TABLE #StockBatchBarCode(BillId VARCHAR(50), ProdId VARCHAR(50), BarCode VARCHAR(50))
 --IF NOT EXISTS (SELECT TOP 1 * FROM PersonInfo AS PI WITH(NOLOCK) 
 -- INNER JOIN StoreEmployee AS SE WITH(NOLOCK) ON PI.Id = SE.PersonId
 -- INNER JOIN EmployeeGroup AS EG WITH(NOLOCK) ON SE.GroupId = EG.Id
 -- WHERE PI.Id != 'STOCKDEPOTCURRENT' AND PI.RecStatusId = 'VALID' AND SE.RecStatusId = 'VALID' AND EG.RecStatusId = 'VALID' AND SE.StoreId = @storeId
 -- --AND isnull(setting7,0) =1
 -- AND PI.Cuser = @QueryWord COLLATE Chinese_PRC_CI_AS)
 --BEGIN
 --INSERT INTO #StockBatchBarCode
 -- SELECT PI.Id, PI.ProdId, PI.BarCode1 FROM 
 -- (SELECT ProdId, MAX(Id) Id FROM StockBatchInfoMa WITH(NOLOCK) WHERE CreateDate <= CAST(@StockDate AS DATETIME) + '23:59:59'
 -- AND ProdId IN(SELECT StockDepot.ProdId FROM dbo.StockDepotCurrent AS StockDepot WITH(NOLOCK) where StockDepot.StoreId = @storeId)
 -- AND ProdId IN
 -- (SELECT SBM.ProdId FROM #StockBatch AS SBM WHERE SBM.QtyStock <> 0) GROUP BY ProdId) AS PI 
 -- DECLARE @Comma INT  DECLARE @Barcode VARCHAR(50) DECLARE @ProdId VARCHAR(50) 
 --   --SELECT  @barcodes = substring(@barcodes, @Comma-6, len(@barcodes)+6)
 --   DECLARE @countint int,@currentint int DELETE FROM dbo.StockBatchInfoMaShow WITH ( ROWLOCK ) WHERE StoreId = @storeId	
	--DECLARE CUR_BARCODE CURSOR FOR  
 --  SELECT BarCode,ProdId  
 --  FROM #StockBatchBarCode  	
 --  OPEN CUR_BARCODE 
 --  FETCH NEXT FROM  CUR_BARCODE  
 --  INTO @Barcode,@ProdId
 --  SELECT @countint=0,@currentint=0
 --  WHILE @@FETCH_STATUS = 0  
 --  BEGIN
 --     set @currentint=@countint%3  -- where BarCode = @Barcode;  
	--  if(@currentint=0)
	--	 insert into StockBatchInfoMaShow ( ProdId,StoreId,BarCode,BarCode2,BarCode3)
 --               select @ProdId Id,@storeId,
 --                  case when @currentint=0 and @Barcode <> '' then @Barcode else '' end b1 ,
 --                  '','';
 --               else if(@currentint=1) 
	--				 update StockBatchInfoMaShow set BarCode2 = (case when @currentint=1 
	--				 and @Barcode <> '' then @Barcode else '' end) where ProdId = @ProdId;
 --                   else	 update StockBatchInfoMaShow set BarCode3 = (case when @currentint=2 
 --                  and @Barcode <> '' then @Barcode else '' end) where ProdId = @ProdId;
	--  set @countint=@countint+1;
 --     FETCH NEXT FROM  CUR_BARCODE  
 --     INTO @Barcode,@ProdId
 --  END 
 --  CLOSE CUR_BARCODE  
 --  DEALLOCATE CUR_BARCODE 
 --   END 
 -- ELSE 
 --  BEGIN
	--			     insert into StockBatchInfoMaShow ( ProdId,StoreId,BarCode,BarCode2,BarCode3)
 --                               select @ProdId Id,@storeId,'',
 --                                  '','';
 --  END 
 CREATE TABLE #SBT4 (Id  VARCHAR(50) ,[StoreId]  VARCHAR(50),[ProdId] VARCHAR(50),[Price] DECIMAL(18,2),[QtyStock] DECIMAL(18,2),[Qty] DECIMAL(18,2),[BarCode] VARCHAR(50),[PriceListId] VARCHAR(50))
CREATE INDEX IDX_SBT4 ON #SBT4 (ProdId)
INSERT INTO #SBT4
SELECT DISTINCT SBT3.Id, SBT3.StoreId, SBT3.ProdId, SBT3.Price, SBT3.QtyStock, SBT3.Qty, CASE WHEN ISNULL(SBT4.BarCode, '') <> '' THEN SBT4.BarCode ELSE ISNULL(FL.PLU, '') END AS BarCode, SBT3.PriceListId
FROM #StockBatch SBT3 WITH(NOLOCK) 
LEFT JOIN dbo.StockBatchInfoMaShow AS SBT4 WITH(NOLOCK) ON SBT4.ProdId = SBT3.ProdId
LEFT JOIN dbo.DMemberLinkie AS DML WITH(NOLOCK) ON DML.PushID <> '' and DML.PushID = SBT4.BarCode and  DML.MemberInfoId = @QueryWord COLLATE Chinese_PRC_CI_AS
LEFT JOIN dbo.FLoyaltyProductLinkie AS FL WITH(NOLOCK) ON DML.PushID = FL.LinkieId and FL.ProdId = SBT3.ProdId
WHERE SBT3.QtyStock > 0 OR (@IncludeZero = 1 AND SBT3.QtyStock = 0)
 IF(LTRIM(RTRIM(@queryWordLike)) = '')
 BEGIN
 SELECT SBT3.*, PrefixCode, SpecJoin,PI.BigUnit,PI.SmallUnitScaleFactor, PI.Unit, PI.BigUnit, ISNULL(PI.StockManageType, 0) StockManageType,ISNULL(PS.ArmSoftStatus, 0) ArmSoftStatus,PI.Name + PI.Namespell AS NameSpell,ISNULL(ISSC.Status,0) as Status
 FROM #SBT4 SBT3 WITH(NOLOCK)
 LEFT JOIN dbo.ProdInfo AS PI WITH(NOLOCK) ON SBT3.ProdId = PI.Id
LEFT JOIN dbo.ProdSaleControl AS PS WITH(NOLOCK) ON PI.Id = PS.ProdId AND PS.StoreId = @storeId
LEFT JOIN dbo.ItemsSyncStatusControl  ISSC WITH(NOLOCK) ON ISSC.ItemsSyncStatusId=PS.ArmSoftStatus
 --WHERE SBT3.ProdId IN (SELECT ProdId FROM #CostDate WITH(NOLOCK) WHERE CostDate = @StockDate) OR SBT3.Qty <> 0
 END
 ELSE
 BEGIN 
       SELECT SBT3.*, PrefixCode, SpecJoin,PI.BigUnit,PI.SmallUnitScaleFactor, PI.Unit, PI.BigUnit, ISNULL(PI.StockManageType, 0) StockManageType,ISNULL(PS.ArmSoftStatus, 0) ArmSoftStatus ,( PI.Name +
       PI.Namespell ) AS NameSpell,ISNULL(ISSC.Status,0) as Status
 FROM #SBT4 SBT3 WITH(NOLOCK)
 LEFT JOIN dbo.ProdInfo AS PI WITH(NOLOCK) ON SBT3.ProdId = PI.Id
LEFT JOIN dbo.ProdSaleControl AS PS WITH(NOLOCK) ON PI.Id = PS.ProdId AND PS.StoreId = @storeId
LEFT JOIN dbo.ItemsSyncStatusControl  ISSC WITH(NOLOCK) ON ISSC.ItemsSyncStatusId=PS.ArmSoftStatus
  WHERE PI.BarCode1 = @queryWordLike OR PI.PrefixCodeNoBr =@QueryWord  OR PI.Namespell = @QueryWord 
 END
 DROP TABLE #StockBatch
 DROP TABLE #StockBatchTemp
 DROP TABLE #StockBatchTemp3
 DROP TABLE #StockBatchTemp2
 DROP TABLE #StockBatchTemp4
 DROP TABLE #TempStockBatch
 DROP TABLE #TempStockBatch2
 DROP TABLE #SBT4
 IF OBJECT_ID('tempdb..#t1') IS NOT NULL DROP TABLE #t1
 DROP TABLE #StockBatchBarCode
END 
go 
-----函数结束"
                }
                );
            //V3_8_1_3_21
            _proclist.Add(
                new ProcedureInfo()
                {
                    ExecuteIndex = 3,
                    ProcName = "VersionInfo_GetByVersionNo",
                    SupportSystems = new[]{ProductType.Workstation,ProductType.Custom,ProductType.WIN7Online
                              ,ProductType.SVCMobile,ProductType.MChannel,ProductType.OfflineDB,ProductType.Manager,ProductType.AliPayMobile,ProductType.WIN10},
                    CreateSQL = @"IF OBJECT_ID('VersionInfo_GetByVersionNo') IS NOT NULL 
    DROP PROC VersionInfo_GetByVersionNo
GO
CREATE PROC VersionInfo_GetByVersionNo
    (
      @VersionNo VARCHAR(200)
    )
AS
    SELECT  V.[VersionNo] ,
            V.[BuildNum] ,
            V.[ReleaseDate] ,
            V.[DataSql] ,
            V.[ProgGzUrl] ,
            V.[ProgMd5] ,
            V.[ProgEntrance] ,
            V.[DataMd5] ,
            RIGHT(V.[VersionNo], LEN(V.[VersionNo])
                  - CHARINDEX('_', V.[VersionNo])) AS PreInstallPostfix ,
            Comment.ResTreeId AS CommentLinkId
    FROM    dbo.[VersionInfo] V
            LEFT JOIN ( SELECT TOP 1
                                *
                        FROM    dbo.ResTree
                        WHERE   ResTypeId = 'C'
                      ) Comment ON V.[VersionNo] = Comment.ResName COLLATE Chinese_PRC_CI_AS
    WHERE   V.[VersionNo] = @VersionNo
GO "
                }
                );
            //V3_8_1_2
            _proclist.Add(
                new ProcedureInfo()
                {
                    ExecuteIndex = 4,
                    ProcName = "TrigProc_UpdateForDelAssistMemLinkie",
                    SupportSystems =new[]{ProductType.WIN7Online,ProductType.WIN10,ProductType.OfflineDB,ProductType.SVCMobile,ProductType.MChannel},
                    CreateSQL = @"IF OBJECT_ID('TrigProc_UpdateForDelAssistMemLinkie')IS NOT NULL
BEGIN
	 DROP PROC dbo.TrigProc_UpdateForDelAssistMemLinkie;
END
 GO
   CREATE  PROCEDURE dbo.TrigProc_UpdateForDelAssistMemLinkie (@delpholist dbo.NVarCharType readonly) 
     WITH  RECOMPILE
    AS 
    BEGIN
	update  ALMc
	set ALMc.RecStatusId=(case when D.Id is null then 'VALID' else D.Id end) 
	from AssistMemberMail ALMc
	join @delpholist dt on dt.value= ALMc.Value
	left join DMemberInfo d on ALMc.value=D.PushID	 
	where ALMc.MemberInfoTypeId='LINKIE'
    END
   GO "
                }
                );
           

        }

        /// <summary>
        /// Shared access point to the catalogue built by the static initializer. Every read returns
        /// the same object, so all callers work on one list and see the same entry order and
        /// duplicates.
        /// </summary>
        public static ProcDefinitions Instance
        {
            // Returns the field directly, with no lazy creation or locking. This works because the
            // runtime assigns a static field before it can first be read.
            get { return _instance; }
        }

        /// <summary>
        /// Exposes the catalogue in the order the constructor added it, duplicates included, with
        /// no filtering by ProductType or ExecuteIndex.
        /// </summary>
        public List<ProcedureInfo> Procdures
        {
            // Hands back the live List, not a copy. Any Add, Remove or Sort done by a caller
            // changes what every later reader of Instance.Procdures sees. Nothing here coordinates
            // changes made from several threads at once.
            get { return _proclist; }
        }
    }
}
