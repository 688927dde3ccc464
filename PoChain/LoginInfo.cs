/*
 * Holds process-wide login state: system settings loaded once by the static constructor, the
 * current user, and session limits. Settings come from SystemSettings.json. The server address,
 * port and mode are then overlaid from SweetXML.xml in the working directory. Any type that reads
 * LoginInfo triggers this load first.
 */
namespace Meltetix
{
    using Newtonsoft.Json;
    using Meltetix.Business;
    using Meltetix.Foundation;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    public class LoginInfo
    {
        public static SystemSettings SystemSettings { get; set; } = new SystemSettings();
        static LoginInfo()
        {
            // The JSON file holds Base64 of UTF-8 JSON. A missing file is created empty, and an
            // empty file yields defaults that are then saved. Any read or decode exception yields
            // defaults that are not saved.
            try
            {
                ConfigBll configBll = new ConfigBll();
                if (!File.Exists("SystemSettings.json")) { File.Create("SystemSettings.json").Dispose(); }
                string SettingString = File.ReadAllText("SystemSettings.json");
                if (!Common.Nil(SettingString)) { SystemSettings = JsonConvert.DeserializeObject<SystemSettings>(Encoding.UTF8.GetString(Convert.FromBase64String(SettingString))); }
                else { SystemSettings = new SystemSettings(); SystemSettings.SaveSystemSettings(); }//如果不存在则保存默认在offline的配置
            }
            catch (Exception)
            {
                SystemSettings = new SystemSettings();//不存在该文件的时候默认配置
            }


            // This load is outside the try. If the file is missing or malformed, the static
            // constructor throws, and every later access to LoginInfo raises
            // TypeInitializationException.
            XDocument xDocument = XDocument.Load(Directory.GetCurrentDirectory() + "/SweetXML.xml");
            if (SystemSettings.FDAModule)
            {
                //在线模式
                SystemSettings.SEServer_address = xDocument.Descendants("OnlineIP").FirstOrDefault().Value;
                // Each value comes from the first element with that name. IsAgentOnline text
                // "True" selects online mode; any other text selects offline mode.
                SystemSettings.SEServer_addressPort = xDocument.Descendants("Ports").FirstOrDefault().Value;
                SystemSettings.SysteModel = xDocument.Descendants("IsAgentOnline").FirstOrDefault().Value == "True" ? "在线模式" : "离线模式";
            }
            else
            {
                //离线模式            
                xDocument.Descendants("IsAgentOnline").FirstOrDefault().Value = "False";
                // Outside FDA mode, the edited document, with IsAgentOnline set to False, is
                // written back over the file. FileMode.Create truncates the file first.
                using (FileStream fs1 = new FileStream(Directory.GetCurrentDirectory() + "/SweetXML.xml", FileMode.Create))
                {
                    xDocument.Save(fs1);//XML添加字段   写进去
                }


                SystemSettings.SysteModel = "离线模式";
                SystemSettings.SEServer_address = string.Empty;
                SystemSettings.SEServer_addressPort = string.Empty;


            }
        }

        public static LoginUserInfo User
        {
            get { return SR<LoginUserInfo>.Inst; }
        }

        public static int LoginCount { get; set; }
        /// <summary>
        /// Measured in minutes; StartInactivityTimeout treats 0 as disabled.
        /// </summary>
        public static int NotActiveTime { get; set; }
        public static int PasswordExpireDay { get; set; }

        public static bool IsPermission(Permissions p)
        {
            // Exact, case-sensitive string match of Common.Name(p) against the user's permission
            // list.
            return User.Permissions.Contains(Common.Name(p));
        }

        /// <summary>
        /// 读取配置语言
        /// </summary>
        /// <param name="AppKey"></param>
        /// <returns></returns>
        private static string SetValue(string AppKey)
        {
            //初始化xml             
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Directory.GetCurrentDirectory() + "/SweetXML.xml");//加载Xml文件      
            // Returns the named attribute of element Buddyxml under root Ofonline. An absent
            // attribute gives an empty string, and an absent element makes GetAttribute throw
            // NullReferenceException.
            XmlElement xmlElem = (XmlElement)xmlDoc.SelectSingleNode("Ofonline/Buddyxml");//节点选择
            return xmlElem.GetAttribute(AppKey);//尝试对具有指定名称的特性赋值 
        }
    }

    public sealed class LoginUserInfo
    {
        public string UserId { get; set; }
        public string ViuserID { get; set; }
        public string UserName { get; set; }
        public string FullName { get; set; }
        public string UserType { get; set; }
        /// <summary>
        /// Starts as an empty list, so IsPermission works before any permissions are filled in.
        /// </summary>
        public List<string> Permissions { get; set; } = new List<string>();
        public List<string> Signs { get; set; } = new List<string>();
    }
}
