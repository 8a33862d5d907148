/*
 * Spells a decimal amount in Chinese financial numerals, with no state kept between calls.
 * ConvertSum formats the amount to two decimals and splits it at the point. It sends the integer
 * part to ConvertInt and the fractional digits to ConvertPoint. ConvertInt cuts the integer digits
 * into four-digit groups from the right and spells each group with Convert2Jin, which dispatches
 * by length to the digit converters built on NumberFormat. It then joins the groups with 万 and 亿.
 * Every stage cleans up runs of 零 by string replacement, so the order of those replacements
 * matters.
 */
using System;

namespace TeltaBex
{
    public class ConvertMoney
    {
        //转换钱
        public string ConvertSum(decimal _money)
        {
            // The "0.00" format always gives two fractional digits, so ConvertPoint normally
            // receives exactly two characters.
            string MONEYSTR = _money.ToString("0.00");
            string[] strList = MONEYSTR.Split('.');
            // The limit keeps the integer part to at most 12 digits, the most that ConvertInt's
            // 亿/万/unit grouping handles.
            if (_money > 999999999999.99M)
                return "翻译文字超出最大程度";

            string returnStr;
            // With no '.' in the formatted text, only the integer part is spelled.
            if (strList.Length == 1)
                returnStr = ConvertInt(strList[0]);
            else
                returnStr = ConvertInt(strList[0]) + ConvertPoint(strList[1]);
            return returnStr;
        }

        //转换整数
        private string ConvertInt(string MONEYSTR)
        {
            string _ReturnStr = "";
            string _sPart = "";
            int _len = MONEYSTR.Length;

            // Groups are taken from the right: for "123456789", the unit group is "6789", the 万
            // group is "2345" and the 亿 group is "1".
            if (_len <= 4)
            {
                _ReturnStr = Convert2Jin(MONEYSTR);
            }
            else if (_len <= 8)
            {
                _sPart = MONEYSTR.Substring(_len - 4, 4);
                _ReturnStr = Convert2Jin(_sPart);
                _sPart = MONEYSTR.Substring(0, _len - 4);
                string _sWan = Convert2Jin(_sPart);
                // Example 10005: the low group "0005" spells as 零伍 and the high group "1" as 壹,
                // giving 壹万零伍.
                _ReturnStr = _sWan + "万" + _ReturnStr;
                _ReturnStr = _ReturnStr.Replace("零零", "零");
            }
            else if (_len <= 12)
            {
                _sPart = MONEYSTR.Substring(_len - 4, 4);
                _ReturnStr = Convert2Jin(_sPart);
                _sPart = MONEYSTR.Substring(_len - 8, 4);
                _ReturnStr = Convert2Jin(_sPart) + "万" + _ReturnStr;
                _sPart = MONEYSTR.Substring(0, _len - 8);
                string _sYi = Convert2Jin(_sPart);
                _ReturnStr = _sYi + "亿" + _ReturnStr;
                // An all-zero 万 group spells as 零, so 100000000 first reads 壹亿零万零. These
                // replacements reduce it to 壹亿零, and the trailing-zero step below turns that into
                // 壹亿.
                _ReturnStr = _ReturnStr.Replace("零亿", "亿");
                _ReturnStr = _ReturnStr.Replace("零万", "零");
                _ReturnStr = _ReturnStr.Replace("零零", "零");
                _ReturnStr = _ReturnStr.Replace("零零", "零");
            }

            int _retLen = _ReturnStr.Length;
            // A one-character result, such as 零 for zero, has no trailing pair to trim.
            if (_retLen < 2)
                return _ReturnStr;

            // Drops a 零 left at the end after a unit. Example 100000: 壹十 + 万 + 零 gives 壹十万零, which
            // becomes 壹十万.
            string _sLast = _ReturnStr.Substring(_retLen - 2, 2);
            if (_sLast == "百零")
                _ReturnStr = _ReturnStr.Substring(0, _retLen - 2) + "百";
            else if (_sLast == "千零")
                _ReturnStr = _ReturnStr.Substring(0, _retLen - 2) + "千";
            else if (_sLast == "万零")
                _ReturnStr = _ReturnStr.Substring(0, _retLen - 2) + "万";
            else if (_sLast == "亿零")
                _ReturnStr = _ReturnStr.Substring(0, _retLen - 2) + "亿";
            return _ReturnStr;
        }

        //转换小数
        private string ConvertPoint(string MONEYSTR)
        {
            // The jiao and fen digits follow 元 without their own unit words, so 12.34 gives 壹十贰元叁肆
            // and 0.00 gives 零元零零.
            string _ReturnStr = "元";
            if (MONEYSTR.Length == 1)
                return NumberFormat(MONEYSTR);

            string _sJiao = MONEYSTR.Substring(0, 1);
            _ReturnStr = _ReturnStr + NumberFormat(_sJiao);

            string _sFen = MONEYSTR.Substring(1, 1);
            _ReturnStr = _ReturnStr + NumberFormat(_sFen);
            return _ReturnStr;
        }

