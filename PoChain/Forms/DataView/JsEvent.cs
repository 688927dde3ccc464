/*
 * Answers calls from an embedded chart page: it returns chart JSON for the device in
 * FrmMain.currParametersID, saves exported PNG images and shows or hides the chart window. Chart
 * JSON is built from Redis summary, channel, history and mark data, then stored back in Redis so
 * later calls return the cached text. SetChartHidden must be assigned before SaveImage or
 * XCloseDisplayintXCloseDisplay runs, or those calls throw NullReferenceException.
 */
using Newtonsoft.Json;
using Meltetix.Business;
using MeltetixModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Meltetix.Forms.DataView
{
    public class JsEvent
    {
        /// <summary>
        /// 委托传值函数 关闭数据动态展示界面
        /// </summary>
        /// <param name="display"></param>
        public delegate void DisPlay(bool display);
        /// <summary>
        /// C的WrodJS接口类     委托声明
        /// </summary>
        public DisPlay SetChartHidden;

        /// <summary>
        /// 获取当前设备的曲线图数据
        /// </summary>
        /// <param name="ss"></param>
        public string ShowTestArg(string ss)
        {
            // Any exception, whether from Redis or from building the model, makes the method
            // return null.
            try
            {
                string result = string.Empty;
                var redisUp = Meltetix.WriteLog.Redis.RedisInstance();
                object redisValueLine = redisUp.Getlinechart(FrmMain.currParametersID);
                // No cached chart for this device, so the model is built from the four Redis data
                // sets.
                if (redisValueLine == null)
                {
                    Dictionary<string, object> param = new Dictionary<string, object>()
                     {
                         {"DeviceID",FrmMain.currParametersID },
                         {"SendAgentOnline",LoginInfo.SystemSettings.SysteModel=="离线模式"  },
                         {"languageName",LoginInfo.SystemSettings.Language.Trim()=="简体中文"  },
                         {"Paging",false  },
                         {"dt1",redisUp.GetSummery(FrmMain.currParametersID) },
                         {"dt2",redisUp.GetChannelData(FrmMain.currParametersID) },
                         {"dt3",redisUp.GetHistoryData(FrmMain.currParametersID) },
                         {"dt4",redisUp.GetMarks(FrmMain.currParametersID) }
                     };
                    MeltetixModel.CGraphCreateModelCopy objCGraphCreateModelCopy = Business.Online_mode.BuildChartModel(param, $"{LoginInfo.SystemSettings.DateFormat} {LoginInfo.SystemSettings.TimeFormat}");
                    // The language flag is set on the built model before serialization, so it is
                    // part of the JSON that gets cached.
                    objCGraphCreateModelCopy.LanguageCmd_Report = LoginInfo.SystemSettings.Language.Trim() == "简体中文";

                    result = JsonConvert.SerializeObject(objCGraphCreateModelCopy);
                    // Caching the JSON sends later calls for the same device down the else branch.
                    redisUp.Setlinechart(FrmMain.currParametersID, result);
                    return result;
                }
                else
                {
                    result = redisValueLine.ToString();
                }

                return result;
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// The file at path is overwritten; an invalid Base64 payload throws FormatException before
        /// anything is written.
        /// </summary>
        public void SaveImage(string base64Info, string path) 
        {
            //切割Base64字符串获取图片数据
            Match match = Regex.Match(base64Info, "data:image/png;base64,([\\w\\W]*)$");
            // Only a PNG data URL prefix is stripped, e.g. "data:image/png;base64,AAAA" becomes
            // "AAAA"; any other input is decoded as given.
            if (match.Success)
            {
                base64Info = match.Groups[1].Value;
            }
            //将Base64字符串解码为字节数组
            byte[] buffer = Convert.FromBase64String(base64Info);
            //将字节数组保存为图片
            System.IO.File.WriteAllBytes(path, buffer);
            //报告关闭数据操作界面/动态图表
            SetChartHidden(false);
            //提示用户导出成功
            MessageBox.Show(FormExpansion.UITextLanguage("messsuccess"));
        }
        /// <summary>
        /// 当js执行保存图片代码成功后关闭或显示动态图表窗体
        /// </summary>
        /// <param name="Display"></param>
        public void XCloseDisplayintXCloseDisplay(bool Display)
        {
            // Passes the flag straight to the delegate that the host window assigned.
            SetChartHidden(Display);
        }

    }
}
