/*
 * Routes send requests to a provider according to the SmsTerrace setting of the shared
 * SendSmsHelper.smsSender, read again on every call. KLT goes to KLTService and QF2 goes to
 * QF2Service. For QF2, the voice flag chooses voice delivery for immediate sends only; scheduled
 * sends never consult it. Any other platform value skips the registration and credential checks
 * and returns State false with a fixed Msg.
 */
using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Models;
using Tiger.NewHandler;
using System.Runtime.CompilerServices;

namespace Tiger.MiddleWare.Service.SmsService
{
    public class SmsSendService : MiddleWareBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override W82RetMsg SendSms(string branchNo, string terminalNo, string mobileNo, string sms)
        {
            var smsSenderServiceBase = SendSmsHelper.smsSender.SmsTerrace;
            if (smsSenderServiceBase == SmsTerrace.KLT)
            {
                return KLTService.SendSms(branchNo, terminalNo, mobileNo, sms);
            }
            if (smsSenderServiceBase == SmsTerrace.QF2)
            {
                if (SendSmsHelper.smsSender.IsSendVoiceMessage)
                {
                    return QF2Service.SendVoiceSms(branchNo, terminalNo, mobileNo, sms);
                }
                return QF2Service.SendSms(branchNo, terminalNo, mobileNo, sms);
            }
            // Unlike the provider services, this fallback runs no registration check, so the
            // caller is never validated on this path.
            var w82RetMsg = new W82RetMsg();
            w82RetMsg.State = false;
            w82RetMsg.Msg = "成功";
            return w82RetMsg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override W82RetMsg SendSmsOfDate(string branchNo, string terminalNo, string mobileNo, string date, string time, string sms)
        {
            var smsSenderServiceBase = SendSmsHelper.smsSender.SmsTerrace;
            if (smsSenderServiceBase == SmsTerrace.KLT)
            {
                return KLTService.SendSmsOfDate(branchNo, terminalNo, mobileNo, date, time, sms);
            }
            if (smsSenderServiceBase == SmsTerrace.QF2)
            {
                // QF2 scheduled sends ignore IsSendVoiceMessage, so a voice configuration still
                // sends a scheduled text.
                return QF2Service.SendSmsOfDate(branchNo, terminalNo, mobileNo, date, time, sms);
            }
            var w82RetMsg = new W82RetMsg();
            w82RetMsg.State = false;
            w82RetMsg.Msg = "成功";
            return w82RetMsg;
        }
    }

}
