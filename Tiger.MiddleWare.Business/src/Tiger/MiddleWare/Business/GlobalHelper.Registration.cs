/*
 * Validates licensing data for the middleware. It checks an encrypted trial record for a
 * still-valid expiry date, and checks whether a stored serial number and registration code match.
 * The three serial-check methods rebuild the registration code expected for a serial by digit
 * arithmetic and compare it with the supplied one. Two of them include a trailing five-character
 * serial block, and the self-POS variant uses the whole serial without it. Any index or parse
 * exception inside a check turns into a false or null result rather than escaping.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Tiger.Utility;
using Tiger.Utility.Product;
using Tiger.MiddleWare.Models;
using Global.Definition;

namespace Tiger.MiddleWare.Business
{
    public partial class GlobalHelper
    {
        public TigerDataHelper TigerDataHelper
        {
            get { return _TigerDataHelper; }
        }

        public TigerYunDogHelper TigerYunDogHelper
        {
            get { return _TigerYunDogHelper; }
        }


        /// <summary>
        /// 软件体验是否到期
        /// </summary>
        public SoftDelayInfo CheckSoftDelayInfo(string encryptedData)
        {
            if (string.IsNullOrEmpty(encryptedData))
                return null;
            // Decryption runs outside the try block, so its exceptions reach the caller. The split
            // fields are read by position: 0 is the customer name, 1 is the print title and 3 is
            // the expiry date.
            string[] dataArr = SecurityHelper.Decrypt(encryptedData).Split(new char[] { '|' });

            SoftDelayInfo _SoftDelayInfo = new SoftDelayInfo();
            try
            {
                // Fewer than four fields makes an index lookup throw, and the catch below turns
                // that into null.
                SetCustomerName(_SoftDelayInfo, TrimEndChars(dataArr[0], new char[0]));
                SetPosPrintTitle(_SoftDelayInfo, TrimEndChars(dataArr[1], new char[0]));
                SetLicenseCount(_SoftDelayInfo, 1000);
                DateTime time = new DateTime(2000, 1, 1);
                // If parsing fails, TryParse overwrites time with DateTime.MinValue rather than
                // keeping the initial value, so the record is then treated as expired.
                DateTime.TryParse(dataArr[3], out time);
                // The accepted window is today through today plus 30 days, inclusive. A date five
                // days in the past returns null, and so does a date 40 days ahead, which means the
                // local clock or the record is off.
                if (time < DateTime.Now.Date)
                {
                    return null;
                }
                if (DateTime.Now.Date.AddDays(30) < time)//本地时间判断是否完全出错。
                {
                    return null;
                }
                SetLimitedDate(_SoftDelayInfo, time);
            }
            catch
            {
                return null;
            }
            return _SoftDelayInfo;
        }

        /// <summary>
        /// 判断软件是否注册
        /// </summary>
        public CheckRegistionResult1 CheckSoftRegistion(MiddleWareArgs args)
        {
            // Both stored values are looked up for the product type derived from args, and each
            // lookup passes the same config key.
            Object registerNo = GetValueAddRegisterNo(GetDBHelper(), GetProductType(GetProduct(args)), TigerEntityData.SysConfigKeyData.RegisterNo);

            return CheckValueAddRegistration(GetValueAddSerialNo(GetDBHelper(), GetProductType(GetProduct(args)), TigerEntityData.SysConfigKeyData.RegisterNo), Convert.ToString(registerNo));
        }

        /// <summary>
        /// 确认序列号与识别码是否匹配
        /// </summary>
        public bool CheckSerailRegister(string serialNo, string rigeterNo, ref Message msg)
        {
            try
            {
                long valueSeg = 0;
                //*********************获取值1**********************
                string tempString = serialNo.Substring(serialNo.Length - 5, 5);
                if (!ContainsText(tempString, "1234"))
                {
                    AppendMessage(msg, "密钥验证错误，请联系TG客服人员。");
                    return false;
                }
                tempString = tempString.Substring(1, 4);
                string serialHead = serialNo.Substring(0, serialNo.Length - 5);

                // Each of the four suffix characters adds a value times 100^(i+1). Letters count
                // as 10 and up, so 'A' at i=2 adds 10 × 100^3 = 10,000,000. Other characters use
                // their StrToDigit value.
                for (int i = 0; i < 4; i++)
                {
                    if (tempString.ToArray()[i] >= 'A')
                    {
                        valueSeg = valueSeg + Convert.ToInt64((tempString.ToArray()[i] - 'A' + 10) * Math.Pow(100, i + 1));
                    }
                    else
                    {
                        valueSeg = valueSeg + Convert.ToInt64(Utility.Product.ConvertDataHelper.StrToDigit(tempString.Substring(i, 1)) * Math.Pow(100, i + 1));
                    }
                }

                //截取识别码特征值
                int rigeterNoLastChar1 = (int)Utility.Product.ConvertDataHelper.StrToDigit(rigeterNo.Substring(3, 1)) - 2;
                int rigeterNoLastChar2 = (int)Utility.Product.ConvertDataHelper.StrToDigit(rigeterNo.Substring(7, 1)) - 6;
                // The registration digits at index 3 and index 7 are shifted by -2 and -6 and
                // wrapped into 0–9. For example, '1' becomes -1 and then 9, and '8' becomes 2.
                int featureFirst = rigeterNoLastChar1 < 0 ? rigeterNoLastChar1 + 10 : rigeterNoLastChar1;
                int featureSecond = rigeterNoLastChar2 < 0 ? rigeterNoLastChar2 + 10 : rigeterNoLastChar2;
                // The digit at Length-5 is joined with the two features. For '0','9','2' this
                // gives "092", and uint conversion drops the leading zero, giving 92.
                uint valueSickete = Convert.ToUInt32(rigeterNo.Substring(rigeterNo.Length - 5, 1) + featureFirst.ToString() + featureSecond.ToString());    //序列号间值。

                // PadLeft restores the dropped zero, so first is "0". firstTimes = (9+2)%10 = 1
                // and lastTimes = (2+6)%10 = 8, which reproduce the original index-3 and index-7
                // digits.
                string padded = (valueSickete).ToString().PadLeft(3, '0');//填充左字符补齐三位
                string first = padded.Substring(0, 1);
                int firstNum = ((int)Utility.Product.ConvertDataHelper.StrToDigit(padded.Substring(1, 1)) + 2) % 10;
                string firstTimes = firstNum.ToString();
                firstNum = ((int)Utility.Product.ConvertDataHelper.StrToDigit(padded.Substring(2, 1)) + 6) % 10;
                string lastTimes = firstNum.ToString();

                //********************获取值2*************************
                uint gValue = Convert.ToUInt32(serialHead.Substring(1, 2) + valueSickete.ToString());//序列码与序列值运算
                long valueFirst = (int)Utility.Product.ConvertDataHelper.StrToDigit(serialHead.Substring(3, 4)) + gValue;
                // The second segment takes four characters from index 8 when the head is longer
                // than 12, otherwise everything from index 8 on. A head shorter than 8 throws and
                // returns false.
                long valueSec = (int)Utility.Product.ConvertDataHelper.StrToDigit(serialHead.Substring(8, serialHead.Length > 12 ? 4 : serialHead.Length - 8)) + gValue;

                long square = (valueFirst + valueSec + 5) * (valueFirst + valueSec + 5);
                square = square + 333 + valueSeg;

                // For squares under 11 digits, padding fixes the layout. After reversing, the
                // first three characters and the remaining eight land in known slots.
                string squareString = square.ToString().PadLeft(11, '0');//填充左字符补齐11位,如果不补后面拆分会有问题
                squareString = new string(squareString.Reverse().ToArray());
                // Serial characters 5, 7 and 9, reversed, become the first three characters of the
                // expected code.
                string mark = serialHead.Substring(5, 1) + serialHead.Substring(7, 1) + serialHead.Substring(9, 1);
                mark = new string(mark.Reverse().ToArray());

                // The layout places firstTimes at index 3 and lastTimes at index 7, matching the
                // positions the features were read from. With an 11-digit square, first lands at
                // index 16, which is Length-5 of the final 21 characters, the position the middle
                // digit came from.
                string valueCheck = mark + firstTimes + squareString.Substring(0, 3) + lastTimes + squareString.Substring(3, squareString.Length - 3);
                if (first != "")
                {
                    valueCheck = valueCheck + first;
                }
                // The code must end with the same four suffix characters the serial carried.
                valueCheck = valueCheck + tempString;

                if (StringEquals(valueCheck, rigeterNo))
                {
                    return true;
                }
                else
                {
                    AppendMessage(msg, "密钥验证错误，请联系TG客服人员。");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended to the user message together with the error text.
                AppendMessage(msg, "密钥验证错误，请联系TG客服人员。" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 确认序列号与识别码是否匹配
        /// </summary>
        public bool CheckSerailRegisterBySelfPos(string serialNo, string rigeterNo, ref Message msg)
        {
            try
            {
                //截取识别码特征值
                int rigeterNoLastChar1 = (int)Utility.Product.ConvertDataHelper.StrToDigit(rigeterNo.Substring(3, 1)) - 2;
                int rigeterNoLastChar2 = (int)Utility.Product.ConvertDataHelper.StrToDigit(rigeterNo.Substring(7, 1)) - 6;
                int featureFirst = rigeterNoLastChar1 < 0 ? rigeterNoLastChar1 + 10 : rigeterNoLastChar1;
                int featureSecond = rigeterNoLastChar2 < 0 ? rigeterNoLastChar2 + 10 : rigeterNoLastChar2;
                uint valueSickete = Convert.ToUInt32(rigeterNo.Substring(rigeterNo.Length - 5, 1) + featureFirst.ToString() + featureSecond.ToString());    //序列号间值。

                string tempString = (valueSickete).ToString().PadLeft(3, '0');//填充左字符补齐三位

                string first = tempString.Substring(0, 1);
                int firstNum = ((int)Utility.Product.ConvertDataHelper.StrToDigit(tempString.Substring(1, 1)) + 2) % 10;
                string firstTimes = firstNum.ToString();
                firstNum = ((int)Utility.Product.ConvertDataHelper.StrToDigit(tempString.Substring(2, 1)) + 6) % 10;
                string lastTimes = firstNum.ToString();

                uint gValue = Convert.ToUInt32(serialNo.Substring(1, 2) + valueSickete.ToString());//序列码与序列值运算
                // valueSeg is the first segment plus gValue here, not the suffix-weighted sum used
                // by the other overloads.
                long valueSeg = (int)Utility.Product.ConvertDataHelper.StrToDigit(serialNo.Substring(3, 4)) + gValue;
                long valueSec = (int)Utility.Product.ConvertDataHelper.StrToDigit(serialNo.Substring(8, serialNo.Length > 12 ? 4 : serialNo.Length - 8)) + gValue;

                long square = (valueSeg + valueSec + 5) * (valueSeg + valueSec + 5);
                square += 333;

                tempString = square.ToString().PadLeft(11, '0');//填充左字符补齐11位,如果不补后面拆分会有问题
                tempString = new string(tempString.Reverse().ToArray());
                // The mark positions index the full serial, so a serial shorter than 10 characters
                // throws and fails.
                string mark = serialNo.Substring(5, 1) + serialNo.Substring(7, 1) + serialNo.Substring(9, 1);
                mark = new string(mark.Reverse().ToArray());

                string valueCheck = mark + firstTimes + tempString.Substring(0, 3) + lastTimes + tempString.Substring(3, tempString.Length - 3);
                if (first != "")
                {
                    valueCheck = valueCheck + first;
                }

                if (StringEquals(valueCheck, rigeterNo))
                {
                    return true;
                }
                else
                {
                    AppendMessage(msg, "密钥验证错误，请联系TG客服人员。");
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppendMessage(msg, "密钥验证错误，请联系TG客服人员。" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 确认序列号与识别码是否匹配
        /// </summary>
        public bool CheckSerailRegister(string serialNo, string rigeterNo, ref int num)
        {
            try
            {
                long valueSeg = 0;
                //*********************获取值1**********************
                string tempString = serialNo.Substring(serialNo.Length - 5, 5);
                if (!ContainsText(tempString, "1234"))
                {
                    // Only the missing marker and exceptions are logged; a plain mismatch further
                    // down returns false silently.
                    WriterErrorLogToDataBase(Global.Definition.Extension.NotRegistered, "密钥验证错误，请联系TG客服人员。");
                    return false;
                }
                tempString = tempString.Substring(1, 4);
                string serialHead = serialNo.Substring(0, serialNo.Length - 5);

                for (int i = 0; i < 4; i++)
                {
                    if (tempString.ToArray()[i] >= 'A')
                    {
                        valueSeg = valueSeg + Convert.ToInt64((tempString.ToArray()[i] - 'A' + 10) * Math.Pow(100, i + 1));
                    }
                    else
                    {
                        valueSeg = valueSeg + Convert.ToInt64(Utility.Product.ConvertDataHelper.StrToDigit(tempString.Substring(i, 1)) * Math.Pow(100, i + 1));
                    }
                }

                //截取识别码特征值
                int rigeterNoLastChar1 = (int)Utility.Product.ConvertDataHelper.StrToDigit(rigeterNo.Substring(3, 1)) - 2;
                int rigeterNoLastChar2 = (int)Utility.Product.ConvertDataHelper.StrToDigit(rigeterNo.Substring(7, 1)) - 6;
                int featureFirst = rigeterNoLastChar1 < 0 ? rigeterNoLastChar1 + 10 : rigeterNoLastChar1;
                int featureSecond = rigeterNoLastChar2 < 0 ? rigeterNoLastChar2 + 10 : rigeterNoLastChar2;
                // Here the middle value is parsed with StrToDigit into an int rather than with
                // Convert.ToUInt32.
                int valueSickete = (int)Utility.Product.ConvertDataHelper.StrToDigit(rigeterNo.Substring(rigeterNo.Length - 5, 1) + featureFirst.ToString() + featureSecond.ToString());    //序列号间值。
                // num is assigned before the remaining steps, so the caller receives the middle
                // value even when the comparison later fails or a later step throws.
                num = valueSickete;

                string padded = (valueSickete).ToString().PadLeft(3, '0');//填充左字符补齐三位
                string first = padded.Substring(0, 1);
                int firstNum = ((int)Utility.Product.ConvertDataHelper.StrToDigit(padded.Substring(1, 1)) + 2) % 10;
                string firstTimes = firstNum.ToString();
                firstNum = ((int)Utility.Product.ConvertDataHelper.StrToDigit(padded.Substring(2, 1)) + 6) % 10;
                string lastTimes = firstNum.ToString();

                //********************获取值2*************************
                int gValue = (int)Utility.Product.ConvertDataHelper.StrToDigit(serialHead.Substring(1, 2) + valueSickete.ToString());//序列码与序列值运算
                long valueFirst = (int)Utility.Product.ConvertDataHelper.StrToDigit(serialHead.Substring(3, 4)) + gValue;
                long valueSec = (int)Utility.Product.ConvertDataHelper.StrToDigit(serialHead.Substring(8, serialHead.Length > 12 ? 4 : serialHead.Length - 8)) + gValue;

                long square = (valueFirst + valueSec + 5) * (valueFirst + valueSec + 5);
                square = square + 333 + valueSeg;

                string squareString = square.ToString().PadLeft(11, '0');//填充左字符补齐11位,如果不补后面拆分会有问题
                squareString = new string(squareString.Reverse().ToArray());
                string mark = serialHead.Substring(5, 1) + serialHead.Substring(7, 1) + serialHead.Substring(9, 1);
                mark = new string(mark.Reverse().ToArray());

                string valueCheck = mark + firstTimes + squareString.Substring(0, 3) + lastTimes + squareString.Substring(3, squareString.Length - 3);
                if (first != "")
                {
                    valueCheck = valueCheck + first;
                }
                valueCheck = valueCheck + tempString;

                if (StringEquals(valueCheck, rigeterNo))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under a fixed category string, unlike the marker failure
                // above, which uses the not-registered extension code.
                WriterErrorLogToDataBase("[Global]", "密钥验证错误，请联系TG客服人员。" + ex.ToString());
                return false;
            }
        }
    }
}
