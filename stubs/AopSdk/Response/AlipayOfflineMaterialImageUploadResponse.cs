// Stands in for Aop.Api.Response.AlipayOfflineMaterialImageUploadResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.material.image.upload.
    /// </summary>
    public class AlipayOfflineMaterialImageUploadResponse : AopResponse
    {
        [JsonProperty("image_id")]
        public string ImageId { get; set; }
    }
}
