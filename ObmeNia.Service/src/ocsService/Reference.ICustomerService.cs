namespace ObmeNia.Service.ocsService {
    using System.Data;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ocsService.ICustomerService")]
    public interface ICustomerService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/Test", ReplyAction="http://tempuri.org/ICustomerService/TestResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean Test();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CreateCustomer", ReplyAction="http://tempuri.org/ICustomerService/CreateCustomerResponse")]
        ObmeNia.Service.ocsService.CSResponseOfint CreateCustomer(ObmeNia.Service.ocsService.customer_info cus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/ModifyCustomer", ReplyAction="http://tempuri.org/ICustomerService/ModifyCustomerResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean ModifyCustomer(ObmeNia.Service.ocsService.customer_info cus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetCustomer", ReplyAction="http://tempuri.org/ICustomerService/GetCustomerResponse")]
        ObmeNia.Service.ocsService.CSResponseOfcustomer_infoKAoO8uje GetCustomer(int cus_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetCustomers", ReplyAction="http://tempuri.org/ICustomerService/GetCustomersResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfcustomer_infoKAoO8uje GetCustomers(ObmeNia.Service.ocsService.CustomerFilter CustomerFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/DeleteCustomer", ReplyAction="http://tempuri.org/ICustomerService/DeleteCustomerResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean DeleteCustomer(int cus_id, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CreateProduct", ReplyAction="http://tempuri.org/ICustomerService/CreateProductResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean CreateProduct(ObmeNia.Service.ocsService.product_info pro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/ModifyProduct", ReplyAction="http://tempuri.org/ICustomerService/ModifyProductResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean ModifyProduct(ObmeNia.Service.ocsService.product_info pro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetProduct", ReplyAction="http://tempuri.org/ICustomerService/GetProductResponse")]
        ObmeNia.Service.ocsService.CSResponseOfproduct_infoKAoO8uje GetProduct(string product_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetProducts", ReplyAction="http://tempuri.org/ICustomerService/GetProductsResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfproduct_infoKAoO8uje GetProducts(ObmeNia.Service.ocsService.ProductFilter ProductFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/DeleteProduct", ReplyAction="http://tempuri.org/ICustomerService/DeleteProductResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean DeleteProduct(string product_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CreateProductEdition", ReplyAction="http://tempuri.org/ICustomerService/CreateProductEditionResponse")]
        ObmeNia.Service.ocsService.CSResponseOfint CreateProductEdition(ObmeNia.Service.ocsService.product_edtion_info proEdition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/ModifyProductEdition", ReplyAction="http://tempuri.org/ICustomerService/ModifyProductEditionResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean ModifyProductEdition(ObmeNia.Service.ocsService.product_edtion_info proEdition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CreateProductComponent", ReplyAction="http://tempuri.org/ICustomerService/CreateProductComponentResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean CreateProductComponent(ObmeNia.Service.ocsService.product_component proComponent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/ModifyProductComponent", ReplyAction="http://tempuri.org/ICustomerService/ModifyProductComponentResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean ModifyProductComponent(ObmeNia.Service.ocsService.product_component proComponent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CreateProductPackage", ReplyAction="http://tempuri.org/ICustomerService/CreateProductPackageResponse")]
        ObmeNia.Service.ocsService.CSResponseOfint CreateProductPackage(ObmeNia.Service.ocsService.product_package proPackage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/DeleteProductPackage", ReplyAction="http://tempuri.org/ICustomerService/DeleteProductPackageResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean DeleteProductPackage(int id, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/ModifyProductPackage", ReplyAction="http://tempuri.org/ICustomerService/ModifyProductPackageResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean ModifyProductPackage(ObmeNia.Service.ocsService.product_package proPackage, bool saveContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetFileSize", ReplyAction="http://tempuri.org/ICustomerService/GetFileSizeResponse")]
        long GetFileSize(int package_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/FindPackageId", ReplyAction="http://tempuri.org/ICustomerService/FindPackageIdResponse")]
        ObmeNia.Service.ocsService.CSResponseOfproduct_packageKAoO8uje FindPackageId(string product_id, int edition_id, string component_id, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetPackage", ReplyAction="http://tempuri.org/ICustomerService/GetPackageResponse")]
        ObmeNia.Service.ocsService.CSResponseOfproduct_packageKAoO8uje GetPackage(int com_no);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UploadPackage", ReplyAction="http://tempuri.org/ICustomerService/UploadPackageResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean UploadPackage(ObmeNia.Service.ocsService.product_package proPackage, byte[] fileBytes, int length, ref string fileName, bool isEnd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/DownloadProductPackage", ReplyAction="http://tempuri.org/ICustomerService/DownloadProductPackageResponse")]
        ObmeNia.Service.ocsService.CSResponseOfbase64Binary DownloadProductPackage(int package_id, int offset, int dlfReadKB, ref int length);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CreateCusDbAddress", ReplyAction="http://tempuri.org/ICustomerService/CreateCusDbAddressResponse")]
        ObmeNia.Service.ocsService.CSResponseOfint CreateCusDbAddress(ObmeNia.Service.ocsService.cus_db_address cusdbaddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/ModifyCusDbAddress", ReplyAction="http://tempuri.org/ICustomerService/ModifyCusDbAddressResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean ModifyCusDbAddress(ObmeNia.Service.ocsService.cus_db_address cusdbaddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetCustomerDBAddress", ReplyAction="http://tempuri.org/ICustomerService/GetCustomerDBAddressResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfcus_db_addressKAoO8uje GetCustomerDBAddress(int cus_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/DeleteCustomerDBAddress", ReplyAction="http://tempuri.org/ICustomerService/DeleteCustomerDBAddressResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean DeleteCustomerDBAddress(int cust_id, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetServerDeployInstance", ReplyAction="http://tempuri.org/ICustomerService/GetServerDeployInstanceResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfserver_deploy_instanceKAoO8uje GetServerDeployInstance(string server_name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UpdateServerDeployInstance", ReplyAction="http://tempuri.org/ICustomerService/UpdateServerDeployInstanceResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean UpdateServerDeployInstance(ObmeNia.Service.ocsService.server_deploy_instance[] entitys);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetServers", ReplyAction="http://tempuri.org/ICustomerService/GetServersResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfserver_infoKAoO8uje GetServers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CreateServer", ReplyAction="http://tempuri.org/ICustomerService/CreateServerResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean CreateServer(ObmeNia.Service.ocsService.server_info server_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/ModifyServer", ReplyAction="http://tempuri.org/ICustomerService/ModifyServerResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean ModifyServer(ObmeNia.Service.ocsService.server_info server_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/DeleteServer", ReplyAction="http://tempuri.org/ICustomerService/DeleteServerResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean DeleteServer(string id, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetServerDeployInstances", ReplyAction="http://tempuri.org/ICustomerService/GetServerDeployInstancesResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfServerDeployInstanceQueryResKAoO8uje GetServerDeployInstances(ObmeNia.Service.ocsService.ServerDeployInstanceFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetPurhaseRecords", ReplyAction="http://tempuri.org/ICustomerService/GetPurhaseRecordsResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfCustomerPurProductKAoO8uje GetPurhaseRecords(int cus_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetPurhaseRecord", ReplyAction="http://tempuri.org/ICustomerService/GetPurhaseRecordResponse")]
        ObmeNia.Service.ocsService.CSResponseOfcurrent_purchased_productKAoO8uje GetPurhaseRecord(int cus_id, int edition_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/AddServerDeployInstance", ReplyAction="http://tempuri.org/ICustomerService/AddServerDeployInstanceResponse")]
        ObmeNia.Service.ocsService.CSResponseOfint AddServerDeployInstance(ObmeNia.Service.ocsService.server_deploy_instance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UpdateAppStatus", ReplyAction="http://tempuri.org/ICustomerService/UpdateAppStatusResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean UpdateAppStatus(int keyNo, ObmeNia.Service.ocsService.AppInstanceStatus status, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UpdateAppVersion", ReplyAction="http://tempuri.org/ICustomerService/UpdateAppVersionResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean UpdateAppVersion(int keyNo, string newversion, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetProductEdition", ReplyAction="http://tempuri.org/ICustomerService/GetProductEditionResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfProductEditonInfoKAoO8uje GetProductEdition();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CustomerRegisterProduct", ReplyAction="http://tempuri.org/ICustomerService/CustomerRegisterProductResponse")]
        ObmeNia.Service.ocsService.CSResponseOfint CustomerRegisterProduct(ObmeNia.Service.ocsService.current_purchased_product entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetUsers", ReplyAction="http://tempuri.org/ICustomerService/GetUsersResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfsys_userKAoO8uje GetUsers(ObmeNia.Service.ocsService.sys_user filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CreateUser", ReplyAction="http://tempuri.org/ICustomerService/CreateUserResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean CreateUser(ObmeNia.Service.ocsService.sys_user user_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/ModifyUser", ReplyAction="http://tempuri.org/ICustomerService/ModifyUserResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean ModifyUser(ObmeNia.Service.ocsService.sys_user user_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/DeleteUser", ReplyAction="http://tempuri.org/ICustomerService/DeleteUserResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean DeleteUser(string userId, [System.ServiceModel.MessageParameterAttribute(Name="userID")] string userID1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UserLogin", ReplyAction="http://tempuri.org/ICustomerService/UserLoginResponse")]
        ObmeNia.Service.ocsService.CSResponseOfsys_userKAoO8uje UserLogin(string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetAccountInfoByWeiXin", ReplyAction="http://tempuri.org/ICustomerService/GetAccountInfoByWeiXinResponse")]
        ObmeNia.Service.ocsService.CSResponseOfcus_weixin_accountKAoO8uje GetAccountInfoByWeiXin(string open_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/BindWeixinAccount", ReplyAction="http://tempuri.org/ICustomerService/BindWeixinAccountResponse")]
        ObmeNia.Service.ocsService.CSResponseOfcus_weixin_accountKAoO8uje BindWeixinAccount(string mainsoft_serial_no, string open_id, string user_no);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/MrpBindWeixinAccount", ReplyAction="http://tempuri.org/ICustomerService/MrpBindWeixinAccountResponse")]
        ObmeNia.Service.ocsService.CSResponseOfcus_weixin_accountKAoO8uje MrpBindWeixinAccount(string edition_serial_no, string open_id, string user_no);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UnBundWeiXinAccount", ReplyAction="http://tempuri.org/ICustomerService/UnBundWeiXinAccountResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean UnBundWeiXinAccount(string open_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetOrgnizations", ReplyAction="http://tempuri.org/ICustomerService/GetOrgnizationsResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfOrgnizationKAoO8uje GetOrgnizations(System.Nullable<System.DateTime> previousUpdateTime, string systemCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetOrgnizationJson", ReplyAction="http://tempuri.org/ICustomerService/GetOrgnizationJsonResponse")]
        ObmeNia.Service.ocsService.CSResponseOfstring GetOrgnizationJson(System.Nullable<System.DateTime> previousUpdateTime, string systemCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CheckCustomer", ReplyAction="http://tempuri.org/ICustomerService/CheckCustomerResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean CheckCustomer(int cus_id, string userID, ObmeNia.Service.ocsService.CheckStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetSysConfig", ReplyAction="http://tempuri.org/ICustomerService/GetSysConfigResponse")]
        ObmeNia.Service.ocsService.CSResponseOfsys_configKAoO8uje GetSysConfig(ObmeNia.Service.ocsService.SystemConfig systemConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UpdateSysConfig", ReplyAction="http://tempuri.org/ICustomerService/UpdateSysConfigResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean UpdateSysConfig(ObmeNia.Service.ocsService.sys_config sys_config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetWSCEditions", ReplyAction="http://tempuri.org/ICustomerService/GetWSCEditionsResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfproduct_edtion_infoKAoO8uje GetWSCEditions(string[] edition_flag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetEditionVersions", ReplyAction="http://tempuri.org/ICustomerService/GetEditionVersionsResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfstringuHEDJ7Dj GetEditionVersions(int editionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/BatchUpdateWebAppVersion", ReplyAction="http://tempuri.org/ICustomerService/BatchUpdateWebAppVersionResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean BatchUpdateWebAppVersion(string version, int[] webApps, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetRoles", ReplyAction="http://tempuri.org/ICustomerService/GetRolesResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfsys_roleKAoO8uje GetRoles(ObmeNia.Service.ocsService.sys_role filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CreateRole", ReplyAction="http://tempuri.org/ICustomerService/CreateRoleResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean CreateRole(ObmeNia.Service.ocsService.sys_role sys_role);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/ModifyRole", ReplyAction="http://tempuri.org/ICustomerService/ModifyRoleResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean ModifyRole(ObmeNia.Service.ocsService.sys_role sys_role);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/DeleteRole", ReplyAction="http://tempuri.org/ICustomerService/DeleteRoleResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean DeleteRole(string role_id, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetCustomerRegisterRecords", ReplyAction="http://tempuri.org/ICustomerService/GetCustomerRegisterRecordsResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfCustomerRegisterQueryResKAoO8uje GetCustomerRegisterRecords(ObmeNia.Service.ocsService.CustomerRegisterFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CheckCustomerRegister", ReplyAction="http://tempuri.org/ICustomerService/CheckCustomerRegisterResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean CheckCustomerRegister(int com_no, string userID, ObmeNia.Service.ocsService.CheckStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetCustomerRegisterDelayRecords", ReplyAction="http://tempuri.org/ICustomerService/GetCustomerRegisterDelayRecordsResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfCustomerRegisterDelayQueryResKAoO8uje GetCustomerRegisterDelayRecords(ObmeNia.Service.ocsService.CustomerRegisterDelayFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/RegditDelayAdd", ReplyAction="http://tempuri.org/ICustomerService/RegditDelayAddResponse")]
        ObmeNia.Service.ocsService.CSResponseOfcurrent_purchased_product_historyKAoO8uje RegditDelayAdd(ObmeNia.Service.ocsService.current_purchased_product_history entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CheckCustomerRegisterDelay", ReplyAction="http://tempuri.org/ICustomerService/CheckCustomerRegisterDelayResponse")]
        ObmeNia.Service.ocsService.CSResponseOfCustomerRegisterDelayQueryResKAoO8uje CheckCustomerRegisterDelay(int key_no, string userID, ObmeNia.Service.ocsService.CheckStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetSystime", ReplyAction="http://tempuri.org/ICustomerService/GetSystimeResponse")]
        ObmeNia.Service.ocsService.CSResponseOfdateTime GetSystime();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetComponentVersionPackages", ReplyAction="http://tempuri.org/ICustomerService/GetComponentVersionPackagesResponse")]
        ObmeNia.Service.ocsService.CSResponseOfArrayOfComponentVersionPackageResKAoO8uje GetComponentVersionPackages(ObmeNia.Service.ocsService.ComponentVersionPackageFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UpdateUserGridSetup", ReplyAction="http://tempuri.org/ICustomerService/UpdateUserGridSetupResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean UpdateUserGridSetup(ObmeNia.Service.ocsService.sys_user_grid[] gridConfigs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetDynamicDataTableToBytes", ReplyAction="http://tempuri.org/ICustomerService/GetDynamicDataTableToBytesResponse")]
        ObmeNia.Service.ocsService.CSResponseOfbase64Binary GetDynamicDataTableToBytes(string sql, string tableName);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetDynamicDataTable", ReplyAction="http://tempuri.org/ICustomerService/GetDynamicDataTableResponse")]
        ObmeNia.Service.ocsService.CSResponseOfDataTableymujubN2 GetDynamicDataTable(string sql, string tableName);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetFieldValue", ReplyAction="http://tempuri.org/ICustomerService/GetFieldValueResponse")]
        ObmeNia.Service.ocsService.CSResponseOfstring GetFieldValue(string tableName, string fieldName, string conditon);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetFieldsValue", ReplyAction="http://tempuri.org/ICustomerService/GetFieldsValueResponse")]
        ObmeNia.Service.ocsService.CSResponseOfDataTableymujubN2 GetFieldsValue(string tableName, string[] fields, string condition);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/SaveDataTable", ReplyAction="http://tempuri.org/ICustomerService/SaveDataTableResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean SaveDataTable(System.Data.DataTable dt, string[] executeSql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetDataTable", ReplyAction="http://tempuri.org/ICustomerService/GetDataTableResponse")]
        ObmeNia.Service.ocsService.CSResponseOfDataTableymujubN2 GetDataTable(string tableName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/UpdateDataSet", ReplyAction="http://tempuri.org/ICustomerService/UpdateDataSetResponse")]
        ObmeNia.Service.ocsService.CSResponseOfboolean UpdateDataSet(System.Data.DataSet ds, string[] executeSql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetDataSetByArrayTableName", ReplyAction="http://tempuri.org/ICustomerService/GetDataSetByArrayTableNameResponse")]
        ObmeNia.Service.ocsService.CSResponseOfDataSetymujubN2 GetDataSetByArrayTableName(string[] arrayTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/GetDataSetByArraySQL", ReplyAction="http://tempuri.org/ICustomerService/GetDataSetByArraySQLResponse")]
        ObmeNia.Service.ocsService.CSResponseOfDataSetymujubN2 GetDataSetByArraySQL(string[] arrayTable, string[] sqlArray);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PermitStatus", Namespace="http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public enum PermitStatus : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Formal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Trial = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseCode", Namespace="http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public enum ResponseCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthError = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataValidateError = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApplicationError = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemConfig", Namespace="http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public enum SystemConfig : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateImmediately = 1,
    }
}
