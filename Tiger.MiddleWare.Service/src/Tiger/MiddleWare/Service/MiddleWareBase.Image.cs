using System;
using System.Net;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        /// <summary>
        /// 审方图片：按 URL 下载图片。
        /// </summary>
        /// <param name="key">图片地址</param>
        private static W82RetItemImageMsg TestGetImage(string key)
        {
            W82RetItemImageMsg msg = new W82RetItemImageMsg();
            try
            {
                using (WebClient client = new WebClient())
                {
                    msg.Image1Value = client.DownloadData(key);
                }
                msg.ExistsImage = msg.Image1Value != null && msg.Image1Value.Length > 0;
                msg.State = true;
                msg.Message = "获取成功";
            }
            catch (Exception ex)
            {
                msg.State = false;
                msg.Message = ex.Message;
            }
            return msg;
        }

        /// <summary>
        /// 审方图片：图片以 base64 文字传来，还原成字节。
        /// </summary>
        /// <param name="key">图片的 base64 文字</param>
        private static W82RetItemImageMsg TestReadXML(string key)
        {
            W82RetItemImageMsg msg = new W82RetItemImageMsg();
            try
            {
                msg.Image1Value = Convert.FromBase64String(key);
                msg.ExistsImage = msg.Image1Value.Length > 0;
                msg.State = true;
                msg.Message = "获取成功";
            }
            catch (Exception ex)
            {
                msg.State = false;
                msg.Message = ex.Message;
            }
            return msg;
        }
    }
}
