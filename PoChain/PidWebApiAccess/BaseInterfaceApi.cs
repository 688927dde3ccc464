/*
 * Sends form-encoded or multipart POST requests to the configured data server and turns the
 * replies into text or typed objects. One static HttpClient and one static MyToken dictionary are
 * shared by every instance, and each request carries the dictionary's entries as headers until
 * PostResponseWithoutToken clears them. Callers set Controller, AcTion, PostData, and IFormFile
 * for uploads, then call a PostResponse method. All of them except PostResponseOrThrow turn
 * failures into an empty string or a new T. ToDataTable and BaseInterfaceApiTest stand apart: one
 * turns object lists into tables, the other probes a server address.
 */
namespace PidWebApiAccess
{
    using Meltetix;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Reflection;
    using System.Text;
    using System.Web;

    /// <summary>
    /// 在线模式的数据服务器客户端：以表单 POST 到 http://{服务器}:{端口}/api/{Controller}/{AcTion}
    /// </summary>
    public class BaseInterfaceApi
    {
        /// <summary>
        /// A single client shared by all calls keeps connections reusable. Its 30-second timeout
        /// applies to every request and surfaces as an exception.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>登录后的令牌，作为请求头发送</summary>
        public static Dictionary<string, string> MyToken { get; } = new Dictionary<string, string>();

        public string Controller { get; set; }
        public string AcTion { get; set; }
        public Dictionary<string, string> PostData { get; set; } = new Dictionary<string, string>();
        /// <summary>上传的文件：表单字段名 → 本地路径</summary>
        public Dictionary<string, string> IFormFile { get; set; } = new Dictionary<string, string>();

        private string Url
        {
            get
            {
                string server = LoginInfo.SystemSettings.SEServer_address;
                return $"{(server.StartsWith("http") ? "" : "http://")}{server}:{LoginInfo.SystemSettings.SEServer_addressPort}/api/{Controller}/{AcTion}";
            }
        }

        internal static StringContent Form(Dictionary<string, string> data)
        {
            // Keys are sent as they are, and only values are URL-encoded. A null value becomes
            // empty and a null dictionary gives an empty body, so {a: "x y", b: null} becomes
            // a=x+y&b=.
            string body = string.Join("&", (data ?? new Dictionary<string, string>()).Select(kv => kv.Key + "=" + HttpUtility.UrlEncode(kv.Value ?? "")));
            return new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");
        }

        private string Send(HttpContent content)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Url) { Content = content })
            {
                // TryAddWithoutValidation lets token values through even if they don't fit the
                // header's usual format.
                foreach (var kv in MyToken) { request.Headers.TryAddWithoutValidation(kv.Key, kv.Value); }
                // Blocks on .Result, so the calling thread waits until the reply arrives or the
                // timeout fires.
                using (HttpResponseMessage response = Client.SendAsync(request).Result)
                {
                    // Any status outside 2xx throws here, so error replies never reach
                    // deserialization.
                    response.EnsureSuccessStatusCode();
                    return response.Content.ReadAsStringAsync().Result;
                }
            }
        }

        /// <summary>原始应答正文</summary>
        public string PostResponse()
        {
            // An empty result means either a failed request or an empty reply body; callers cannot
            // tell the two apart.
            try { return Send(Form(PostData)); }
            catch (Exception) { return string.Empty; }
        }

        /// <summary>应答反序列化；服务器不可达时返回空对象（RspCode 0）</summary>
        public T PostResponse<T>() where T : new()
        {
            // A JSON null reply deserializes to null, and ?? replaces it with a new T, as the
            // catch does for any exception. For AjaxRspJson that means RspCode 0.
            try { return JsonConvert.DeserializeObject<T>(Send(Form(PostData))) ?? new T(); }
            catch (Exception) { return new T(); }
        }

        /// <summary>登录（尚无令牌）</summary>
        public T PostResponseWithoutToken<T>() where T : new()
        {
            // Clears the token shared by every instance before sending, so this request carries no
            // token headers, and neither do later ones until a token is stored again.
            MyToken.Clear();
            return PostResponse<T>();
        }

        /// <summary>用户状态轮询：服务器不可达时抛出异常</summary>
        public T PostResponseOrThrow<T>()
        {
            // There is no catch and no fallback: network errors, non-2xx statuses and malformed
            // JSON reach the caller, and a JSON null reply returns default(T).
            return JsonConvert.DeserializeObject<T>(Send(Form(PostData)));
        }

        /// <summary>multipart 表单：PostData 与 IFormFile 中的文件</summary>
        public T PostResponseIFormFile<T>() where T : new()
        {
            try
            {
                MultipartFormDataContent content = new MultipartFormDataContent();
                foreach (var kv in PostData) { content.Add(new StringContent(kv.Value ?? ""), kv.Key); }
                // Each file is read fully into memory and sent under its form field name with only
                // the file name, not the path. A missing file throws, and the catch turns that
                // into a new T.
                foreach (var kv in IFormFile) { content.Add(new ByteArrayContent(File.ReadAllBytes(kv.Value)), kv.Key, Path.GetFileName(kv.Value)); }
                return JsonConvert.DeserializeObject<T>(Send(content)) ?? new T();
            }
            catch (Exception) { return new T(); }
        }

        /// <summary>每个公共属性一列（可空类型取其基础类型）；表名为类型名</summary>
        public static DataTable ToDataTable<T>(IEnumerable<T> list)
        {
            DataTable dt = new DataTable(typeof(T).Name);
            PropertyInfo[] props = typeof(T).GetProperties();
            foreach (PropertyInfo p in props)
            {
                // DataTable columns cannot use Nullable<T> types, so the underlying type is used
                // instead, and null values are stored as DBNull.
                dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            }
            // A null list yields a table that has columns but no rows.
            foreach (T item in list ?? Enumerable.Empty<T>())
            {
                dt.Rows.Add(props.Select(p => p.GetValue(item) ?? DBNull.Value).ToArray());
            }
            return dt;
        }
    }

    /// <summary>测试服务器是否可达：返回应答正文，失败时返回空串</summary>
    public static class BaseInterfaceApiTest
    {
        public static string PostResponse(Dictionary<string, string> form, string url)
        {
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                {
                    // Uses its own client with a 10-second timeout, disposed after the call. No
                    // status check is made, so the body is returned whatever the status code, and
                    // any exception gives an empty string.
                    return client.PostAsync((url.StartsWith("http") ? "" : "http://") + url, BaseInterfaceApi.Form(form)).Result.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception) { return string.Empty; }
        }
    }
}
