  /*
   * Static helpers for random text, timestamps, hashing, delimited-list sets, XML attribute reads,
   * input checks, version comparison and file or base64 conversion. The list functions wrap both
   * the list and the item in the separator before searching, so only whole items match.
   * f_mergeSet, f_setMixed and f_setMinus build on f_appItemToList and f_removeItemFromList. The
   * getNodeAttr overloads all end in the XmlElement string version, and the four ver* tests read
   * the code returned by checkVersion. Each random helper builds its own Random seeded from a new
   * Guid, so no generator state is shared between calls.
   */
  using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;

    public static partial class Pubfunc {
        public static string RandomString(int len = 10) {
            // The alphabet has 62 characters (10 digits, 26 upper-case and 26 lower-case letters),
            // and rd.Next(validCharsLength) returns 0 to 61, so every draw is a valid index.
            char[] chars = new char[]{'0', '1', '2', '3', '4', '5', '6', '7',
                '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G',
                'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P',
                'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y',
                'Z', 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h',
                'i', 'j', 'k', 'l', 'm', 'n', 'o', 'p', 'q',
                'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z'};

            int validCharsLength = chars.Length;

            string sRet = "";
            // A seed of its own for each call, so calls made within the same tick differ.
            Random rd = new Random(Guid.NewGuid().GetHashCode());
            for(int i = 0; i < len; i++) {
                int rdIndex = rd.Next(validCharsLength);
                sRet = sRet + chars[rdIndex];
            }
            return sRet;
        }

        /// <summary>
        /// Returns len random decimal digits.
        /// </summary>
        public static string RandomNumber(int len) {
            // Each position is an independent digit from 0 to 9, so leading zeros are kept and the
            // result is exactly len characters long; a len of zero or less gives "".
            string sRet = "";
            Random rd = new Random(Guid.NewGuid().GetHashCode());
            for(int i = 0; i < len; i++) {
                sRet = sRet + rd.Next(10).ToString();
            }
            return sRet;
        }

        /// <summary>
        /// Builds the seconds count from _GetTimestamp and appends the first four characters of a
        /// non-negative random int.
        /// </summary>
        public static string RandomNo() {
            string ctm = _GetTimestamp();
            Random rd = new Random(Guid.NewGuid().GetHashCode());
            int iRan = rd.Next();
            ctm = ctm + iRan.ToString().Substring(0, 4);
            return ctm;
        }

        /// <summary>
        /// Counts whole seconds of local time since a fixed local reference date and returns them
        /// as decimal text, truncated by the int cast.
        /// </summary>
        static string _GetTimestamp() {
            TimeSpan ts = DateTime.Now - new DateTime(2001, 3, 27);
            return ((int)ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// 获取时间戳 10分支整形文本
        /// </summary>
        /// <returns></returns>
        public static string GetTimestamp(int flag = 0)
        {
            // Flag 0 gives local time as 17 digits, year down to milliseconds; any other flag
            // gives the seconds count from _GetTimestamp.
            if (0 == flag)
            {
                DateTime nowTime = DateTime.Now;
                return nowTime.ToString("yyyyMMddHHmmssfff");//带毫秒的时间戳
            }

            return _GetTimestamp();
        }

        /// <summary>
        /// 生成和源文件不重名的路径：有扩展名时在扩展名前加序号，否则在路径末尾加序号
        /// </summary>
        /// <param name="oldPath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetPathNotRepeat(string oldPath, ref string fileName) {
            // A path that does not exist is returned unchanged, and fileName is then left as the
            // caller passed it.
            if(false == File.Exists(oldPath)) {
                return oldPath;
            }

            string newPath = "";
            int newFileIndex = 0;
            // With an extension the number goes before it and starts at 1, e.g. "C:\d\a.txt" tries
            // "C:\d\a_1.txt", then "C:\d\a_2.txt", until one is free, and fileName becomes that
            // file's name.
            if(Path.HasExtension(oldPath)) {
                string ext = Path.GetExtension(oldPath);
                while(true) {
                    ++newFileIndex;
                    newPath = oldPath.Substring(0, oldPath.LastIndexOf(".")) + "_" + newFileIndex.ToString() + ext;
                    if(false == File.Exists(newPath)) {
                        break;
                    }
                }

                // 获取文件名
                fileName = Path.GetFileName(newPath);
                return newPath;
            }

            // Without an extension the number is appended directly and starts at 0, e.g.
            // "C:\d\data" tries "C:\d\data0", "C:\d\data1"; the same number is appended to
            // fileName.
            while(File.Exists(oldPath + newFileIndex)) {
                ++newFileIndex;
            }

            newPath = oldPath + newFileIndex;
            fileName = fileName + newFileIndex;
            return newPath;
        }

        /// <summary>
        /// 获取一个随机出的名称
        /// </summary>
        /// <returns></returns>
        public static string GetRndName() {
            // The OLE Automation date is a day count with a day fraction; dropping the decimal
            // point turns it into a run of digits.
            string name = DateTime.Now.ToOADate().ToString();
            name = name.Replace(".","");

            if(name.Length > 11) {
                name = name.Substring(0, 11);
            }

            // Truncating and padding fix this part at 11 characters, e.g. "450005" becomes
            // "45000500000".
            name = name.PadRight(11, '0');

            Random rand = new Random(Guid.NewGuid().GetHashCode());
            // Next(0, 9999) gives 0 to 9998, padded to four digits, so the whole name is always 15
            // characters, e.g. "45000500000" + "0042".
            int suffix = rand.Next(0, 9999);
            name = name + suffix.ToString().PadLeft(4,'0');

            return name;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes; "X2" already gives upper-case hex, so the result is 32
        /// upper-case hex characters.
        /// </summary>
        public static string MD5_Str(string s) {
            byte[] source = Encoding.UTF8.GetBytes(s);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] md5Data = md5.ComputeHash(source);

            string ret = "";
            for(int i = 0; i < md5Data.Length; ++i) {
                ret = ret + (md5Data[i].ToString("X2"));
            }

            return ret.ToUpper();
        }

        /// <summary>
        /// Hashes the file's whole content; the hex is built lower-case and upper-cased only when
        /// toUpper is true.
        /// </summary>
        public static string MD5_File(string path, bool toUpper = true) {
            string md5hash = "";
            MD5 md5Oper = new MD5CryptoServiceProvider();
            // FileShare.ReadWrite lets the file be read while other handles have it open for
            // reading or writing.
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            byte[] md5Data = null;
            try {
                md5Data = md5Oper.ComputeHash(file);
                for(int i = 0; i < md5Data.Length; i++) {
                    md5hash += (md5Data[i]).ToString("x2");
                }
                file.Close();
            }
            finally {
                if(file != null) {
                    file.Close();
                }
            }

            if(toUpper == false) {
                return md5hash;
            }

            return md5hash.ToUpper();
        }

        /// <summary>
        /// 求MD5，结果为十六进制串
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string MD5_Str1(string s) {
            // Encoding.Default is the platform's default encoding, so for non-ASCII text this can
            // differ from MD5_Str, which uses UTF-8; the hex here stays lower-case.
            byte[] source = Encoding.Default.GetBytes(s);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] md5Data = md5.ComputeHash(source);

            string ret = "";
            for(int i = 0; i < md5Data.Length; ++i) {
                ret = ret + (md5Data[i].ToString("x2"));
            }
            return ret;
        }

        /// <summary>
        /// 获取验证串：UTC时间戳(秒)加6位随机数
        /// </summary>
        /// <returns></returns>
        public static string GetHint()
        {
            // The result is the Unix time in whole seconds followed by six random digits from
            // RandomNumber.
            DateTime dtnow = DateTime.UtcNow;
            DateTime beginTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            TimeSpan ts = dtnow - beginTime;
            Int64 tts = (Int64)ts.TotalSeconds;

            return tts.ToString() + RandomNumber(6);
        }

        /// <summary>
        /// Hmac
        /// </summary>
        /// <param name="key"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string Hmac256(string key, string s)
        {
            byte[] result;
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                result = hmac.ComputeHash(Encoding.UTF8.GetBytes(s));
            }
            // BitConverter gives "AB-CD-..." pairs; dropping the dashes and lower-casing gives 64
            // lower-case hex characters for the 32-byte SHA-256 HMAC.
            return BitConverter.ToString(result).Replace("-", "").ToLower();
        }

        /// <summary>
        /// 获取unix时间格式 秒
        /// </summary>
        /// <returns></returns>
        public static string GetTimeStamp()
        {
            // UtcNow against the UTC epoch gives Unix seconds whatever the local offset.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            Int64 t = (Int64)ts.TotalSeconds;
            return t.ToString();
        }

        /// <summary>
        /// 检查以 splitChar 为分隔符的子串
        /// 检查是否包含某个特定的的部分，如果包含则直接返回，如果不包含则上 splitChar，避免数组内部有其他段包含 splitChar 的情况
        /// </summary>
        /// <param name="item">要检查的元素项目</param>
        /// <param name="itemList">子串</param>
        /// <param name="splitChar">分隔符</param>
        /// <param name="ignoreCheckRepeat">如果确定不会重复，可以设置true，跳过检查是否重复，提高效率</param>
        public static void f_appItemToList(string item, ref string itemList, string splitChar = ",", bool ignoreCheckRepeat = false)
        {
            // An empty item is never added, and an empty list simply becomes the item with no
            // separator.
            if(string.IsNullOrEmpty(item))
                return;
            if(string.IsNullOrEmpty(itemList)) {
                itemList = item;
                return;
            }
            if(false == ignoreCheckRepeat) {
                // Wrapping stops partial matches, e.g. list "a,bc" and item "b": ",a,bc," does not
                // contain ",b,", so "b" is appended, giving "a,bc,b".
                int i = (splitChar + itemList + splitChar).IndexOf(splitChar + item + splitChar);
                if(i >= 0)
                    return;
            }

            itemList = itemList + splitChar + item;
        }

        public static void f_removeItemFromList(string item, ref string itemList, string splitChar = ",") {
            if(string.IsNullOrEmpty(item))
                return;
            if(string.IsNullOrEmpty(itemList))
                return;

            // Wrapping both sides lets the first and last items match like the middle ones, e.g.
            // ",a,b,c," contains ",b,".
            string aItemList = splitChar + itemList + splitChar;
            string aItem = splitChar + item + splitChar;
            if(aItemList.IndexOf(aItem) < 0)
                return;

            // Replacing ",b," with one separator keeps its neighbours apart: ",a,b,c," becomes
            // ",a,c,".
            aItemList = aItemList.Replace(aItem, splitChar);
            if(aItemList == splitChar) {
                itemList = "";
                return;
            }
            // Strips the wrapping separator from each end, so ",a,c," gives "a,c"; when the only
            // item was removed the text is just the separator and the list becomes "".
            itemList = aItemList.Substring(splitChar.Length, aItemList.Length - splitChar.Length * 2);
        }

        /// <summary>
        /// 替换集合中的某个元素，新元素为空时删除该元素
        /// </summary>
        /// <param name="item"></param>
        /// <param name="itemList"></param>
        /// <param name="splitChar"></param>
        public static void f_replaceItemInList(string item, string newItem, ref string itemList, string splitChar = ","){
            if(string.IsNullOrEmpty(item))
                return;
            if(string.IsNullOrEmpty(itemList))
                return;

            string aItemList = splitChar + itemList + splitChar;
            string aItem = splitChar + item + splitChar;
            // An empty newItem makes the replacement a single separator, so the call then acts as
            // a removal, e.g. "a,b,c" with "b" and "" gives "a,c".
            string aItemNew = splitChar;
            if(!string.IsNullOrEmpty(newItem)) {
                aItemNew = splitChar + newItem + splitChar;
            }
            if(aItemList.IndexOf(aItem) < 0)
                return;

            aItemList = aItemList.Replace(aItem, aItemNew);
            if(aItemList == splitChar) {
                itemList = "";
                return;
            }
            itemList = aItemList.Substring(splitChar.Length, aItemList.Length - splitChar.Length * 2);
        }

        /// <summary>
        /// 检查是否有某个元素
        /// </summary>
        /// <param name="item">要检查的元素项目</param>
        /// <param name="itemList">子串</param>
        /// <param name="splitChar">分隔符</param>
        public static bool f_itemExists(string item, string itemList, string splitChar = ",")
        {
            // Matches whole items case-sensitively, e.g. "B" is not found in "a,b"; ItemExists
            // does the same search ignoring case.
            if(string.IsNullOrEmpty(itemList)) {
                return false;
            }

            string items = splitChar + itemList + splitChar;
            string wrappedItem = splitChar + item + splitChar;
            return (items.IndexOf(wrappedItem) >= 0);
        }

        public static string getNodeAttr(XmlElement node, string attrName, string dftValue) {
            string ret = dftValue;
            // GetAttribute returns "" for a missing attribute, so presence is checked first; only
            // a missing attribute yields dftValue, while a present but empty one yields "".
            if(node.Attributes.GetNamedItem(attrName) == null)
                return ret;

            ret = node.GetAttribute(attrName);

            return ret;
        }

        /// <summary>
        /// 合并一个集合，表中的set字段用
        /// </summary>
        public static void f_mergeSet(string addSet, ref string resultSet, char splitChar = ',') {
            if(string.IsNullOrEmpty(addSet))
                return;
            if(string.IsNullOrEmpty(resultSet)) {
                resultSet = addSet;
                return;
            }

            string[] addSets = addSet.Split(splitChar);
            for(int i = 0; i < addSets.Length; ++i) {
                f_appItemToList(addSets[i], ref resultSet, splitChar.ToString());
            }
        }

        /// <summary>
        /// 求两个集合的交集
        /// </summary>
        public static string f_setMixed(string set1, string set2, char spliChar = ',') {
            if(string.IsNullOrEmpty(set1) || string.IsNullOrEmpty(set2))
                return "";

            string[] set1s = set1.Split(spliChar);
            string s = spliChar + set2 + spliChar;

            string sRet = "";
            for(int i = 0; i < set1s.Length; ++i) {
                if(s.IndexOf(spliChar + set1s[i] + spliChar) != -1) {
                    f_appItemToList(set1s[i], ref sRet, ",", false);
                }
            }
            return sRet;
        }

        /// <summary>
        /// 求两个集合的差集
        /// </summary>
        /// <param name="fromSet">被减的集合</param>
        /// <param name="minusSet">要去掉的集合</param>
        /// <param name="splitChar"></param>
        public static void f_setMinus(ref string fromSet, string minusSet, char splitChar = ',') {
            if(string.IsNullOrEmpty(minusSet))
                return;

            string[] minusSets = minusSet.Split(splitChar);
            for(int i = 0;i < minusSets.Length;++i) {
                f_removeItemFromList(minusSets[i], ref fromSet, ",");
            }
        }

        public static string getNodeAttr(string xml, string attrName, string dftValue) {
            if(string.IsNullOrEmpty(xml))
                return "";

            XmlDocument domDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities; malformed xml
            // throws XmlException, and empty xml returns "" rather than dftValue.
            domDoc.XmlResolver = null;
            domDoc.LoadXml(xml);
            XmlElement root = domDoc.DocumentElement;
            return getNodeAttr(root, attrName, dftValue);
        }

        public static string getNodeAttr(XmlNode node, string attrName, string dftValue)
        {
            // The cast throws InvalidCastException when node is not an element, e.g. an attribute
            // or text node.
            return Pubfunc.getNodeAttr((XmlElement)node, attrName, dftValue);
        }

        public static int getNodeAttr(XmlElement node, string attrName, int dftValue) {
            string v = getNodeAttr(node, attrName, dftValue.ToString());
            // The default goes in as text, so a missing attribute returns it; an attribute that is
            // present but empty also returns the default here.
            if(string.IsNullOrEmpty(v)) {
                return dftValue;
            }

            // int.Parse throws FormatException for text that is not an integer, e.g. "12a", and
            // OverflowException past the int range.
            return int.Parse(v);
        }

        public static int getNodeAttr(XmlNode node, string attrName, int dftValue)
        {
            return Pubfunc.getNodeAttr((XmlElement)node, attrName, dftValue);
        }

        public static XmlElement getNode(XmlElement root, string cond) {
            // Returns null when nothing matches cond; a match that is not an element, e.g. an
            // attribute, makes the cast below throw.
            if(root.SelectSingleNode(cond) == null) {
                return null;
            }

            XmlElement ret = (XmlElement)root.SelectSingleNode(cond);
            return ret;
        }

        /// <summary>
        /// 调试日志，当前不记录任何内容
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="logfile"></param>
        public static void debug_log(string msg, string logfile = "") {
        }

        /// <summary>
        /// 是否合法的名称
        /// 以字母下划线开始，里面可以包含下划线和点
        /// </summary>
        static System.Text.RegularExpressions.Regex oReg = new System.Text.RegularExpressions.Regex("^[a-zA-Z]+([_.]?[a-zA-Z0-9])*");
        /// <summary>
        /// At least one ASCII letter must come first, so "_a" and "1a" give false while "a_b" and
        /// "a-" give true; a null name throws ArgumentNullException.
        /// </summary>
        public static bool IsValidName(string name) {
            // The regex is unanchored at the end, so only the start of name is checked.
            return oReg.IsMatch(name);
        }

        public static int ToInt(string v) {
            if(string.IsNullOrEmpty(v)) {
                return 0;
            }

            int ret = 0;
            // TryParse leaves ret at 0 on failure, so "abc" and "2147483648", which overflows int,
            // both give 0.
            int.TryParse(v, out ret);
            return ret;
        }

        public static bool IsInt(string val) {
            if(string.IsNullOrEmpty(val)) {
                return false;
            }
            int iVal;
            return int.TryParse(val, out iVal);
        }

        public static bool IsNumeric(string val) {
            if(string.IsNullOrEmpty(val)) {
                return false;
            }
            double d;
            return double.TryParse(val, out d);
        }

        public static bool IsDate(string val) {
            if(string.IsNullOrEmpty(val)) {
                return false;
            }
            bool ret = false;
            DateTime dt;
            ret = DateTime.TryParse(val, out dt);
            if(ret) {
                if(DateTime.MinValue.Date == dt.Date) {
                    return true;
                }
                // Any date on DateTime.MinValue's day passes; any other date must be strictly
                // later than 1753-01-01 00:00, so that exact instant gives false.
                ret = (dt.CompareTo(new DateTime(1753, 1, 1)) > 0);
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// 将百分数解释为实数
        /// </summary>
        /// <param name="perc"></param>
        /// <returns></returns>
        public static decimal PercentageToDecimal(string perc) {
            try {
                // Everything but the digits and the point is dropped, e.g. "12.5%" gives 0.125;
                // text with no number throws, and the catch returns 1.
                return decimal.Parse(System.Text.RegularExpressions.Regex.Replace(perc, "[^0-9.]", "")) / 100;
            }
            catch {
                return 1;
            }
        }

        /// <summary>
        /// 获取文件名的纯文件名 不含扩展名
        /// </summary>
        /// <param name="fileSpec"></param>
        /// <param name="path">返回的路径</param>
        /// <returns></returns>
        public static string GetPureFileName(string fileSpec, ref string path) {
            string fileName = "";
            // Only a backslash counts as a folder separator, e.g. "C:\d\a.txt" gives "a.txt" and
            // path "C:\d"; the returned name keeps its extension.
            int t = fileSpec.LastIndexOf('\\');
            if(t >= 0) {
                fileName = fileSpec.Substring(t + 1);
                path = fileSpec.Substring(0, t);
            }
            else {
                fileName = fileSpec;
                path = "";
            }
            return fileName;
        }

        public static string GetFileExtend(string fileSpec, bool contantPoint = false, string defaultV = "") {
            string a = defaultV;
            // A point at index 0 or none at all gives defaultV, so ".gitignore" returns defaultV.
            int i = fileSpec.LastIndexOf('.');
            if(i <= 0)
                return a;

            // With contantPoint the point is kept, e.g. ".txt"; without it a trailing point, as in
            // "a.", leaves defaultV.
            if(contantPoint)
                a = fileSpec.Substring(i);
            else if(i < fileSpec.Length - 1)
                a = fileSpec.Substring(i + 1);

            return a;
        }

        /// <summary>
        /// 去掉围绕在名称两边的特殊符号，如 [band] 要去掉[]，两边都匹配时才去掉
        /// </summary>
        /// <param name="sysVarCstName"></param>
        /// <param name="leftChar"></param>
        /// <param name="rightChar"></param>
        /// <returns></returns>
        public static string RemoveWrapper(string sysVarCstName, string leftChar, string rightChar) {
            if(string.IsNullOrEmpty(sysVarCstName))
                return "";

            string sv = sysVarCstName;
            // Only one character is compared at each end, e.g. "[band]" with "[" and "]" gives
            // "band", while "[band" stays unchanged.
            if(sv.Substring(0, 1) == leftChar) {
                if(sv.Substring(sv.Length - 1) == rightChar) {
                    sv = sv.Substring(1, sv.Length - 2);
                }
            }

            return sv;
        }

        #region 串处理函数集

        /// <summary>
        /// 文件路径和文件名组合，组合时 考虑path结尾是否有/,文件名是否为空
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string FileSpec(string path, string fileName) {
            string fs = path;
            if(string.IsNullOrEmpty(path))
                return fileName;
            // A backslash is added only when path does not already end with one, e.g. "C:\d" and
            // "a.txt" give "C:\d\a.txt".
            if(fs.Substring(fs.Length - 1, 1) != @"\") {
                fs = fs + @"\";
            }

            return fs + fileName;
        }

        /// <summary>
        /// 以 sep 为分隔符，拆分str为左右两部分
        /// 左部为：str的sep左端
        /// 右部为：str的sep右端
        /// </summary>
        /// <param name="str">要解析的串</param>
        /// <param name="splitChar">分隔符</param>
        /// <param name="leftPart">左部</param>
        /// <param name="rightPart">右部</param>
        public static bool SplitStr(string str, string splitChar, ref string leftPart, ref string rightPart) {
            leftPart = "";
            rightPart = "";

            // Splits at the first occurrence and skips the whole separator, e.g. "k=v=w" with "="
            // gives "k" and "v=w"; with no separator both parts stay "" and the result is false.
            int s = str.IndexOf(splitChar);
            if(s < 0)
                return false;
            leftPart = str.Substring(0, s);
            rightPart = str.Substring(s + splitChar.Length);
            return true;
        }
        public static bool SplitStr(string str, char splitChar, ref string leftPart, ref string rightPart) {
            leftPart = "";
            rightPart = "";

            int s = str.IndexOf(splitChar);
            if(s < 0)
                return false;
            leftPart = str.Substring(0, s);
            rightPart = str.Substring(s + 1);
            return true;
        }

        /// <summary>
        /// 把一个字典转成字符串
        /// </summary>
        /// <param name="set"></param>
        /// <param name="split"></param>
        /// <param name="includeKeyInItem"></param>
        /// <returns></returns>
        public static string Set2String_(Dictionary<string, string> set, string split = ",", bool includeKeyInItem = true, string linkKeyAndValueWith = "", bool putKeyFirst = false) {
            string sTmp = "";
            string ret = "";
            foreach(string k in set.Keys) {
                if(!string.IsNullOrEmpty(ret))
                    ret = ret + split;
                sTmp = set[k];

                string kv = "";
                // The key is written only when includeKeyInItem is set, a link text is given and
                // the value differs from the key; with the defaults only values are joined, e.g.
                // {"a":"1"} with ":" gives "1:a", or "a:1" with putKeyFirst.
                if(includeKeyInItem && linkKeyAndValueWith != "" && sTmp != k) {
                    if(putKeyFirst) {
                        kv = k + linkKeyAndValueWith + set[k];
                    }else {
                        kv = set[k] + linkKeyAndValueWith + k;
                    }
                }
                else {
                    kv = set[k];
                }

                ret = ret + kv;
            }
            return ret;
        }

        /// <summary>
        /// 把只使用了key的键值对hash值转换为以某个分隔符拼接的串，外面每部分没有括号之类字符
        /// </summary>
        public static string HashKey2String(Dictionary<string, string> set, string split = ",")
        {
            string ret = "";
            foreach(string k in set.Keys)
            {
                if(!string.IsNullOrEmpty(ret))
                    ret = ret + split;
                ret = ret + k;
            }

            return ret;
        }

        public static string Set2String_(List<string> set, string split = ",") {
            string ret = "";
            foreach(string k in set) {
                if(!string.IsNullOrEmpty(ret))
                    ret = ret + split;
                ret = ret + k;
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// 集合字符串 转换成 整型数组
        /// </summary>
        /// <param name="s">集合字符串</param>
        /// <param name="seperator">分隔符</param>
        /// <returns>转换后的整型数组</returns>
        public static int[] ToIntArray(string s, char seperator = ',') {
            int[] ret;

            // Each piece goes through ToInt, so "1,,x,4" gives [1,0,0,4], and an empty s gives
            // [0].
            string[] strs = s.Split(seperator);
            ret = new int[strs.Length];

            for(int j = 0; j < strs.Length; j++) {
                ret[j] = ToInt(strs[j]);
            }

            return ret;
        }

        public static string Instead(string str, int k){
            if(string.IsNullOrEmpty(str))
                return "";

            // Trailing whitespace is trimmed; k 1 and k 2 each replace one token, and any other k
            // replaces both "[band]" and "[channel]".
            string sRet = str.TrimEnd();
            if(k == 1){
                sRet = sRet.Replace("[band]", "[n31]");
                return sRet;
            }

            if(k == 2){
                sRet = sRet.Replace("[string]", "[n29]");
                return sRet;
            }

            sRet = sRet.Replace("[band]","[n31]");
            sRet = sRet.Replace("[channel]", "[n29]");
            return sRet;
        }

        /// <summary>
        /// 检查以字符串指定的变量中  某个变量名是否存在
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="itemList"></param>
        /// <param name="splitChar"></param>
        /// <returns></returns>
        public static bool ItemExists(string itemName, string itemList, string splitChar = ",") {
            if(string.IsNullOrEmpty(itemList)) {
                return false;
            }

            string items = splitChar + itemList + splitChar;
            string wrappedItem = splitChar + itemName + splitChar;
            // OrdinalIgnoreCase makes "ABC" match an item "abc", unlike f_itemExists.
            return (items.IndexOf(wrappedItem, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// 判断版本大小，小于
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static bool verlt(string v1, string v2) {
            // checkVersion returns -1 for empty or single-part versions, so all four ver* tests
            // give false for those.
            int c = checkVersion(v1, v2);

            return (c == 1);
        }

        /// <summary>
        /// 判断版本大小，小于等于
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static bool verle(string v1, string v2) {
            int c = checkVersion(v1, v2);

            return (c == 0 || c == 1);
        }

        /// <summary>
        /// 判断版本大小，大于
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static bool vergt(string v1, string v2) {
            int c = checkVersion(v1, v2);

            return (c == 2);
        }

        /// <summary>
        /// 判断版本大小，大于等于
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static bool verge(string v1, string v2) {
            int c = checkVersion(v1, v2);

            return (c == 0 || c == 2);
        }


        /// <summary>
        /// 比较版本大小
        /// 如果v1大于v2，输出2；如果v1小于v2，输出1；相等输出0
        /// 版本串为空或不足两段时输出-1
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        private static int checkVersion(string v1, string v2) {
            // A version needs at least two dot-separated parts, so "3" or "" gives -1.
            if(string.IsNullOrEmpty(v1) || string.IsNullOrEmpty(v2))
                return -1;
            string[] version1Array = v1.Split('.');
            string[] version2Array = v2.Split('.');
            if(version1Array.Length < 2)
                return -1;
            if(version2Array.Length < 2)
                return -1;
            // 判读版本的字符串是否等于
            if(v1 == v2) { return 0; } //等于
            int index = 0;
            //获取大的长度
            int maxLen = version2Array.Length;
            if(version1Array.Length > version2Array.Length) {
                maxLen = version1Array.Length;
            }

            // Parts are compared as numbers through ToInt, so "1.10" is greater than "1.9", and
            // non-numeric parts count as 0; if one version runs out of parts first it is the
            // smaller, e.g. "1.2" against "1.2.0" gives 1.
            while(index < maxLen) {
                if(version1Array.Length < index + 1) {
                    return 1; //小于
                }
                if(version2Array.Length < index + 1) {
                    return 2; //大于
                }
                if(ToInt(version1Array[index]) < ToInt(version2Array[index])) {
                    return 1; //小于
                } else if(ToInt(version1Array[index]) > ToInt(version2Array[index])) {
                    return 2; //大于
                }
                index++;
            }

            return 0;
        }

        /// <summary>
        /// 获取可执行文件的目录        
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI of the assembly holding this code; UriBuilder turns it
                // into a path, and unescaping turns codes such as "%20" back into spaces.
                string codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        /// <summary>    
        /// 是否为Email    
        /// </summary>    
        public static bool IsMail(string mail)
        {
            // Anchored, so the whole string must be the address.
            string pattern = @"^[\w-]+@[\w-]+\.(com|net|org|edu|mil|tv|biz|info)$";
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern);
            return reg.IsMatch(mail);
        }

        /// <summary>
        /// 是否是长整型
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool IsLong(string val)
        {
            if (string.IsNullOrEmpty(val))
            {
                return false;
            }
            long iVal = 0;
            return long.TryParse(val, out iVal);
        }

        /// <summary>
        /// 是否是长decimal
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool IsDecimal(string val)
        {
            if (string.IsNullOrEmpty(val))
            {
                return false;
            }
            decimal dVal = new decimal();
            return decimal.TryParse(val, out dVal);
        }


        public static string PureFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return "";
            }
            // Drops the last point and the non-point characters after it at the end, e.g.
            // "a.b.txt" gives "a.b" and ".txt" gives "", while "a." has nothing after the point
            // and stays.
            return System.Text.RegularExpressions.Regex.Replace(fileName, @"\.[^\.]+$", "");
        }

        /// <summary>
        /// 将文件转换为base64字符串
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string File2Base64(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            if (!File.Exists(path))
            {
                return "";
            }
            string ret = "";
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    byte[] buffer;
                    // An empty file returns "", the same result as a missing file or a read error.
                    if (fs.Length == 0)
                    {
                        return "";
                    }
                    else
                    {
                        buffer = new byte[fs.Length];
                    }

                    fs.Read(buffer, 0, buffer.Length);
                    ret = Convert.ToBase64String(buffer);
                }
            }
            catch (System.Exception)
            {
                ret = "";
            }
            return ret;
        }


        /// <summary>
        /// base64字符串解码为二进制文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool Base642File(string base64, string savePath)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return false;
            }
            // Text that is not valid base64 throws FormatException here, before any file is
            // touched.
            byte[] fileByte = Convert.FromBase64String(base64);
            // The old file is deleted first so that OpenOrCreate does not leave its trailing bytes
            // behind a shorter new content.
            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }
            // A savePath with no directory part is written in the current directory.
            if (!string.IsNullOrEmpty(Path.GetDirectoryName(savePath)) && !Directory.Exists(Path.GetDirectoryName(savePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(savePath));
            }
            using (FileStream fs = new FileStream(savePath, FileMode.OpenOrCreate))
            {
                fs.Write(fileByte, 0, fileByte.Length);
                fs.Flush();
                fs.Close();
            }
            return true;
        }

        /// <summary>
        /// 检查匹配标签
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool AreBracketMatched(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return true;
            }
            // Opening brackets are pushed, and each closing one must match the last unmatched
            // opener, e.g. "([)]" fails when ")" meets "[".
            Stack stack = new Stack();
            string left = "(,[,{";
            string right = "),],}";
            string item = "";
            for (int i = 0; i < input.Length; i++)
            {
                item = input.Substring(i, 1);
                // The bracket lists are comma-separated and the search wraps in commas, so a ","
                // character in the input is never taken for a bracket.
                if (ItemExists(item, left, ","))
                {
                    //遇到左半边括号，进栈
                    stack.Push(item);
                    continue;
                }
                if (!ItemExists(item, right, ","))
                {
                    continue;
                }
                // A closing bracket with no opener left makes the text unbalanced, e.g. ")(".
                if (0 == stack.Count)
                {
                    return false;
                }
                if (!IsMatchingBracket(stack.Pop().ToString(), item))
                {
                    //括号不匹配
                    return false;
                }
            }
            // Openers left on the stack mean unclosed brackets, e.g. "((" gives false; text with
            // no brackets gives true.
            return 0 == stack.Count;
        }


        /// <summary>
        /// Returns true only for the pairs "()", "[]" and "{}"; anything else is false.
        /// </summary>
        private static bool IsMatchingBracket(string left, string right)
        {
            if (left == "(")
            {
                if (right == ")")
                {
                    return true;
                }
            }
            if (left == "[")
            {
                if (right == "]")
                {
                    return true;
                }
            }
            if (left == "{")
            {
                return right == "}";
            }
            return false;
        }

        /// <summary>
        /// 忽略大小写查找key值，并返回当前字典中与给定key一致的(字符串)
        /// </summary>
        /// <param name="key"></param>
        public static string GetKeyIgnoreCase(this Dictionary<string,string> dic, string key)
        {
            if(dic.Count == 0)
            {
                return key;
            }
            // An exact match returns at once without scanning the keys.
            if(dic.ContainsKey(key))
            {
                return key;
            }
            // The first key equal to key ignoring case wins, in the dictionary's enumeration
            // order, e.g. "ID" returns the stored "Id".
            foreach(string thisKey in dic.Keys)
            {
                if(String.Equals(key, thisKey, StringComparison.OrdinalIgnoreCase))
                {
                    return thisKey;
                }
            }
            // With no match the given key is returned.
            return key;
        }
    }
