/*
 * Sends queued cImq messages to an HTTP open interface. Init must run first: through
 * modXml.GetMbOpeninterfaceInfo it fills the shared static fields with the base URL, two enable
 * switches and any config error, and it loads the allowed app ids from
 * Global.g_DBAgent.GetWxDDApp. SendMsg2Wx then checks each message against the app id, the config
 * error and its source type, and posts imq.ToJson() through CallMbOpenInterface to one of two
 * actions under cstController.
 */
using CLD;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// 调用快速敏捷开放接口类
/// </summary>
public class modWebService
{
    /// <summary>
    /// 传给企业后台的工作实例待办/反馈类型
    /// </summary>
    public const string cstController = "/api/mbopeninterface";
    /// <summary>
    /// Action names go after cstController and a slash, e.g. m_sUrl +
    /// "/api/mbopeninterface/submitwi".
    /// </summary>
    public const string cstMethod_submitwi = "submitwi";
    public const string cstMethod_SendReminder = "SendReminder";

    /// <summary>
    /// 快速敏捷开放接口配置参数
    /// </summary>
    private static bool m_bWorkItemSubmited = false;
    private static bool m_bReminder = false;
    private static string m_sUrl = "";
    private static string m_sConfigErr = "";
    /// <summary>
    /// Starts empty, so before Init runs every SendMsg2Wx call fails the app id check.
    /// </summary>
    private static List<int> m_oWxDDApp = new List<int>();
    /// <summary>
    /// 加载快速敏捷访问模块配置参数
    /// </summary>
    public static void Init()
    {
        modXml.GetMbOpeninterfaceInfo(ref m_sUrl, ref m_bWorkItemSubmited, ref m_bReminder, ref m_sConfigErr);
        m_oWxDDApp = Global.g_DBAgent.GetWxDDApp();
        modLogFile.WriteLog_(string.Format("调用快速敏捷开放接口配置参数: AppID配置{0}", (m_oWxDDApp != null && m_oWxDDApp.Count > 0) ? "不" : ""));
    }

    /// <summary>
    /// 调用快速敏捷
    /// </summary>
    private static bool CallMbOpenInterface(string url, string json, ref string errmsg, string type = "post")
    {
        try
        {
            errmsg = "";
            Encoding encoding = Encoding.UTF8;
            // Any throw, including the WebException that GetResponse raises for an error status,
            // becomes a false result with the exception message in errmsg.
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Accept = "application/json";
            request.ContentType = "application/json";
            request.Method = type.ToUpper();
            byte[] buffer = encoding.GetBytes(json);
            // ContentLength is the UTF-8 byte count, not the char count, and must be set before
            // the request stream is written.
            request.ContentLength = buffer.Length;
            request.GetRequestStream().Write(buffer, 0, buffer.Length);
            var response = (HttpWebResponse)request.GetResponse();
            using (var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                errmsg = sr.ReadToEnd();
            }
            // Success means an empty body; any text the server returns counts as failure and
            // becomes the error message.
            return string.IsNullOrEmpty(errmsg);
        }
        catch (Exception ex)
        {
            errmsg = ex.Message;
            return false;
        }
    }

    /// <summary>
    /// 调用快速敏捷开放接口
    /// </summary>
    /// <param name="imq">待发送的消息</param>
    /// <param name="errmsg">错误信息</param>
    /// <returns></returns>
    public static bool SendMsg2Wx(cImq imq, ref string errmsg)
    {
        // This is checked before the config error, so an unknown AppId gets this message even when
        // configuration also failed.
        if (m_oWxDDApp == null || !m_oWxDDApp.Contains(imq.AppId))
        {
            errmsg = "未配置接收的AppID";
            return false;
        }
        errmsg = m_sConfigErr;
        if(!string.IsNullOrEmpty(errmsg))
        {
            return false;
        }

        try
        {
            bool bResult = false;
            string sAct = "";

            // Six reminder-style sources share the SendReminder action and the m_bReminder switch,
            // and the three workflow sources use submitwi and m_bWorkItemSubmited. Any other
            // source, such as imMsg or Test, is rejected.
            switch (imq.SourceType)
            {
                case CESEnum_ImQSourceType.autoCmd:
                case CESEnum_ImQSourceType.smartRmd:
                case CESEnum_ImQSourceType.regAudit:
                case CESEnum_ImQSourceType.caseFill:
                case CESEnum_ImQSourceType.ruleMessageApply:
                case CESEnum_ImQSourceType.autoCommitErr:
                    if (!m_bReminder)
                    {
                        errmsg = "未启用该类消息发送";
                        return false;
                    }
                    sAct = cstMethod_SendReminder;
                    bResult = CallMbOpenInterface(m_sUrl + cstController + "/" + sAct, imq.ToJson(), ref errmsg, "POST");
                    break;
                case CESEnum_ImQSourceType.wfBack:
                case CESEnum_ImQSourceType.wfTodo:
                case CESEnum_ImQSourceType.wfDeadLine:
                    if (!m_bWorkItemSubmited)
                    {
                        errmsg = "未启用该类消息发送";
                        return false; // 禁用微信待办
                    }
                    sAct = cstMethod_submitwi;
                    bResult = CallMbOpenInterface(m_sUrl + cstController + "/" + sAct, imq.ToJson(), ref errmsg, "POST");

                    break;
                default:
                    errmsg = "非法的类型";
                    return false;
            }
            return bResult;
        }
        catch (Exception ex)
        {
            // Only exceptions that escape the switch are logged; failures from CallMbOpenInterface
            // come back in errmsg without logging.
            errmsg = ex.Message;
            modLogFile.WriteLog_(errmsg);
            return false;
        }
    }

}