        //正整数转汉字串:适用于万一级以下的金额如万，千，百，十
        private string Convert2Jin(string str)
        {
            string _ReturnStr = "";
            // Lengths outside 1 to 4 match no case and yield an empty string.
            switch (str.Length)
            {
                case 1:
                    _ReturnStr = NumberFormat(str);
                    break;
                case 2:
                    _ReturnStr = Convert2Digit(str);
                    break;
                case 3:
                    _ReturnStr = Convert3Digit(str);
                    break;
                case 4:
                    _ReturnStr = Convert4Digit(str);
                    break;
            }

            // This catches a trailing zero after 十 or 百 that the per-length converters keep: 10 → 壹十零 →
            // 壹十, 1100 → 壹千壹百零 → 壹千壹百, so that no 零 stands before the 万 that follows.
            _ReturnStr = _ReturnStr.Replace("十零", "十");
            // Only the final 零 is cut, leaving the 百.
            if (_ReturnStr.EndsWith("百零"))
                _ReturnStr = _ReturnStr.Substring(0, _ReturnStr.Length - 1);
            return _ReturnStr;
        }

        //四位数转换
        private string Convert4Digit(string str)
        {
            string _sQian = str.Substring(0, 1);
            string _sBai = str.Substring(1, 1);
            string _sShi = str.Substring(2, 1);
            string _sGe = str.Substring(3, 1);

            string _ReturnStr = "";
            _ReturnStr = _ReturnStr + NumberFormat(_sQian) + "千";
            _ReturnStr = _ReturnStr + NumberFormat(_sBai) + "百";
            _ReturnStr = _ReturnStr + NumberFormat(_sShi) + "十";
            _ReturnStr = _ReturnStr + NumberFormat(_sGe);
            // Units after a zero digit are dropped first, so 0100 becomes 零壹百零十零 and then 零壹百零.
            _ReturnStr = _ReturnStr.Replace("零千", "零");
            _ReturnStr = _ReturnStr.Replace("零百", "零");
            _ReturnStr = _ReturnStr.Replace("零十", "零");
            // Each Replace merges only non-overlapping pairs, so 零零零 becomes 零零 in one pass.
            // Repeating the pass collapses longer runs to a single 零.
            _ReturnStr = _ReturnStr.Replace("零零", "零");
            _ReturnStr = _ReturnStr.Replace("零零", "零");
            _ReturnStr = _ReturnStr.Replace("零零", "零");

            bool _allZero = true;
            if (str.Length > 1)
            {
                string _sRest = str.Substring(1);
                for (int i = 0; i < _sRest.Length; i++)
                {
                    if (_sRest[i] != '0')
                        _allZero = false;
                }
            }

            // A nonzero leading digit followed by all zeros, such as 1000, drops every 零 to give
            // 壹千. For 0000, the leading 零 is kept as a lone 零.
            if (_allZero && str[0] != '0')
                _ReturnStr = _ReturnStr.Replace("零", "");
            return _ReturnStr;
        }

        //三位数转换
        private string Convert3Digit(string str)
        {
            string _sBai = str.Substring(0, 1);
            string _sShi = str.Substring(1, 1);
            string _sGe = str.Substring(2, 1);

            string _ReturnStr = "";
            _ReturnStr = _ReturnStr + NumberFormat(_sBai) + "百";
            _ReturnStr = _ReturnStr + NumberFormat(_sShi) + "十";
            _ReturnStr = _ReturnStr + NumberFormat(_sGe);

            // Same all-zeros test as in Convert4Digit. For 100, 壹百零十零 collapses to 壹百零 and then to
            // 壹百.
            bool _allZero = true;
            if (str.Length > 1)
            {
                string _sRest = str.Substring(1);
                for (int i = 0; i < _sRest.Length; i++)
                {
                    if (_sRest[i] != '0')
                        _allZero = false;
                }
            }

            _ReturnStr = _ReturnStr.Replace("零百", "零");
            _ReturnStr = _ReturnStr.Replace("零十", "零");
            _ReturnStr = _ReturnStr.Replace("零零", "零");
            _ReturnStr = _ReturnStr.Replace("零零", "零");

            // A leading 0, as in 001, keeps its 零, giving 零壹. This lets a 万 group that follows
            // read correctly.
            if (_allZero && str[0] != '0')
                _ReturnStr = _ReturnStr.Replace("零", "");
            return _ReturnStr;
        }

        //两位数转换
        public string Convert2Digit(string str)
        {
            string _sShi = str.Substring(0, 1);
            string _sGe = str.Substring(1, 1);

            string _ReturnStr = "";
            _ReturnStr = _ReturnStr + NumberFormat(_sShi) + "十";
            _ReturnStr = _ReturnStr + NumberFormat(_sGe);
            // 05 becomes 零伍 and 00 becomes 零. 10 stays 壹十零 here, and Convert2Jin removes that
            // trailing 零.
            _ReturnStr = _ReturnStr.Replace("零十", "零");
            _ReturnStr = _ReturnStr.Replace("零零", "零");
            return _ReturnStr;
        }

        //数字转汉字
        private string NumberFormat(string o)
        {
            string returnStr = "";
            // Only a single digit character maps to a numeral. Any other string returns empty.
            switch (o)
            {
                case "1":
                    returnStr = "壹";
                    break;
                case "2":
                    returnStr = "贰";
                    break;
                case "3":
                    returnStr = "叁";
                    break;
                case "4":
                    returnStr = "肆";
                    break;
                case "5":
                    returnStr = "伍";
                    break;
                case "6":
                    returnStr = "陆";
                    break;
                case "7":
                    returnStr = "柒";
                    break;
                case "8":
                    returnStr = "捌";
                    break;
                case "9":
                    returnStr = "玖";
                    break;
                case "0":
                    returnStr = "零";
                    break;
            }

            return returnStr;
        }
    }
}
