/*
 * Exposes the remote DesCAD service to the application as static methods that return DataTables,
 * integers, strings or string dictionaries. Each public method builds an endpoint address under
 * sturl, putting its inputs either in a query string or in a form body, and hands it to one
 * private helper. The helpers send every request as a POST through GetDateBySer. They deserialize
 * a JSON envelope carrying Success, Data and Error, then convert Data, with ResultDataToDataTable
 * turning rows of Key/Value pairs into string columns. Failures collapse to an empty table, -1, an
 * empty string or an empty dictionary, and a message reaches the caller only where an errmsg
 * parameter is exposed and the chosen helper fills it. The only shared state is the base address,
 * computed once when the type initializes.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml.XPath;

namespace valsaNor
{
    /// <summary>
    /// Every member is static and the constructor sets nothing, so an instance carries no state and
    /// callers use the class name directly.
    /// </summary>
    public class WebService2019
    {
        /// <summary>
        /// The static initializer evaluates this once, so a later change to G_strUrl does not reach
        /// it. Every format string puts sturl at {0} and appends the controller path with no
        /// separator, giving G_strUrl + "/DesCAD/" + "LoginUser/GetUser", for example. A G_strUrl
        /// that already ends in a slash therefore yields a doubled slash.
        /// </summary>
        private static string sturl = PubPrintingClass.G_strUrl + "/DesCAD/";
        public WebService2019()
        {
        }

        /// <summary>
        /// Posts param verbatim as the request body and returns the whole response text. The body
        /// is the UTF-8 bytes of param, so a form body has to arrive already encoded, as BuildQuery
        /// output does in LoginValidate. An empty param sends a zero-length body, which is what
        /// every query-string wrapper relies on. Any exception, including the WebException raised
        /// for a timeout or an error status, is rethrown, and each caller in this class wraps the
        /// call in its own try.
        /// </summary>
        public static string GetDateBySer(string strurl, string param)
        {
            string responseResultString = "";
            try
            {

                // ContentLength has to be the byte count, not the character count. A param of ten
                // ASCII characters is 10 bytes, while each CJK character adds 3 bytes in UTF-8.
                byte[] bs = Encoding.UTF8.GetBytes(param);
                HttpWebRequest myRequest = WebRequest.Create(strurl) as HttpWebRequest;
                myRequest.Method = "POST";
                // The form content type tells the server to read the body as name=value pairs
                // joined by '&'.
                myRequest.ContentType = "application/x-www-form-urlencoded;charset=utf8";
                myRequest.ContentLength = bs.Length;
                // The timeout is in milliseconds, so 10000 allows ten seconds for opening the
                // request stream and for getting the response before a WebException is raised.
                myRequest.Timeout = 10000;
                // The headers above must all be set before this call, because they cannot change
                // once the request stream is open. The using block closes the stream, which
                // completes the body before GetResponse is called.
                using (Stream reqStream = myRequest.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                }
                // The response is decoded as UTF-8 whatever charset the server declares. Disposing
                // both the response and the reader releases the connection even if ReadToEnd
                // throws.
                using (HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse())
                using (StreamReader sr = new StreamReader(myResponse.GetResponseStream(), Encoding.UTF8))
                {
                    responseResultString = sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
                // The rethrow keeps the original stack trace; the handler adds no handling of its
                // own.
                throw;
            }

            return responseResultString;
        }

        /// <summary>
        /// Sends the same request as the string overload, except that the body comes from
        /// BuildQuery with UTF-8 percent-encoded values. Unlike the string overload, every
        /// exception here is caught and an empty string is returned. Callers therefore cannot tell
        /// a network failure or timeout from a server that sent an empty body, and they return
        /// their own empty value without setting errmsg.
        /// </summary>
        public static string GetDateBySer(string strurl, Dictionary<string, string> param)
        {
            string responseResultString = "";
            try
            {

                // For example, {"filename":"a b.dwg","id":"7"} becomes "filename=a+b.dwg&id=7".
                // The names go out unescaped and only the values are encoded.
                byte[] bs = Encoding.UTF8.GetBytes(BuildQuery(param, "utf8"));
                HttpWebRequest myRequest = WebRequest.Create(strurl) as HttpWebRequest;
                myRequest.Method = "POST";
                myRequest.ContentType = "application/x-www-form-urlencoded;charset=utf8";
                myRequest.ContentLength = bs.Length;
                myRequest.Timeout = 10000;
                using (Stream reqStream = myRequest.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                }
                using (HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse())
                using (StreamReader sr = new StreamReader(myResponse.GetResponseStream(), Encoding.UTF8))
                {
                    responseResultString = sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
            }

            // This is "" both when the server answered with an empty body and when any step above
            // threw.
            return responseResultString;
        }

        /// <summary>
        /// Joins the pairs as name=value separated by '&amp;', in the dictionary's enumeration
        /// order. Values are percent-encoded with GB2312 or UTF-8 only when encode is exactly
        /// "gb2312" or "utf8". For any other string, including "UTF8" or "utf-8", the value is
        /// appended unchanged. An empty dictionary, or one whose names are all empty, yields an
        /// empty string.
        /// </summary>
        private static string BuildQuery(IDictionary<string, string> parameters, string encode)
        {
            StringBuilder postData = new StringBuilder();
            // hasParam places '&' only between emitted pairs, so skipped entries never leave a
            // leading or doubled separator.
            bool hasParam = false;
            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名为空的参数
                if (!string.IsNullOrEmpty(name))
                {
                    if (hasParam)
                    {
                        postData.Append("&");
                    }

                    postData.Append(name);
                    postData.Append("=");
                    // The comparison is an ordinary case-sensitive string equality, so the
                    // spelling of encode decides the branch.
                    if (encode == "gb2312")
                    {
                        postData.Append(HttpUtility.UrlEncode(value, Encoding.GetEncoding("gb2312")));
                    }
                    else if (encode == "utf8")
                    {
                        // HttpUtility turns a space into '+' and reserved characters into
                        // lowercase escapes. For example, "a&b c=d" becomes "a%26b+c%3dd", so it
                        // stays a single value on the server side.
                        postData.Append(HttpUtility.UrlEncode(value, Encoding.UTF8));
                    }
                    else
                    {
                        // In this branch the caller must pass a value that is already encoded,
                        // because it is copied into the body unchanged.
                        postData.Append(value);
                    }

                    hasParam = true;
                }
            }

            return postData.ToString();
        }


        /// <summary>
        /// Converts the envelope's Data list into a table whose columns are all typed string. Each
        /// list element is one row and has to serialize to a JSON array of objects, each carrying
        /// Key and Value. For example,
        /// [[{Key:id,Value:1},{Key:name,Value:A}],[{Key:id,Value:2},{Key:name,Value:B}]] gives
        /// columns id and name, with rows (1,A) and (2,B). An empty list returns a table with no
        /// columns and no rows.
        /// </summary>
        private static DataTable ResultDataToDataTable(List<Object> lstobj)
        {            
            DataTable dt = new DataTable();
            // Columns come only from the first element that produces any. Earlier elements with
            // empty arrays are passed over here, yet they still become rows in the second loop. A
            // key repeated inside that first element makes Columns.Add throw a
            // DuplicateNameException.
            for (int i = 0; i < lstobj.Count; i++)
            {
                Object tline = lstobj[i];
                // An element that does not serialize to a JSON array makes FromObject throw. The
                // exception propagates to the UrlToDataTable caller, which then returns its empty
                // table.
                JArray jarr = JArray.FromObject(tline);
                foreach (JToken dtOne in jarr)
                {
                    // An array entry that is not a JSON object fails this cast with an
                    // InvalidCastException.
                    JObject jobj = (JObject)dtOne;
                    JObject jkv = JObject.Parse(jobj.ToString());
                    if (jkv != null)
                    {
                        // The column name is the Key's text. The column type stays string even
                        // when the JSON value is a number or a boolean.
                        string k = jkv["Key"].ToString();
                        dt.Columns.Add(k, typeof(string));
                    }
                }
                if (dt.Columns.Count > 0)
                {
                    break;
                }
            }
            // Every element becomes one row, including any that came before the column-defining
            // one. Values are placed by column name, so the order of pairs may differ from row to
            // row. However, every key must already exist as a column, because the row indexer
            // throws for an unknown name.
            for (int i = 0; i < lstobj.Count; i++)
            {
                Object tline = lstobj[i];
                JArray jarr = JArray.FromObject(tline);
                // NewRow follows the schema built above. Any column a given element does not
                // mention stays DBNull in that row.
                DataRow datarow = dt.NewRow();
                foreach (JToken dtOne in jarr)
                {
                    JObject jobj = (JObject)dtOne;
                    JObject jkv = JObject.Parse(jobj.ToString());

                    if (jkv != null)
                    {
                        string k = jkv["Key"].ToString();
                        // For a JSON string value, ToString gives the bare text, so "A" becomes A
                        // without quotes. A JSON null value gives an empty string.
                        string v = jkv["Value"].ToString();
                        datarow[k] = v;
                    }
                }
                // The row is attached only after all its pairs are set. If a pair throws part-way,
                // no half-filled row is left in the table, although the caller discards the table
                // anyway.
                dt.Rows.Add(datarow);
            }

            return dt;
        }

        /// <summary>
        /// Used by every query-string wrapper. All inputs ride in strurl, and an empty body is
        /// posted.
        /// </summary>
        private static DataTable UrlToDataTable(string strurl, ref string errmsg)
        {
            return UrlToDataTable(strurl, "", ref errmsg);
        }

        /// <summary>
        /// Returns the converted Data on success. Otherwise it returns an empty table and sets
        /// errmsg to the server's Error.Message when Success is false, or to the exception text for
        /// any failure, including a timeout that GetDateBySer rethrows. errmsg is left untouched on
        /// success and when the body is empty.
        /// </summary>
        private static DataTable UrlToDataTable(string strurl, string param, ref string errmsg)
        {
            DataTable dtResult = new DataTable();
            try
            {
                string responseResultString = GetDateBySer(strurl, param);
                // An empty body returns at once without touching errmsg, so to the caller it looks
                // the same as a query with no rows.
                if (responseResultString == "")
                {
                    return dtResult;
                }

                ResponseGetDataResult rgdr = Newtonsoft.Json.JsonConvert.DeserializeObject<ResponseGetDataResult>(responseResultString);
                if (rgdr.Success)
                {
                    List<Object> lstobj = rgdr.Data;
                    // dtResult is replaced only after the conversion finishes, so an exception
                    // inside ResultDataToDataTable still leaves the empty table to be returned.
                    dtResult = ResultDataToDataTable(lstobj);
                }
                else
                {
                    errmsg = rgdr.Error.Message;
                }
            }
            catch (Exception e)
            {

                // Network, parsing and conversion failures all end up here, which is why
                // LoginValidate can show the caller why a login attempt produced no table.
                errmsg = e.Message;
            }            

            return dtResult;
        }
        /// <summary>
        /// Handles form-body calls such as UpLoadFile and AddProjectFolder. Network failures are
        /// already turned into "" by the dictionary overload of GetDateBySer, and any later
        /// exception is swallowed here, so errmsg only ever carries the server's own Error.Message.
        /// </summary>
        private static DataTable UrlToDataTable(string strurl, Dictionary<string, string> param, ref string errmsg)
        {
            DataTable dtResult = new DataTable();
            try
            {
                string responseResultString = GetDateBySer(strurl, param);
                if (responseResultString == "")
                {
                    return dtResult;
                }

                ResponseGetDataResult rgdr = Newtonsoft.Json.JsonConvert.DeserializeObject<ResponseGetDataResult>(responseResultString);
                if (rgdr.Success)
                {
                    List<Object> lstobj = rgdr.Data;
                    dtResult = ResultDataToDataTable(lstobj);
                }
                else
                {
                    errmsg = rgdr.Error.Message;
                }
            }
            catch (Exception)
            {
            }

            return dtResult;
        }

        /// <summary>
        /// Returns the envelope's Data read as an integer. It returns -1 for an empty body, for
        /// Success false (setting errmsg to the server's message) and for any exception, including
        /// a rethrown network error. errmsg is not set in that last case. A server that
        /// legitimately answers -1 looks the same as a failure.
        /// </summary>
        private static int UrlResToInt(string strurl, ref string errmsg)
        {
            int result = -1;
            try
            {
                string responseResultString = GetDateBySer(strurl, "");
                if (responseResultString == "")
                {
                    return result;
                }

                ServerResponseResult resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ServerResponseResult>(responseResultString);
                if (!resp.Success)
                {
                    errmsg = resp.Error.Message;
                    return -1;
                }
                // Data is converted through its text form, so "12" gives 12. Text such as "3.0" or
                // "abc" throws FormatException, and "2147483648" throws OverflowException, and the
                // catch turns each of these into -1.
                result = Convert.ToInt32(resp.Data.ToString());
            }
            catch
            {
                result = -1;
            }
            return result;
        }
        /// <summary>
        /// Same as the query-string variant, but the inputs are sent as a UTF-8 form body. Because
        /// GetDateBySer swallows network errors for dictionaries, a timeout shows up here as the
        /// empty-body case.
        /// </summary>
        private static int UrlResToInt(string strurl, Dictionary<string, string> param, ref string errmsg)
        {
            int result = -1;
            try
            {
                string responseResultString = GetDateBySer(strurl, param);
                if (responseResultString == "")
                {
                    return result;
                }

                ServerResponseResult resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ServerResponseResult>(responseResultString);
                if (!resp.Success)
                {
                    errmsg = resp.Error.Message;
                    return -1;
                }
                result = Convert.ToInt32(resp.Data.ToString());
            }
            catch
            {
                result = -1;
            }
            return result;
        }
        /// <summary>
        /// Returns Data's text, or "" when the body is empty, Success is false, Data is null or
        /// anything throws. There is no errmsg parameter, so a caller cannot distinguish these
        /// cases from an empty value the server actually sent.
        /// </summary>
        private static string UrlResToString(string strurl)
        {
            string result = "";
            try
            {
                string responseResultString = GetDateBySer(strurl, "");
                if (responseResultString == "")
                {
                    return result;
                }

                ServerResponseResult resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ServerResponseResult>(responseResultString);
                if (!resp.Success)
                {
                    return result;
                }
                // This check lets a successful reply with no Data return "" directly instead of
                // going through the exception path.
                if (resp.Data == null)
                {
                    return result;
                }

                result = resp.Data.ToString();
            }
            catch
            {
                result = "";
            }
            return result;
        }

        //////////////////////////////LOGIN USER /////////////////////////////////////////
        public static DataTable GetDepartTreeList(string parentDepartCode)
        {
            DataTable dt = new DataTable();

            // Query values in these wrappers are inserted with String.Format as given; only free
            // text (project fields and names, descriptions, suggestions, messages) is URL-encoded.
            // Any other value containing '&', '=', '#' or '+' changes which parameters the server
            // receives. The body-based calls such as LoginValidate avoid this.
            string surl = System.String.Format("{0}LoginUser/GetDepartTreeList?parentDepartCode={1}", sturl,parentDepartCode);
            // Because errmsg is a local that is never read, callers of this wrapper see only an
            // empty table on failure.
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Takes no input, so the URL has no query string and the helper posts a zero-length body.
        /// </summary>
        public static DataTable GetUser()
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}LoginUser/GetUser", sturl);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// departcode is placed into the query unencoded. The returned table's columns are whatever
        /// keys the first non-empty row of Data carries.
        /// </summary>
        public static DataTable GetUserByDepartCode(string departcode)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}LoginUser/GetUserByDepartCode?departcode={1}", sturl, departcode);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Unlike the query-string wrappers, the credentials travel in the form body with UTF-8
        /// percent-encoding, so userpwd "a+b" is sent as userpwd=a%2bb and arrives intact. Server
        /// rejections and local exceptions both reach the caller through errmsg, and the table is
        /// empty in either case.
        /// </summary>
        public static DataTable LoginValidate(string usernum,string userpwd, ref string errmsg)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}LoginUser/LoginValidate", sturl);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("usernum", usernum);
            dic.Add("userpwd", userpwd);
            // The body is pre-built with BuildQuery and passed as a string, so the string overload
            // sends it as-is and reports exceptions through errmsg. Passing dic instead would
            // select the dictionary overload, which reports only the server's message.
            dt = UrlToDataTable(surl, BuildQuery(dic, "utf8"), ref errmsg);
            return dt;
        }
        /// <summary>
        /// Builds the query from usernum alone. Any failure yields an empty table with no message.
        /// </summary>
        public static DataTable GetSystemModuleListByUserNum(string usernum)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}LoginUser/GetSystemModuleListByUserNum?usernum={1}", sturl, usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Sends the three values as a UTF-8 form body through the dictionary overload. The result
        /// is the server's integer Data, or -1. A network failure also gives -1, and the server's
        /// error text is dropped because errmsg is local.
        /// </summary>
        public static int UpdatePassword(string usernum,string oldpwd, string newpwd)
        {

            string surl = System.String.Format("{0}LoginUser/UpdatePassword", sturl);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("usernum", usernum);
            dic.Add("oldpwd", oldpwd);
            dic.Add("newpwd", newpwd);
            string errmsg = "";
            int result = UrlResToInt(surl, dic, ref errmsg);
            return result;
        }

        /// <summary>
        /// sortid is kept as a string and is not checked as a number on this side; the server
        /// decides whether it is valid. The result is the server's integer or -1.
        /// </summary>
        public static int AddDepartInfo(string departname, string parentdepartcode,string sortid)
        {

            string surl = System.String.Format("{0}LoginUser/AddDepartInfo?departname={1}&parentdepartcode={2}&sortid={3}", sturl, departname, parentdepartcode,sortid);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Both values go into the query unencoded. Returns the server's integer, or -1 for any
        /// failure.
        /// </summary>
        public static int UpdateDepartInfo(string departcode, string departname)
        {

            string surl = System.String.Format("{0}LoginUser/UpdateDepartInfo?departcode={1}&departname={2}", sturl, departcode, departname);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// The answer comes back as an integer. Since any failure also returns -1, a -1 here cannot
        /// be read as an answer from the server.
        /// </summary>
        public static int IsDepartHasUser(string departcode)
        {

            string surl = System.String.Format("{0}LoginUser/IsDepartHasUser?departcode={1}", sturl, departcode);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }
        /// <summary>
        /// Only departcode is sent; everything the operation does happens on the server. Returns
        /// the server's integer or -1.
        /// </summary>
        public static int DeleteDepartInfoRecursion(string departcode)
        {

            string surl = System.String.Format("{0}LoginUser/DeleteDepartInfoRecursion?departcode={1}", sturl, departcode);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }
        /// <summary>
        /// Any failure, including a timeout, yields an empty table because errmsg is local.
        /// </summary>
        public static DataTable GetProjectRoleList(string usernum)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}LoginUser/GetProjectRoleList?usernum={1}", sturl, usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// usernum and proid are inserted into the query in that order. Returns the server's
        /// integer or -1.
        /// </summary>
        public static int UpdateUserProfession(string usernum,string proid)
        {

            string surl = System.String.Format("{0}LoginUser/UpdateUserProfession?usernum={1}&proid={2}", sturl,usernum,proid);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// The new user's name goes into the query unencoded. Returns the server's integer or -1.
        /// </summary>
        public static int AddUserInfo(string username, string departcode)
        {

            string surl = System.String.Format("{0}LoginUser/AddUserInfo?username={1}&departcode={2}", sturl, username, departcode);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Five values are formatted into the query, with usernum at {1} and roles at {5}. roles is
        /// one string passed whole, and its inner format is left to the server.
        /// </summary>
        public static int UpdateUserInfo(string usernum ,string username, string departcode,string proid,string roles)
        {

            string surl = System.String.Format("{0}LoginUser/UpdateUserInfo?usernum={1}&username={2}&departcode={3}&proid={4}&roles={5}", sturl,usernum, username, departcode,proid,roles);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Like UpdatePassword, this sends the new password in a form body rather than in the URL.
        /// Errors are discarded and a failure reads as -1.
        /// </summary>
        public static int ResetPassword(string usernum,string newpwd)
        {

            string surl = System.String.Format("{0}LoginUser/ResetPassword", sturl);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("usernum", usernum);
            dic.Add("newpwd", newpwd);
            string errmsg = "";
            int result = UrlResToInt(surl, dic, ref errmsg);
            return result;
        }
        /// <summary>
        /// Sends one query parameter. Returns the server's integer, or -1 for any failure.
        /// </summary>
        public static int DeleteUserInfo(string usernum)
        {

            string surl = System.String.Format("{0}LoginUser/DeleteUserInfo?usernum={1}", sturl, usernum);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Looks users up by roleid. Returns an empty table on any failure.
        /// </summary>
        public static DataTable GetUserListByRoleId(string roleid)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}LoginUser/GetUserListByRoleId?roleid={1}", sturl, roleid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// usernums is passed through unencoded as one value. Returns the server's integer or -1.
        /// </summary>
        public static int AddOrUpdateRoleUsers(string roleid,string usernums)
        {

            string surl = System.String.Format("{0}LoginUser/AddOrUpdateRoleUsers?roleid={1}&usernums={2}", sturl, roleid, usernums);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// start and number are ints, so they format as plain decimal digits. Only prjname is
        /// encoded, so a search for "A&amp;B" is sent as A%26B and stays one value.
        /// </summary>
        public static DataTable GetProjectList(int start,int number,string departcode,string prjname)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Project/GetProjectList?start={1}&number={2}&departcode={3}&prjname={4}", sturl
                , start
                , number
                , departcode
                , HttpUtility.UrlEncode(prjname));
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// prjname is encoded in the same way as in GetProjectList, while usernum is inserted as
        /// given.
        /// </summary>
        public static DataTable GetUserProjectList(string usernum, string prjname)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Project/GetUserProjectList?usernum={1}&prjname={2}", sturl
                , usernum
                , HttpUtility.UrlEncode(prjname));
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// The text and the two JSON arguments are URL-encoded into the query, so their braces,
        /// quotes, '#', '+' and '&amp;' reach the server intact. Long JSON adds to the URL length.
        /// </summary>
        public static int AddProject( string PrjYear, string PrjName, string Contact, string ContactPhone, string PrjLocation, string DepartCode, string PrjTypeId, 
            string PrjDescribe, string TemplateId, string ProvinceId, string CityId, string PrjMemberJson,string PrjRoleUserJson)
        {

            // The fourteen placeholders are split across three concatenated pieces. String.Format
            // matches them by index, so the argument list below must keep the same order, and an
            // index with no matching argument throws FormatException.
            string surl = "{0}Project/AddProject?PrjYear={1}&PrjName={2}&Contact={3}";
            surl += "&ContactPhone={4}&PrjLocation={5}&DepartCode={6}&PrjTypeId={7}";
            surl += "&PrjDescribe={8}&TemplateId={9}&ProvinceId={10}&CityId={11}&PrjMemberJson={12}&PrjRoleUserJson={13}";
            surl = System.String.Format(surl
                , sturl
                , PrjYear
                , HttpUtility.UrlEncode(PrjName)
                , HttpUtility.UrlEncode(Contact)
                , HttpUtility.UrlEncode(ContactPhone)
                , HttpUtility.UrlEncode(PrjLocation)
                , DepartCode
                , PrjTypeId
                , HttpUtility.UrlEncode(PrjDescribe)
                , TemplateId
                , ProvinceId
                , CityId
                , HttpUtility.UrlEncode(PrjMemberJson)
                , HttpUtility.UrlEncode(PrjRoleUserJson));
            string errmsg = "";
            // The integer the server returns becomes the result, and a failure gives -1 with no
            // message.
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Uses the same fields and the same encoding as AddProject, with PrjID added as {14} at
        /// the end of the query. The fifteen format arguments must stay in index order.
        /// </summary>
        public static int SaveEditProject(string PrjID,string PrjYear, string PrjName, string Contact, string ContactPhone, string PrjLocation, string DepartCode, string PrjTypeId,
            string PrjDescribe, string TemplateId, string ProvinceId, string CityId, string PrjMemberJson, string PrjRoleUserJson)
        {

            string surl = "{0}Project/SaveEditProject?PrjYear={1}&PrjName={2}&Contact={3}";
            surl += "&ContactPhone={4}&PrjLocation={5}&DepartCode={6}&PrjTypeId={7}";
            surl += "&PrjDescribe={8}&TemplateId={9}&ProvinceId={10}&CityId={11}&PrjMemberJson={12}&PrjRoleUserJson={13}&PrjID={14}";
            surl = System.String.Format(surl
                , sturl
                , PrjYear
                , HttpUtility.UrlEncode(PrjName)
                , HttpUtility.UrlEncode(Contact)
                , HttpUtility.UrlEncode(ContactPhone)
                , HttpUtility.UrlEncode(PrjLocation)
                , DepartCode
                , PrjTypeId
                , HttpUtility.UrlEncode(PrjDescribe)
                , TemplateId
                , ProvinceId
                , CityId
                , HttpUtility.UrlEncode(PrjMemberJson)
                , HttpUtility.UrlEncode(PrjRoleUserJson)
                ,PrjID);
            // The result is the server's integer, or -1 for any failure.
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Queries by project id. Returns an empty table on failure.
        /// </summary>
        public static DataTable GetUserPrjProfession(string PrjID)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Project/GetUserPrjProfession?PrjID={1}", sturl, PrjID);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Same pattern as GetUserPrjProfession, against a different endpoint.
        /// </summary>
        public static DataTable GetUserPrjRole(string PrjID)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Project/GetUserPrjRole?PrjID={1}", sturl, PrjID);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Returns the project's details as a table. Any failure leaves it empty without a message.
        /// </summary>
        public static DataTable GetProjectFullInfo(string PrjID)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Project/GetProjectFullInfo?PrjID={1}", sturl, PrjID);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        public static int DeleteProject(string prjid)
        {

            // The format string and its arguments are split over two statements; the outcome is
            // the same single query parameter.
            string surl = "{0}Project/DeleteProject?prjid={1}";
            surl = System.String.Format(surl
                , sturl, prjid );

            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// isDir is a string sent exactly as given, so the caller chooses its textual form.
        /// </summary>
        public static DataTable GetPrjFolderFile(string prjid,string usernum,string isDir)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Project/GetPrjFolderFile?prjid={1}&usernum={2}&isDir={3}", sturl, prjid,usernum, isDir);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// prjid and usernum are inserted into the query in that order.
        /// </summary>
        public static DataTable GetProjectUserFolderTree(string prjid, string usernum)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetProjectUserFolderTree?prjid={1}&usernum={2}", sturl, prjid, usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Queries by prjid alone. An empty table also means failure.
        /// </summary>
        public static DataTable GetProjectFolderTree(string prjid )
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetProjectFolderTree?prjid={1}", sturl, prjid );
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Same inputs as GetProjectUserFolderTree, sent to the file-tree endpoint.
        /// </summary>
        public static DataTable GetProjectUserFileTree(string prjid, string usernum)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetProjectUserFileTree?prjid={1}&usernum={2}", sturl, prjid, usernum  );
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Looks up files by folderid. Returns an empty table on any failure.
        /// </summary>
        public static DataTable GetFolderFileList(string folderid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetFolderFileList?folderid={1}", sturl, folderid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// The history is keyed by sameFileId rather than by a single file id.
        /// </summary>
        public static DataTable GetFileHistoryList(string sameFileId)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetFileHistoryList?sameFileId={1}", sturl, sameFileId);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// The following two methods send the same fileid to opposite endpoints: files this one
        /// refers to, and files that refer to it.
        /// </summary>
        public static DataTable GetReferFileList(string fileid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetReferFileList?fileid={1}", sturl, fileid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        public static DataTable GetBeReferredFileList(string fileid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetBeReferredFileList?fileid={1}", sturl, fileid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// The answer arrives as an integer, and -1 also stands for any failure.
        /// </summary>
        public static int IsPrjCanBeSetTemplate(string prjid)
        {

            string surl = System.String.Format("{0}Project/IsPrjCanBeSetTemplate?prjid={1}", sturl,prjid);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// usernum is inserted into the query unencoded.
        /// </summary>
        public static DataTable GetPrjByUserNum(string usernum)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Project/GetPrjByUserNum?usernum={1}", sturl, usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Both ids go into the query in the order prjid, then roleid.
        /// </summary>
        public static DataTable GetUserByRoleId(string prjid,string roleid)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Project/GetUserByRoleId?prjid={1}&roleid={2}", sturl, prjid,roleid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Three ids are inserted into the query in the order prjid, dirid, roleid.
        /// </summary>
        public static DataTable GetPrjProoRoleUser(string prjid, string dirid, string roleid)
        {
            DataTable dt = new DataTable();


            string surl = System.String.Format("{0}Project/GetPrjProoRoleUser?prjid={1}&dirid={2}&roleid={3}", sturl, prjid, dirid, roleid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Queries by fileid. An empty table means either no data or a failure.
        /// </summary>
        public static DataTable GetFileLinkByFileId(string fileid )
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetFileLinkByFileId?fileid={1}", sturl, fileid );
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Same query shape as GetFileLinkByFileId, against a different endpoint.
        /// </summary>
        public static DataTable GetSameFileByFileId(string fileid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetSameFileByFileId?fileid={1}", sturl, fileid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Returns Data as text through UrlResToString. The result is "" on any failure, so an
        /// empty string cannot be told apart from a missing file.
        /// </summary>
        public static string GetMaxVerFileId(string fileid)
        {

            string surl = System.String.Format("{0}Project/GetMaxVerFileId?fileid={1}", sturl, fileid);
            string result= UrlResToString(surl);
            return result;
        }


        /// <summary>
        /// The three ids are inserted unencoded. Returns the server's integer or -1.
        /// </summary>
        public static int UpdateReferFile(string fileid,string referoldid,string refernewid)
        {

            string surl = System.String.Format("{0}Project/UpdateReferFile?fileid={1}&referoldid={2}&refernewid={3}", sturl, fileid, referoldid, refernewid);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// prjid and usernum are placed into the query in that order.
        /// </summary>
        public static DataTable GetUserInfoByPrj(string prjid,string usernum)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetUserInfoByPrj?prjid={1}&usernum={2}", sturl, prjid,usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Queries by fileid. Returns an empty table on failure.
        /// </summary>
        public static DataTable GetNewReferFile(string fileid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetNewReferFile?fileid={1}", sturl, fileid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Queries by prjid alone.
        /// </summary>
        public static DataTable GetPrjUserInfo(string prjid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetPrjUserInfo?prjid={1}", sturl, prjid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Four ids are formatted into the query in the order prjid, dirid, proid, roleid.
        /// </summary>
        public static DataTable GetUserByDirId(string prjid,string dirid , string proid, string roleid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Project/GetUserByDirId?prjid={1}&dirid={2}&proid={3}&roleid={4}", sturl,prjid, dirid, proid, roleid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Like the other Config lookups that take no arguments, this posts an empty body to a bare
        /// URL and returns the rows, or an empty table.
        /// </summary>
        public static DataTable GetAllPrjType()
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Config/GetAllPrjType", sturl );
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        public static DataTable GetAllPrjPhase()
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Config/GetAllPrjPhase", sturl);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        public static DataTable GetAllPrjProfession()
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Config/GetAllPrjProfession", sturl);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Has no query string; the city list is fetched separately with GetCityByProvince.
        /// </summary>
        public static DataTable GetProvinceList()
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Config/GetProvinceList", sturl);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// provinceId is inserted unencoded.
        /// </summary>
        public static DataTable GetCityByProvince(string provinceId)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Config/GetCityByProvince?provinceId={1}", sturl, provinceId);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// usernums is passed as one unencoded value.
        /// </summary>
        public static DataTable GetUserProfessionInfo(string usernums)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Config/GetUserProfessionInfo?usernums={1}", sturl, usernums);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        public static DataTable GetRole()
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Config/GetRole", sturl);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        public static DataTable GetUserRole()
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Config/GetUserRole", sturl);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        public static DataTable GetFileReviewStatus()
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Config/GetFileReviewStatus", sturl);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// The Config add, update and delete wrappers below return the server's integer, or -1 on
        /// any failure. Their names and ids go into the query unencoded.
        /// </summary>
        public static int AddProjectType(string typename)
        {

            string surl = System.String.Format("{0}Config/AddProjectType?typename={1}", sturl, typename);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        public static int UpdateProjectType(string typeid,string typename)
        {

            string surl = System.String.Format("{0}Config/UpdateProjectType?typeid={1}&typename={2}", sturl,typeid, typename);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        public static int DeleteProjectType(string typeid)
        {

            string surl = System.String.Format("{0}Config/DeleteProjectType?typeid={1}", sturl, typeid);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        public static int AddProjectPhase(string phasename)
        {

            string surl = System.String.Format("{0}Config/AddProjectPhase?phasename={1}", sturl, phasename);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        public static int UpdateProjectPhase(string phaseid, string phasename)
        {

            string surl = System.String.Format("{0}Config/UpdateProjectPhase?phaseid={1}&phasename={2}", sturl, phaseid, phasename);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        public static int DeleteProjectPhase(string phaseid)
        {

            string surl = System.String.Format("{0}Config/DeleteProjectPhase?phaseid={1}", sturl, phaseid);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }
        /// <summary>
        /// The endpoint path is spelled AddProjectProfression and is sent exactly that way,
        /// together with the matching Update and Delete paths below.
        /// </summary>
        public static int AddProjectProfression(string proname)
        {

            string surl = System.String.Format("{0}Config/AddProjectProfression?proname={1}", sturl, proname);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        public static int UpdateProjectProfression(string proid, string proname)
        {

            string surl = System.String.Format("{0}Config/UpdateProjectProfression?proid={1}&proname={2}", sturl, proid, proname);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        public static int DeleteProjectProfression(string proid)
        {

            string surl = System.String.Format("{0}Config/DeleteProjectProfression?proid={1}", sturl, proid);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        public static DataTable GetFileConfig()
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Config/GetFileConfig", sturl);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        public static DataTable GetReviewType()
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Config/GetReviewType", sturl);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// templatetype is inserted unencoded.
        /// </summary>
        public static DataTable GetTemplateList(string templatetype)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Template/GetTemplateList?templatetype={1}", sturl, templatetype);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        public static DataTable GetTemplate(string templateid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Template/GetTemplate?templateid={1}", sturl, templateid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        public static DataTable GetTemplateTreeList(string templateId )
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Template/GetTemplateTreeList?templateId={1}", sturl,templateId);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// usernum is not a parameter; it is read from ArxDbData.globvalue at call time. Only
        /// prjname is encoded. The arguments fill {1} prjId, {2} templateId, {3} usernum and {4}
        /// prjname.
        /// </summary>
        public static int BuildProjectTemplate(string prjId, string prjname, string templateId)
        {

            string surl = System.String.Format("{0}Template/BuildProjectTemplate?prjid={1}&templateId={2}&usernum={3}&prjname={4}", sturl, prjId, templateId, ArxDbData.globvalue.instance().Usernum, HttpUtility.UrlEncode(prjname));
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Returns a table instead of an integer, so the caller reads the server's reply rows. The
        /// table is empty on failure.
        /// </summary>
        public static DataTable AddTemplate(string name, string type, string usernum)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}Template/AddTemplate?name={1}&type={2}&usernum={3}", sturl, name, type,usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Deletes by templateId. Returns the server's integer, or -1 for any failure.
        /// </summary>
        public static int DeleteTemplate(string templateId)
        {

            string surl = System.String.Format("{0}Template/DeleteTemplate?templateId={1}", sturl, templateId);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// name goes into the query unencoded, unlike the project text fields.
        /// </summary>
        public static int RenameNode(string templateId, string name)
        {

            string surl = System.String.Format("{0}Template/RenameNode?templateId={1}&name={2}", sturl,templateId, name );
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }
        /// <summary>
        /// newname goes into the query unencoded.
        /// </summary>
        public static int RenameFolderNode(string id, string newname)
        {

            string surl = System.String.Format("{0}Template/RenameFolderNode?id={1}&newname={2}", sturl, id, newname);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Returns the server's reply as a table. name and the ids are inserted unencoded.
        /// </summary>
        public static DataTable AddCustomNode(string templateid,string pid, string name ,string usernum)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Template/AddCustomNode?templateId={1}&pid={2}&name={3}&usernum={4}", sturl, templateid, pid, name,usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Same as AddCustomNode, plus phaseid at {5}.
        /// </summary>
        public static DataTable AddPhaseNode(string templateid, string pid, string name, string usernum, string phaseid)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Template/AddPhaseNode?templateId={1}&pid={2}&name={3}&usernum={4}&phaseid={5}", sturl, templateid, pid, name, usernum,phaseid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Sends only the node id. Returns the server's integer or -1.
        /// </summary>
        public static int DeleteNodeRecursion(string id)
        {

            string surl = System.String.Format("{0}Template/DeleteNodeRecursion?id={1}", sturl, id);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Extends AddPhaseNode with professionid at {6}. All seven arguments stay in index order.
        /// </summary>
        public static DataTable AddProfessionNode(string templateid, string pid, string name, string usernum, string phaseid, string professionid)
        {
            DataTable dt = new DataTable();

            string surl = System.String.Format("{0}Template/AddProfessionNode?templateId={1}&pid={2}&name={3}&usernum={4}&phaseid={5}&professionid={6}", sturl, templateid, pid, name, usernum, phaseid, professionid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// filelist is passed as one unencoded value. Returns the server's integer or -1.
        /// </summary>
        public static int ArchiveFileList(string usernum,string filelist)
        {

            string surl = System.String.Format("{0}ArchiveFile/ArchiveFileList?usernum={1}&filelist={2}", sturl, usernum,filelist);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Queries by prjid. Returns an empty table on failure.
        /// </summary>
        public static DataTable GetArchiveFileByPrj(string prjid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}ArchiveFile/GetArchiveFileByPrj?prjid={1}", sturl, prjid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Queries by usernum. Returns an empty table on failure.
        /// </summary>
        public static DataTable GetArchivePrjAndFile(string usernum)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}ArchiveFile/GetArchivePrjAndFile?usernum={1}", sturl, usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Only descript is encoded. The caller's errmsg receives the server's Error.Message when
        /// Success is false. A network or parsing exception still gives -1 but leaves errmsg
        /// unchanged.
        /// </summary>
        public static int SubmitDrawingCheck(string prjid, string fileid ,string descript,string applyusernum, string proofreadernum ,string flowid, ref String errmsg )
        {

            string surl = System.String.Format(
                "{0}DrawingCheck/SubmitDrawingCheck?prjid={1}&fileid={2}&descript={3}&applyusernum={4}&proofreadernum={5}&flowid={6}"
                , sturl, prjid, fileid, HttpUtility.UrlEncode(descript),  applyusernum, proofreadernum,flowid);
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Queries by fileid alone. An empty table means either no records or a failure.
        /// </summary>
        public static DataTable GetDrawingCheckRecordListWhenStartAgain(string fileid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetDrawingCheckRecordListWhenStartAgain?fileid={1}", sturl, fileid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// fileid and flowid are inserted into the query in that order.
        /// </summary>
        public static DataTable GetDrawingCheckRecordListCurFlow(string fileid, string flowid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetDrawingCheckRecordListCurFlow?fileid={1}&flowid={2}", sturl, fileid, flowid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Queries by id. Returns an empty table on failure.
        /// </summary>
        public static DataTable GetApplyReviewRecordById(string id)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetApplyReviewRecordById?id={1}", sturl, id);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Queries by prjid. Returns an empty table on failure.
        /// </summary>
        public static DataTable GetApplyReviewRecordByPrjId(string prjid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetApplyReviewRecordByPrjId?prjid={1}", sturl, prjid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// id and prjid are placed into the query in that order.
        /// </summary>
        public static DataTable GetReviewUserById(string id , string prjid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetReviewUserById?id={1}&prjid={2}", sturl, id,prjid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
      
        /// <summary>
        /// start and number are ints formatted as decimal digits. optype and auditid are passed as
        /// given.
        /// </summary>
        public static DataTable GetUnApprovedList(int start, int number , string usernum,string optype,string auditid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetUnApprovedList?start={1}&number={2}&usernum={3}&optype={4}&auditid={5}", sturl
                ,start
                ,number
                ,usernum
                ,optype
                ,auditid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
        /// <summary>
        /// Takes the same parameters and query shape as GetUnApprovedList, against the
        /// already-approved endpoint.
        /// </summary>
        public static DataTable GetAlreadyApprovedList(int start, int number, string usernum ,string optype , string auditid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetAlreadyApprovedList?start={1}&number={2}&usernum={3}&optype={4}&auditid={5}", sturl
                , start
                , number
                , usernum
                ,optype
                ,auditid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Both ids are inserted unencoded.
        /// </summary>
        public static DataTable GetReceiveUser(string prjid,string usernum)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetReceiveUser?prjid={1}&usernum={2}", sturl, prjid,usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Only descript is encoded. receiveusers is passed as one raw value. errmsg behaves as in
        /// SubmitDrawingCheck.
        /// </summary>
        public static int SubmitSourceSmall(string prjid, string fileid, string descript, string applyusernum,  string receiveusers ,ref string errmsg)
        {

            string surl = System.String.Format(
               "{0}DrawingCheck/SubmitSourceSmall?prjid={1}&fileid={2}&descript={3}&applyusernum={4}&receiveusers={5}"
               , sturl, prjid, fileid, HttpUtility.UrlEncode(descript), applyusernum , receiveusers);
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Same as SubmitSourceSmall, with proofreadernum added at {5} and receiveusers moved to
        /// {6}.
        /// </summary>
        public static int SubmitSource(string prjid, string fileid, string descript, string applyusernum, string proofreadernum, string receiveusers, ref string errmsg)
        {

            string surl = System.String.Format(
               "{0}DrawingCheck/SubmitSource?prjid={1}&fileid={2}&descript={3}&applyusernum={4}&proofreadernum={5}&receiveusers={6}"
               , sturl, prjid, fileid, HttpUtility.UrlEncode(descript), applyusernum, proofreadernum ,receiveusers);
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Returns the server's integer, or -1 on failure.
        /// </summary>
        public static int GetFileSuggestMaxBH(string fileid)
        {

            string surl = System.String.Format("{0}DrawingCheck/GetFileSuggestMaxBH?fileid={1}", sturl, fileid);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Same as GetFileSuggestMaxBH, with auditid added to the query.
        /// </summary>
        public static int GetFileSuggestMaxBHByAuditTypeId(string fileid , string auditid)
        {

            string surl = System.String.Format("{0}DrawingCheck/GetFileSuggestMaxBHByAuditTypeId?fileid={1}&auditid={2}", sturl, fileid,auditid);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Only suggesttext is encoded. suggestposition and suggesttextheight are inserted as
        /// given, so their textual form has to suit a query value.
        /// </summary>
        public static int AddReviewSuggest(string fileid, string suggesttext , string suggestposition , string auditid , string suggesttype , string suggestusernum , string suggesttextheight,
            string strbh)
        {

            string surl = System.String.Format("{0}DrawingCheck/AddReviewSuggest?fileid={1}&suggesttext={2}&suggestposition={3}&auditid={4}&suggesttype={5}&suggestusernum={6}&suggesttextheight={7}&strbh={8}", sturl, 
            fileid
            , HttpUtility.UrlEncode(suggesttext)
            , suggestposition
            , auditid
            , suggesttype
            , suggestusernum
            , suggesttextheight
            , strbh);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }
        /// <summary>
        /// fileid and auditid are placed into the query in that order.
        /// </summary>
        public static DataTable GetReviewSuggest(string fileid ,string auditid )
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetReviewSuggest?fileid={1}&auditid={2}", sturl, fileid, auditid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }
       
        /// <summary>
        /// The three ints format as plain decimal digits, so no encoding is needed for them.
        /// </summary>
        public static int UpdateSuggestResult(int id,int val, int type)
        {

            string surl = System.String.Format("{0}DrawingCheck/UpdateSuggestResult?id={1}&val={2}&type={3}", sturl,id,val, type);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// errmsg receives the server's message when Success is false. Any exception gives -1 and
        /// leaves errmsg as it was.
        /// </summary>
        public static int UpdateReviewStatus(string id,  string statusid , ref string errmsg)
        {

            string surl = System.String.Format("{0}DrawingCheck/UpdateReviewStatus?id={1}&statusid={2}", sturl, id, statusid);
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Shares the parameter list and encoding of SubmitDrawingCheck, against the proofread
        /// endpoint.
        /// </summary>
        public static int SubmitProofread(string prjid, string fileid, string descript, string applyusernum, string proofreadernum, string flowid, ref String errmsg)
        {

            string surl = System.String.Format(
                "{0}DrawingCheck/SubmitProofread?prjid={1}&fileid={2}&descript={3}&applyusernum={4}&proofreadernum={5}&flowid={6}"
                , sturl, prjid, fileid, HttpUtility.UrlEncode(descript), applyusernum, proofreadernum, flowid);
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Shares the parameter list and encoding of SubmitProofread, against the verify endpoint.
        /// </summary>
        public static int SubmitVerify(string prjid, string fileid, string descript, string applyusernum, string proofreadernum,string flowid, ref String errmsg)
        {

            string surl = System.String.Format(
                "{0}DrawingCheck/SubmitVerify?prjid={1}&fileid={2}&descript={3}&applyusernum={4}&proofreadernum={5}&flowid={6}"
                , sturl, prjid, fileid, HttpUtility.UrlEncode(descript), applyusernum, proofreadernum ,flowid);
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Sends the id alone and returns the server's integer, or -1 on failure.
        /// </summary>
        public static int UnApprovedReceive(string id)
        {
            string surl = System.String.Format("{0}DrawingCheck/UnApprovedReceive?id={1}", sturl, id);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// Calls the same UnApprovedReceive endpoint with the same id, so both methods have the
        /// same effect and result.
        /// </summary>
        public static int AlreadyApprovedReceive(string id)
        {

            return UnApprovedReceive(id);
        }


        /// <summary>
        /// Deletes by id. Returns the server's integer or -1.
        /// </summary>
        public static int DeleteReviewSuggestById(string id)
        {

            string surl = System.String.Format("{0}DrawingCheck/DeleteReviewSuggestById?id={1}", sturl, id);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// suggesttext and remark are encoded, while suggestposition and txth are inserted as
        /// given. errmsg is set only by a server-side failure.
        /// </summary>
        public static int UpdateReviewSuggestById(string id, string suggesttext, string suggestposition, string txth, string remark, ref string errmsg)
        {

            string surl = System.String.Format("{0}DrawingCheck/UpdateReviewSuggestById?id={1}&suggesttext={2}&suggestposition={3}&txth={4}&remark={5}", sturl, id, HttpUtility.UrlEncode(suggesttext), suggestposition, txth, HttpUtility.UrlEncode(remark));
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// prjid and usernum are inserted into the query in that order.
        /// </summary>
        public static DataTable GetUserSubmitFile(string prjid, string usernum)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetUserSubmitFile?prjid={1}&usernum={2}", sturl, prjid, usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }


        /// <summary>
        /// Same inputs as GetUserSubmitFile, sent to the receive endpoint.
        /// </summary>
        public static DataTable GetUserReceiveFile(string prjid, string usernum)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetUserReceiveFile?prjid={1}&usernum={2}", sturl, prjid, usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }


        /// <summary>
        /// Queries by fileid. Returns an empty table on failure.
        /// </summary>
        public static DataTable GetFileSubmitUserInfo(string fileid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetFileSubmitUserInfo?fileid={1}", sturl, fileid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }



        /// <summary>
        /// Queries by fileid. Returns an empty table on failure.
        /// </summary>
        public static DataTable GetFileMaxFlowIdApplyReView(string fileid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetFileMaxFlowIdApplyReView?fileid={1}", sturl, fileid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Same query as GetFileMaxFlowIdApplyReView, against the endpoint that returns every
        /// record.
        /// </summary>
        public static DataTable GetFileAllApplyReview(string fileid)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DrawingCheck/GetFileAllApplyReview?fileid={1}", sturl, fileid);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Posts the caller's dictionary as a UTF-8 form body, so its values may hold any text.
        /// Entries with an empty name are dropped by BuildQuery. errmsg gets only the server's
        /// message, since this path swallows network and parsing exceptions.
        /// </summary>
        public static DataTable UpLoadFile(Dictionary<string, string> dicp, ref string errmsg)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DirFile/UpLoadFile", sturl);
            dt = UrlToDataTable(surl, dicp, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Same body handling as UpLoadFile, sent to the refer-file endpoint.
        /// </summary>
        public static DataTable UpLoadReferFile(Dictionary<string, string> dicp, ref string errmsg)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DirFile/UpLoadReferFile", sturl);
            dt = UrlToDataTable(surl, dicp, ref errmsg);
            return dt;
        }

        /// <summary>
        /// samefile is inserted unencoded. Returns the server's integer or -1.
        /// </summary>
        public static int DeleteFile(string samefile)
        {

            string surl = System.String.Format("{0}DirFile/DeleteFile?samefile={1}", sturl, samefile);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }
        
        /// <summary>
        /// Sends the new name in the form body, so spaces and '&amp;' in it arrive intact. A
        /// network failure returns -1 without any errmsg text.
        /// </summary>
        public static int ReNameFile(string filename, string samefileid, ref string errmsg)
        {

            string surl = System.String.Format("{0}DirFile/ReNameFile", sturl);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("filename", filename);
            dic.Add("samefileid", samefileid);
            int result = UrlResToInt(surl, dic, ref errmsg);
            return result;
        }

        /// <summary>
        /// Same as ReNameFile, but keyed by the folder id.
        /// </summary>
        public static int ReNameFolder(string filename, string id, ref string errmsg)
        {

            string surl = System.String.Format("{0}DirFile/ReNameFolder", sturl);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("filename", filename);
            dic.Add("id", id);
            int result = UrlResToInt(surl, dic, ref errmsg);
            return result;
        }
        
        /// <summary>
        /// All eight fields go in the form body, each percent-encoded. starttime and endtime are
        /// sent as the caller formatted them. Failures yield an empty table and no message, because
        /// errmsg is local.
        /// </summary>
        public static DataTable AddProjectFolder(string filename, string pid, string prjid, string usernum, string phaseid, string professionid, string starttime, string endtime)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}DirFile/AddProjectFolder", sturl);
            string errmsg = "";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("filename", filename);
            dic.Add("pid", pid);
            dic.Add("prjid", prjid);
            dic.Add("usernum", usernum);
            dic.Add("phaseid", phaseid);
            dic.Add("professionid", professionid);
            dic.Add("starttime", starttime);
            dic.Add("endtime", endtime);
            dt = UrlToDataTable(surl, dic, ref errmsg);
            return dt;
        }


        /// <summary>
        /// Unlike the rename methods, this sends its values in the query. errmsg is set only when
        /// the server reports Success false.
        /// </summary>
        public static int DeleteFolder(string id, string usernum, ref string errmsg)
        {

            string surl = System.String.Format("{0}DirFile/DeleteFolder?id={1}&usernum={2}", sturl, id, usernum);
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// prjid and usernum are inserted into the query in that order.
        /// </summary>
        public static DataTable GetTaskList(string prjid, string usernum)
        {
            DataTable dt = new DataTable();
            string surl = System.String.Format("{0}ProjectTask/GetTaskList?prjid={1}&usernum={2}", sturl, prjid,usernum);
            string errmsg = "";
            dt = UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Sends taskId alone. Returns the server's integer or -1.
        /// </summary>
        public static int TaskFinish(string taskId)
        {

            string surl = System.String.Format("{0}ProjectTask/TaskFinish?taskId={1}", sturl, taskId);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }

        /// <summary>
        /// The sender is always the session user from globvalue. The fields are sent both in the
        /// query string and in the form body; the message is URL-encoded in both, so the two
        /// copies agree.
        /// </summary>
        public static int AddMsg(string msgtype, string receiveusernum,string contentid, string msg,string prjid,string fileid )
        {
            // The sender comes from the session state at call time, not from a parameter.
            string sendusernum = ArxDbData.globvalue.instance().Usernum;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("msgtype", msgtype);
            dic.Add("sendusernum", sendusernum);
            dic.Add("receiveusernum", receiveusernum);
            dic.Add("contentid", contentid);
            dic.Add("msg", msg);
            dic.Add("prjid", prjid);
            dic.Add("fileid", fileid);
            // Only msg is encoded here; the other fields are inserted as given, while the body
            // copy encodes every value.
            string surl = System.String.Format("{0}MQMessage/AddMsg?msgtype={1}&sendusernum={2}&receiveusernum={3}&contentid={4}&msg={5}&prjid={6}&fileid={7}", sturl, msgtype, sendusernum, receiveusernum,contentid,HttpUtility.UrlEncode(msg),prjid,fileid);
            string errmsg = "";
            // The dictionary overload is chosen, so dic becomes the body. A network failure
            // therefore gives -1 with no message.
            int result = UrlResToInt(surl, dic, ref errmsg);
            return result;
        }

        /// <summary>
        /// isread is a string sent as given.
        /// </summary>
        public static DataTable GetReceiveMsg(string usernum, string isread)
        {
            string surl = System.String.Format("{0}MQMessage/GetReceiveMsg?usernum={1}&isread={2}", sturl, usernum, isread);
            string errmsg = "";
            DataTable dt = new DataTable();
            dt =UrlToDataTable(surl, ref errmsg);
            return dt;
        }

        /// <summary>
        /// Marks the message by id. Returns the server's integer or -1.
        /// </summary>
        public static int SetMsgRead(string id)
        {

            string surl = System.String.Format("{0}MQMessage/SetMsgRead?id={1}", sturl, id);
            string errmsg = "";
            int result = UrlResToInt(surl, ref errmsg);
            return result;
        }
        /// <summary>
        /// Parses Data's text as a flat JSON object of string values, so {"id":"5","name":"a.dwg"}
        /// yields two entries. A nested object or array among the values makes that parse throw.
        /// The handler below then returns the empty dictionary, and errmsg is set only when Success
        /// is false.
        /// </summary>
        private static Dictionary<string, string> UrlToDic(string strurl, Dictionary<string, string> param, ref string errmsg)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                string responseResultString = GetDateBySer(strurl, param);
                if (responseResultString == "")
                {
                    return dic;
                }

                ServerResponseResult resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ServerResponseResult>(responseResultString);
                if (resp.Success)
                {
                    // A JSON null Data makes resp.Data null, and ToString then throws. That exception
                    // is swallowed, and the empty dictionary created above is returned.
                    dic = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(resp.Data.ToString());
                }
                else
                {
                    errmsg = resp.Error.Message;
                }
            }
            catch (Exception)
            {
            }

            return dic;
        }
        /// <summary>
        /// prjid and filename go in a UTF-8 form body. The result is empty whenever the lookup
        /// fails, or when the server returns no fields.
        /// </summary>
        public static Dictionary<string, string> GetFileInfoByFileName(string prjid,string filename,  ref string errmsg)
        {
           
            Dictionary<string, string> dics = new Dictionary<string, string>();
            dics.Add("prjid", prjid);
            dics.Add("filename", filename);
            string surl = System.String.Format("{0}DirFile/GetFileInfoByFileName", sturl);
            Dictionary<string, string> dic = UrlToDic(surl, dics, ref errmsg);
            return dic;
        }
    }
}
