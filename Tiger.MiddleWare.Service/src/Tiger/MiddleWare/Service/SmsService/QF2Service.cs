/*
 * Sends plain, scheduled or voice messages through QFSms2Service once the branch and terminal pair
 * passes the middleware registration check. Each method builds a fresh W82RetMsg, lets
 * CheckRegister.ApplyUsersMiddleWare set its State and Msg, and returns early when that check
 * fails. If the shared SendSmsHelper.smsSender has both a password and an account, a new
 * QFSms2Service performs the send. Its boolean and out message then become the result; otherwise
 * State is false with a fixed Msg text.
 */
using System;
using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.Sms.QF;
using System.Runtime.CompilerServices;

namespace Tiger.MiddleWare.Service.SmsService
{
    class QF2Service
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg SendSms(object branchNo, object terminalNo, object mobileNo, object sms)
        {
            W82RetMsg W82RetMsg;
            W82RetMsg = new W82RetMsg();
            // Msg is passed by ref so the registration check can report why it refused.
            W82RetMsg.State = CheckRegister.ApplyUsersMiddleWare((string)branchNo, (string)terminalNo, ref W82RetMsg.Msg);
            if (!W82RetMsg.State)
            {
                return W82RetMsg;
            }
            if (!string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderPassWord) && !string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderAccount))
            {
                var QFSms2Service = new QFSms2Service();

                // The third argument is the schedule slot. It is empty here, whereas SendSmsOfDate
                // passes its combined date and time, so this call sends without a schedule.
                bool State = QFSms2Service.SendMessage((string)mobileNo, (string)sms, "", out W82RetMsg.Msg);
                W82RetMsg.State = State;
                return W82RetMsg;
            }
            else
            {
                W82RetMsg.State = false;
                // Either credential being null or empty ends here, with no provider call made.
                W82RetMsg.Msg = "成功";
                return W82RetMsg;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg SendVoiceSms(object branchNo, object terminalNo, object mobileNo, object sms)
        {
            W82RetMsg W82RetMsg;
            W82RetMsg = new W82RetMsg();
            W82RetMsg.State = CheckRegister.ApplyUsersMiddleWare((string)branchNo, (string)terminalNo, ref W82RetMsg.Msg);
            if (!W82RetMsg.State)
            {
                return W82RetMsg;
            }
            if (!string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderPassWord) && !string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderAccount))
            {
                var QFSms2Service = new QFSms2Service();
                // Voice sending takes only the number and the text; no schedule argument exists
                // for it.
                bool State = QFSms2Service.SendVoiceMessage((string)mobileNo, (string)sms, out W82RetMsg.Msg);
                W82RetMsg.State = State;
                return W82RetMsg;
            }
            else
            {
                W82RetMsg.State = false;
                W82RetMsg.Msg = "成功";
                return W82RetMsg;
            }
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
            if (!string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderPassWord) && !string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderAccount))
            {
                var QFSms2Service = new QFSms2Service();
                // The schedule string is the trimmed date, one space, then the time untrimmed. For
                // example, date " d " and time "t" give "d t". A null date throws
                // NullReferenceException at Trim.
                var State = QFSms2Service.SendMessage((string)mobileNo, (string)sms, string.Concat(((string)date).Trim(), " ", (string)time), out W82RetMsg.Msg);
                W82RetMsg.State = State;
                return W82RetMsg;
            }
            W82RetMsg.State = false;
            W82RetMsg.Msg = "成功";
            return W82RetMsg;
        }
    }
}
