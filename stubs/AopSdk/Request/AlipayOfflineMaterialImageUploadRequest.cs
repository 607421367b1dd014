// Stands in for Aop.Api.Request.AlipayOfflineMaterialImageUploadRequest of the Alipay SDK (AopSdk).
using System.Collections.Generic;
using Aop.Api.Response;
using Aop.Api.Util;

namespace Aop.Api.Request
{
    /// <summary>
    /// Uploads a shop image (alipay.offline.material.image.upload). The client of this stand-in
    /// posts form fields only, so the type and name go out and the file itself does not.
    /// </summary>
    public class AlipayOfflineMaterialImageUploadRequest : IAopRequest<AlipayOfflineMaterialImageUploadResponse>
    {
        public string ImageType { get; set; }

        public string ImageName { get; set; }

        public FileItem ImageContent { get; set; }

        public string GetApiName()
        {
            return "alipay.offline.material.image.upload";
        }

        public IDictionary<string, string> GetParameters()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("image_type", ImageType);
            parameters.Add("image_name", ImageName);
            return parameters;
        }
    }
}
