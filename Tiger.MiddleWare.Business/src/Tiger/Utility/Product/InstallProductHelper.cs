using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Tiger.Utility.Product
{
    /// <summary>
    /// 已安装产品: the products an installer recorded under Software\AppName\InstalledProducts,
    /// one value per product code holding its expiry date.
    /// </summary>
    public static class InstallProductHelper
    {
        public static List<ProductInfo> GetRealInstalledProducts()
        {
            List<ProductInfo> result = new List<ProductInfo>();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\" + RegistryKeyUtility.AppName + @"\InstalledProducts"))
            {
                if (key == null)
                {
                    return result;
                }
                foreach (ProductInfo product in ProductUtility.GetAllProducts())
                {
                    DateTime expiry;
                    if (DateTime.TryParse(key.GetValue(product.ProductCode) as string, out expiry))
                    {
                        product.ExpiryDate = expiry;
                        result.Add(product);
                    }
                }
            }
            return result;
        }
    }
}
