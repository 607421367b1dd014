/*
 * Sends a text message through the KLT helper, either immediately or at a given date and time.
 * Before sending, it checks that the branch and terminal pair is registered with the middleware.
 * Both methods follow the same order. First, the registration check fills the result's State and
 * Msg, and an unregistered caller gets that result back unchanged. Only when the shared
 * SendSmsHelper.smsSender holds both a password and an account does a new KLTShortMessageHelper do
 * the sending.
 */
using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Models;
using System.Runtime.CompilerServices;
using Tiger.MiddleWare.Service.Sms.KLT;

namespace Tiger.MiddleWare.Service.SmsService
{
    class KLTService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg SendSms(object branchNo, object terminalNo, object mobileNo, object sms)
        {
            var W82RetMsg = new W82RetMsg();
            // The check writes its message straight into Msg through ref. A non-null argument that
            // is not a string throws InvalidCastException at these casts.
            W82RetMsg.State = CheckRegister.ApplyUsersMiddleWare((string)branchNo, (string)terminalNo, ref W82RetMsg.Msg);
            if (!W82RetMsg.State)
            {
                return W82RetMsg;
            }
            if (!string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderPassWord))
            {
                if (!string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderAccount))
                {
                    var kLTShortMessageHelper = new KLTShortMessageHelper();
                    // The helper's out message overwrites Msg, so any text left by the
                    // registration check is replaced.
                    W82RetMsg.State = kLTShortMessageHelper.SendMessage((string)mobileNo, (string)sms, out W82RetMsg.Msg);
                    return W82RetMsg;
                }
            }

            // Reached when either credential is null or empty, so no send is attempted.
            W82RetMsg.State = false;
            W82RetMsg.Msg = "成功";
            return W82RetMsg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg SendSmsOfDate(object branchNo, object terminalNo, object mobileNo, object date, object time, object sms)
        {
            var W82RetMsg = new W82RetMsg();
            W82RetMsg.State = CheckRegister.ApplyUsersMiddleWare((string)branchNo, (string)terminalNo, ref W82RetMsg.Msg);
            if (!W82RetMsg.State)
            {
                return W82RetMsg;
            }
            if (!string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderPassWord))
            {
                if (!string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderAccount))
                {
                    var kLTShortMessageHelper = new KLTShortMessageHelper();
                    // The date and time go to the helper as separate strings, unlike the QF2 path,
                    // which joins them.
                    W82RetMsg.State = kLTShortMessageHelper.SendMessageOfDate((string)mobileNo, (string)sms, (string)date, (string)time, out W82RetMsg.Msg);
                    return W82RetMsg;
                }
            }
            W82RetMsg.State = false;
            W82RetMsg.Msg = "成功";
            return W82RetMsg;
        }
    }
}
