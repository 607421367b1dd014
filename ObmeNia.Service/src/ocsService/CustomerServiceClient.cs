namespace ObmeNia.Service.ocsService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerServiceClient : System.ServiceModel.ClientBase<ICustomerService>, ICustomerService {
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerServiceClient() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean Test() {
            return base.Channel.Test();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfint CreateCustomer(ObmeNia.Service.ocsService.customer_info cus) {
            return base.Channel.CreateCustomer(cus);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean ModifyCustomer(ObmeNia.Service.ocsService.customer_info cus) {
            return base.Channel.ModifyCustomer(cus);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfcustomer_infoKAoO8uje GetCustomer(int cus_id) {
            return base.Channel.GetCustomer(cus_id);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfcustomer_infoKAoO8uje GetCustomers(ObmeNia.Service.ocsService.CustomerFilter CustomerFilter) {
            return base.Channel.GetCustomers(CustomerFilter);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean DeleteCustomer(int cus_id, string userID) {
            return base.Channel.DeleteCustomer(cus_id, userID);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean CreateProduct(ObmeNia.Service.ocsService.product_info pro) {
            return base.Channel.CreateProduct(pro);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean ModifyProduct(ObmeNia.Service.ocsService.product_info pro) {
            return base.Channel.ModifyProduct(pro);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfproduct_infoKAoO8uje GetProduct(string product_id) {
            return base.Channel.GetProduct(product_id);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfproduct_infoKAoO8uje GetProducts(ObmeNia.Service.ocsService.ProductFilter ProductFilter) {
            return base.Channel.GetProducts(ProductFilter);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean DeleteProduct(string product_id) {
            return base.Channel.DeleteProduct(product_id);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfint CreateProductEdition(ObmeNia.Service.ocsService.product_edtion_info proEdition) {
            return base.Channel.CreateProductEdition(proEdition);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean ModifyProductEdition(ObmeNia.Service.ocsService.product_edtion_info proEdition) {
            return base.Channel.ModifyProductEdition(proEdition);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean CreateProductComponent(ObmeNia.Service.ocsService.product_component proComponent) {
            return base.Channel.CreateProductComponent(proComponent);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean ModifyProductComponent(ObmeNia.Service.ocsService.product_component proComponent) {
            return base.Channel.ModifyProductComponent(proComponent);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfint CreateProductPackage(ObmeNia.Service.ocsService.product_package proPackage) {
            return base.Channel.CreateProductPackage(proPackage);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean DeleteProductPackage(int id, string userID) {
            return base.Channel.DeleteProductPackage(id, userID);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean ModifyProductPackage(ObmeNia.Service.ocsService.product_package proPackage, bool saveContent) {
            return base.Channel.ModifyProductPackage(proPackage, saveContent);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public long GetFileSize(int package_id) {
            return base.Channel.GetFileSize(package_id);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfproduct_packageKAoO8uje FindPackageId(string product_id, int edition_id, string component_id, string version) {
            return base.Channel.FindPackageId(product_id, edition_id, component_id, version);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfproduct_packageKAoO8uje GetPackage(int com_no) {
            return base.Channel.GetPackage(com_no);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean UploadPackage(ObmeNia.Service.ocsService.product_package proPackage, byte[] fileBytes, int length, ref string fileName, bool isEnd) {
            return base.Channel.UploadPackage(proPackage, fileBytes, length, ref fileName, isEnd);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfbase64Binary DownloadProductPackage(int package_id, int offset, int dlfReadKB, ref int length) {
            return base.Channel.DownloadProductPackage(package_id, offset, dlfReadKB, ref length);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfint CreateCusDbAddress(ObmeNia.Service.ocsService.cus_db_address cusdbaddress) {
            return base.Channel.CreateCusDbAddress(cusdbaddress);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean ModifyCusDbAddress(ObmeNia.Service.ocsService.cus_db_address cusdbaddress) {
            return base.Channel.ModifyCusDbAddress(cusdbaddress);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfcus_db_addressKAoO8uje GetCustomerDBAddress(int cus_id) {
            return base.Channel.GetCustomerDBAddress(cus_id);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean DeleteCustomerDBAddress(int cust_id, string userID) {
            return base.Channel.DeleteCustomerDBAddress(cust_id, userID);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfserver_deploy_instanceKAoO8uje GetServerDeployInstance(string server_name) {
            return base.Channel.GetServerDeployInstance(server_name);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean UpdateServerDeployInstance(ObmeNia.Service.ocsService.server_deploy_instance[] entitys) {
            return base.Channel.UpdateServerDeployInstance(entitys);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfserver_infoKAoO8uje GetServers() {
            return base.Channel.GetServers();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean CreateServer(ObmeNia.Service.ocsService.server_info server_info) {
            return base.Channel.CreateServer(server_info);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean ModifyServer(ObmeNia.Service.ocsService.server_info server_info) {
            return base.Channel.ModifyServer(server_info);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean DeleteServer(string id, string userID) {
            return base.Channel.DeleteServer(id, userID);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfServerDeployInstanceQueryResKAoO8uje GetServerDeployInstances(ObmeNia.Service.ocsService.ServerDeployInstanceFilter filter) {
            return base.Channel.GetServerDeployInstances(filter);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfCustomerPurProductKAoO8uje GetPurhaseRecords(int cus_id) {
            return base.Channel.GetPurhaseRecords(cus_id);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfcurrent_purchased_productKAoO8uje GetPurhaseRecord(int cus_id, int edition_id) {
            return base.Channel.GetPurhaseRecord(cus_id, edition_id);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfint AddServerDeployInstance(ObmeNia.Service.ocsService.server_deploy_instance entity) {
            return base.Channel.AddServerDeployInstance(entity);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean UpdateAppStatus(int keyNo, ObmeNia.Service.ocsService.AppInstanceStatus status, string userID) {
            return base.Channel.UpdateAppStatus(keyNo, status, userID);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean UpdateAppVersion(int keyNo, string newversion, string userID) {
            return base.Channel.UpdateAppVersion(keyNo, newversion, userID);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfProductEditonInfoKAoO8uje GetProductEdition() {
            return base.Channel.GetProductEdition();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfint CustomerRegisterProduct(ObmeNia.Service.ocsService.current_purchased_product entity) {
            return base.Channel.CustomerRegisterProduct(entity);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfsys_userKAoO8uje GetUsers(ObmeNia.Service.ocsService.sys_user filter) {
            return base.Channel.GetUsers(filter);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean CreateUser(ObmeNia.Service.ocsService.sys_user user_info) {
            return base.Channel.CreateUser(user_info);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean ModifyUser(ObmeNia.Service.ocsService.sys_user user_info) {
            return base.Channel.ModifyUser(user_info);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean DeleteUser(string userId, string userID1) {
            return base.Channel.DeleteUser(userId, userID1);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfsys_userKAoO8uje UserLogin(string userId, string password) {
            return base.Channel.UserLogin(userId, password);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfcus_weixin_accountKAoO8uje GetAccountInfoByWeiXin(string open_id) {
            return base.Channel.GetAccountInfoByWeiXin(open_id);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfcus_weixin_accountKAoO8uje BindWeixinAccount(string mainsoft_serial_no, string open_id, string user_no) {
            return base.Channel.BindWeixinAccount(mainsoft_serial_no, open_id, user_no);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfcus_weixin_accountKAoO8uje MrpBindWeixinAccount(string edition_serial_no, string open_id, string user_no) {
            return base.Channel.MrpBindWeixinAccount(edition_serial_no, open_id, user_no);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean UnBundWeiXinAccount(string open_id) {
            return base.Channel.UnBundWeiXinAccount(open_id);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfOrgnizationKAoO8uje GetOrgnizations(System.Nullable<System.DateTime> previousUpdateTime, string systemCode) {
            return base.Channel.GetOrgnizations(previousUpdateTime, systemCode);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfstring GetOrgnizationJson(System.Nullable<System.DateTime> previousUpdateTime, string systemCode) {
            return base.Channel.GetOrgnizationJson(previousUpdateTime, systemCode);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean CheckCustomer(int cus_id, string userID, ObmeNia.Service.ocsService.CheckStatus status) {
            return base.Channel.CheckCustomer(cus_id, userID, status);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfsys_configKAoO8uje GetSysConfig(ObmeNia.Service.ocsService.SystemConfig systemConfig) {
            return base.Channel.GetSysConfig(systemConfig);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean UpdateSysConfig(ObmeNia.Service.ocsService.sys_config sys_config) {
            return base.Channel.UpdateSysConfig(sys_config);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfproduct_edtion_infoKAoO8uje GetWSCEditions(string[] edition_flag) {
            return base.Channel.GetWSCEditions(edition_flag);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfstringuHEDJ7Dj GetEditionVersions(int editionID) {
            return base.Channel.GetEditionVersions(editionID);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean BatchUpdateWebAppVersion(string version, int[] webApps, string userID) {
            return base.Channel.BatchUpdateWebAppVersion(version, webApps, userID);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfsys_roleKAoO8uje GetRoles(ObmeNia.Service.ocsService.sys_role filter) {
            return base.Channel.GetRoles(filter);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean CreateRole(ObmeNia.Service.ocsService.sys_role sys_role) {
            return base.Channel.CreateRole(sys_role);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean ModifyRole(ObmeNia.Service.ocsService.sys_role sys_role) {
            return base.Channel.ModifyRole(sys_role);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean DeleteRole(string role_id, string userID) {
            return base.Channel.DeleteRole(role_id, userID);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfCustomerRegisterQueryResKAoO8uje GetCustomerRegisterRecords(ObmeNia.Service.ocsService.CustomerRegisterFilter filter) {
            return base.Channel.GetCustomerRegisterRecords(filter);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean CheckCustomerRegister(int com_no, string userID, ObmeNia.Service.ocsService.CheckStatus status) {
            return base.Channel.CheckCustomerRegister(com_no, userID, status);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfCustomerRegisterDelayQueryResKAoO8uje GetCustomerRegisterDelayRecords(ObmeNia.Service.ocsService.CustomerRegisterDelayFilter filter) {
            return base.Channel.GetCustomerRegisterDelayRecords(filter);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfcurrent_purchased_product_historyKAoO8uje RegditDelayAdd(ObmeNia.Service.ocsService.current_purchased_product_history entity) {
            return base.Channel.RegditDelayAdd(entity);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfCustomerRegisterDelayQueryResKAoO8uje CheckCustomerRegisterDelay(int key_no, string userID, ObmeNia.Service.ocsService.CheckStatus status) {
            return base.Channel.CheckCustomerRegisterDelay(key_no, userID, status);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfdateTime GetSystime() {
            return base.Channel.GetSystime();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfArrayOfComponentVersionPackageResKAoO8uje GetComponentVersionPackages(ObmeNia.Service.ocsService.ComponentVersionPackageFilter filter) {
            return base.Channel.GetComponentVersionPackages(filter);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean UpdateUserGridSetup(ObmeNia.Service.ocsService.sys_user_grid[] gridConfigs) {
            return base.Channel.UpdateUserGridSetup(gridConfigs);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfbase64Binary GetDynamicDataTableToBytes(string sql, string tableName) {
            return base.Channel.GetDynamicDataTableToBytes(sql, tableName);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfDataTableymujubN2 GetDynamicDataTable(string sql, string tableName) {
            return base.Channel.GetDynamicDataTable(sql, tableName);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfstring GetFieldValue(string tableName, string fieldName, string conditon) {
            return base.Channel.GetFieldValue(tableName, fieldName, conditon);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfDataTableymujubN2 GetFieldsValue(string tableName, string[] fields, string condition) {
            return base.Channel.GetFieldsValue(tableName, fields, condition);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean SaveDataTable(System.Data.DataTable dt, string[] executeSql) {
            return base.Channel.SaveDataTable(dt, executeSql);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfDataTableymujubN2 GetDataTable(string tableName) {
            return base.Channel.GetDataTable(tableName);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfboolean UpdateDataSet(System.Data.DataSet ds, string[] executeSql) {
            return base.Channel.UpdateDataSet(ds, executeSql);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfDataSetymujubN2 GetDataSetByArrayTableName(string[] arrayTable) {
            return base.Channel.GetDataSetByArrayTableName(arrayTable);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObmeNia.Service.ocsService.CSResponseOfDataSetymujubN2 GetDataSetByArraySQL(string[] arrayTable, string[] sqlArray) {
            return base.Channel.GetDataSetByArraySQL(arrayTable, sqlArray);
        }
    }
}
