/*
 * Parses one reply line from the serial scale into a success flag, a message, an integer weight
 * and the weight text, all read-only after construction. Resolve tests prefixes in order. First
 * come the "ES" and "EL" error replies, then anything not starting with "S". Finally the first
 * three characters decide: "S I" and "S +" are failures, while "S S" and "S D" go to SetWeight.
 */
using System;
using System.Collections.Generic;

namespace Com.belrira.quaderia.Service
{
    /// <summary>
    /// 青岛耀华称重台命令解析
    /// </summary>
    public class S_CmdHelper
    {
        /// <summary>
        /// The defaults matter: any path that does not finish SetWeight leaves IsSuccess false and
        /// Weight 0.
        /// </summary>
        private bool _isSuccess;

        private int _weight;

        /// <summary>
        /// 消息
        /// </summary>
        public string Msg
        {
            get { return this._msg; }
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess
        {
            get { return this._isSuccess; }
        }

        /// <summary>
        /// 得到的重量
        /// </summary>
        public int Weight
        {
            get { return this._weight; }
        }

        /// <summary>
        /// 得到的重量字符串
        /// </summary>
        public string WeightStr
        {
            get { return this._weightStr; }
        }

        /// <summary>
        /// Msg stays empty on success.
        /// </summary>
        private string _msg = string.Empty;

        private string _weightStr = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public S_CmdHelper(string receive)
        {
            // Parse failures inside Resolve are caught there, leaving IsSuccess false and Msg set.
            try
            {
                this.Resolve(receive);
            }
            catch
            {
                this._msg = "构造函数异常";
                this._isSuccess = false;
            }
        }

        /// <summary>
        /// 解析
        /// </summary>
        private void Resolve(string receive)
        {
            try
            {
                // These start with E and would also fail the S test below; checking them first
                // gives each its own message.
                if (receive.StartsWith("ES"))
                {
                    this._msg = "语法错误，称重台未能识别的命令";
                    this._isSuccess = false;
                    return;
                }

                if (receive.StartsWith("EL"))
                {
                    this._isSuccess = false;
                    this._msg = "逻辑错误，仪表不能执行的命令";
                    return;
                }

                if (!receive.StartsWith("S"))
                {
                    this._isSuccess = false;
                    this._msg = "非获取称重重量命令";
                    return;
                }

                // A reply shorter than three characters makes Substring throw, and the catch below
                // turns that into a failure message.
                var prevChar = receive.Substring(0, 3);

                if (prevChar.Equals("S I"))
                {
                    this._isSuccess = false;
                    this._msg = "收到了命令，但目前不能执行";
                    return;
                }

                if (prevChar.Equals("S +"))
                {
                    this._isSuccess = false;
                    this._msg = "称重台处于过载范围";
                    return;
                }
                // Both prefixes are parsed the same way.
                if (prevChar.Equals("S S"))
                {
                    this.SetWeight(receive);
                    return;
                }

                if (prevChar.Equals("S D"))
                {
                    this.SetWeight(receive);
                    return;
                }
                // An unknown prefix such as "S X" fails with Msg left empty.
                this._isSuccess = false;
            }
            catch (Exception ex)
            {
                this._msg = "S_命令应答解析异常，" + ex.Message;
                System.Diagnostics.Trace.Write(this._msg, "error");
                this._isSuccess = false;
            }
        }

        /// <summary>
        /// 转换称重为整型
        /// </summary>
        /// <param name="weightStr">称重命令字符</param>
        private void SetWeight(string weightStr)
        {
            // Drops the three-character prefix: "S S     12.34 kg" leaves "     12.34 kg", and
            // WeightStr becomes "12.34kg". WeightStr is set before the format check, so it stays
            // filled even when parsing then fails.
            var weightInfo = weightStr.Substring(3, weightStr.Length - 3);
            this._weightStr = weightInfo.Replace(" ", "");

            // In the tokenizer, carriage returns and line feeds are skipped, a run of spaces marks
            // a cut, and the next other character starts a new token. The text must begin with a
            // space. Otherwise charList is still null when the first character is added, and the
            // exception ends in Resolve's catch.
            List<List<char>> list = new List<List<char>>();
            bool isCutPoint = false;
            List<char> charList = null;
            foreach (var chr in weightInfo.ToCharArray())
            {
                if (chr.Equals('\r') || chr.Equals('\n'))
                {
                    continue;
                }
                if (chr.Equals(' '))
                {
                    isCutPoint = true;
                    continue;
                }
                if (isCutPoint)
                {
                    charList = new List<char>();
                    list.Add(charList);
                }
                isCutPoint = false;
                charList.Add(chr);
            }

            // Exactly two tokens are accepted, number then unit: the example yields "12.34" and
            // "kg". A missing unit or an extra token fails.
            if (list.Count != 2)
            {
                this._isSuccess = false;
                this._msg = "命令格式错误，无法解析出重量";
                return;
            }
            string numStr = new string(list[0].ToArray());
            string danWeiStr = new string(list[1].ToArray());
            // The unit match ignores case, so "KG" also counts as kilograms.
            if (danWeiStr.ToLower().Equals("kg"))
            {
                // Kilograms are stored as grams, e.g. "12.34" kg gives 12340. The scale sends a
                // dot as decimal separator, whatever the current culture.
                float weight = float.Parse(numStr, System.Globalization.CultureInfo.InvariantCulture);
                // Convert.ToInt32 rounds the float product to the nearest integer, so a product
                // such as 12339.999 still gives 12340.
                this._weight = Convert.ToInt32(weight * 1000);
            }
            else
            {
                // For any other unit the number must be a whole integer; "12.5" throws and
                // Resolve's catch records it.
                this._weight = Convert.ToInt32(numStr);
            }

            // This is the only path that sets success.
            this._isSuccess = true;
        }
    }
}
