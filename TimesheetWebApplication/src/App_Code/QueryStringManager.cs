/*
 * Holds name/value pairs for a URL query string and converts them to and from a single
 * RSA-encrypted token. A sender calls Add, then Encrypt, and appends the result under one
 * parameter with AddValueToUrl. The receiver passes that parameter to the string constructor,
 * which runs Decrypt. It then checks each Has property before reading the typed value. The Has
 * properties turn parse failures into false, but the getters parse again and either throw or
 * return defaults, so check first and read second.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Collections.Specialized;

using BusinessLogicLayer;
using BusinessLogicLayer.Utilities;

namespace TimesheetWebApplication.App_Code
{
    public class QueryStringManager
    {
        /// <summary>
        /// Every member shares this collection. When the collection constructor is used, it is the
        /// caller's own object, so Add and Clear change that object too.
        /// </summary>
        private NameValueCollection queryString;

        public QueryStringManager()
        {
            queryString = new NameValueCollection();
        }

        public QueryStringManager(NameValueCollection queryString)
        {
            if (queryString == null)
            {
                throw new ArgumentNullException("queryString");
            }
            this.queryString = queryString;
        }

        public QueryStringManager(string encryptedQueryString)
        {
            // A null or empty string gives an empty collection, because Decrypt skips decryption
            // for it.
            queryString = QueryStringManager.Decrypt(encryptedQueryString);
        }

        public bool HasRequest
        {
            get
            {
                if (this.queryString["Request"] == null) return false;
                return true;
            }
        }

        public string Request
        {
            get
            {
                return this.queryString["Request"];
            }
        }

        public bool HasTimesheetId
        {
            get
            {
                try
                {
                    if (this.queryString["TimesheetId"] == null) return false;
                    // Convert.ToInt64 throws for text such as "abc" or for values outside the
                    // Int64 range, and the catch turns that into false. A key added twice reads
                    // back comma-joined, for example "1,2", which also fails here.
                    Convert.ToInt64(this.queryString["TimesheetId"]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public Int64 TimesheetId
        {
            get
            {
                // Convert.ToInt64 returns 0 for a missing key instead of throwing, so check
                // HasTimesheetId first to tell an absent id from zero.
                return Convert.ToInt64(this.queryString["TimesheetId"]);
            }
        }

        public bool HasOrganisationId
        {
            get
            {
                try
                {
                    if (this.queryString["OrganisationId"] == null) return false;
                    Convert.ToInt32(this.queryString["OrganisationId"]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public int OrganisationId
        {
            get
            {
                return Convert.ToInt32(this.queryString["OrganisationId"]);
            }
        }

        public bool HasUserId
        {
            get
            {
                try
                {
                    if (this.queryString["UserId"] == null) return false;
                    Convert.ToInt64(this.queryString["UserId"]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public Int64 UserId
        {
            get
            {
                return Convert.ToInt64(this.queryString["UserId"]);
            }
        }

        public bool HasTimesheetView
        {
            get
            {
                try
                {
                    if (this.queryString["TimesheetView"] == null) return false;
                    // Enum.Parse accepts a member name, case-sensitively, or any numeric string,
                    // even one that matches no defined member.
                    Enum.Parse(typeof(CommonConstants.TimesheetView), this.queryString["TimesheetView"]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public CommonConstants.TimesheetView TimesheetView
        {
            get
            {
                // Unlike the numeric getters, a missing key throws here, because Enum.Parse
                // rejects null.
                return (CommonConstants.TimesheetView )Enum.Parse(typeof(CommonConstants.TimesheetView), this.queryString["TimesheetView"]);
            }
        }

        public bool HasTimesheetStatusId
        {
            get
            {
                try
                {
                    if (this.queryString["TimesheetStatusId"] == null) return false;
                    // Int16 holds -32768 to 32767, so "40000" gives false.
                    Convert.ToInt16(this.queryString["TimesheetStatusId"]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public short TimesheetStatusId
        {
            get
            {
                return Convert.ToInt16(this.queryString["TimesheetStatusId"]);
            }
        }

        public static string AddValueToUrl(string url, string name, string value)
        {
            StringBuilder sb = new StringBuilder(url);
            // Only the last non-space character is examined. ("page.aspx", "Request", "X") gives
            // "page.aspx?Request=X&", and adding ("b", "Y") to that gives
            // "page.aspx?Request=X&b=Y&". The value is appended as given, so callers encode it, as
            // Encrypt does.
            if (sb.ToString().Trim().EndsWith("?") || sb.ToString().Trim().EndsWith("&"))
            {
                sb.Append(name + "=" + value + "&");
            }
            else
            {
                sb.Append("?" + name + "=" + value + "&");
            }
            return sb.ToString();
        }

        public static NameValueCollection Decrypt(string encryptedQueryString)
        {
            string data;
            string[] nameValueArray;
            NameValueCollection nameValue = new NameValueCollection();

            if (!String.IsNullOrEmpty(encryptedQueryString))
            {
                // Decryption uses the private key, which pairs with the public key in Encrypt. No
                // URL decoding happens here, so the token must arrive already decoded.
                data = Cryptographer.Decrypt(encryptedQueryString, Cryptographer.EncryptionType.RSA, CommonConstants.Configuration.PrivateEncryptionKey, null);
                foreach (string nameValuePair in data.Split(new char[] { '&' }))
                {
                    // Only the first two parts of each split are kept, so "a=b=c" stores a = b,
                    // and a pair with no '=' throws IndexOutOfRangeException. Values therefore
                    // must not contain '&' or '='.
                    nameValueArray = nameValuePair.Split(new char[] { '=' });
                    nameValue.Add(nameValueArray[0], nameValueArray[1]);
                }
            }

            return nameValue;

        }

        public string Encrypt()
        {
            // For example, this gives "OrganisationId=5&UserId=7". An empty collection gives "",
            // which is returned unencrypted.
            string encryptedQueryString = this.ToString();

            if (!String.IsNullOrEmpty(encryptedQueryString))
            {
                encryptedQueryString = Cryptographer.Encrypt(encryptedQueryString, Cryptographer.EncryptionType.RSA, CommonConstants.Configuration.PublicEncryptionKey, null);
                // Encoded so the whole ciphertext can travel as one query-string value.
                encryptedQueryString = HttpUtility.UrlEncode(encryptedQueryString);
            }

            return encryptedQueryString;
        }

        public void Add(string name, string value)
        {
            // Both checks also throw ArgumentNullException for empty strings, so a pair added here
            // is never skipped by ToString.
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (String.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            // NameValueCollection.Add keeps earlier values under an existing name, and the indexer
            // then returns them comma-joined.
            queryString.Add(name, value);

        }

        public string GetValue(string name)
        {
            return this.queryString[name];
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string item in this.queryString)
            {
                // Null or empty values can reach this only through a constructor, for example "a="
                // in a decrypted token, because Add refuses them.
                if (!String.IsNullOrEmpty(this.queryString[item]))
                {
                    sb.Append(item + "=" + this.queryString[item] + "&");
                }
            }

            if (sb.Length > 0)
            {
                // Drops the final '&' that the loop leaves after the last pair.
                sb.Remove(sb.Length - 1, 1);
            }

            return sb.ToString();

        }

        public void Clear()
        {
            this.queryString.Clear();
        }

    }
}
