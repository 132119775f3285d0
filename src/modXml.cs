/*
 * Reads the interface settings from ES_Im_Server.exe.config in the application base directory.
 * Each appSettings/add entry whose value holds an http address becomes the URL, and that entry's
 * child switch element can turn the two enable flags on. No exception escapes: a failure is logged
 * and stored in configErr, and url and the flags keep whatever values they had reached.
 */
using System;
using System.IO;
using System.Xml;

public class modXml
{
    /// <summary>
    /// 加载快速敏捷访问模块配置参数
    /// </summary>
    /// <param name="url">中转服务器</param>
    /// <param name="useWorkItemSubmited">是否启用待办消息发送配置项</param>
    /// <param name="useReminder">是否启用提醒消息发送配置项</param>
    /// <param name="configErr">配置错误信息</param>
    public static void GetMbOpeninterfaceInfo(ref string url, ref bool useWorkItemSubmited, ref bool useReminder, ref string configErr)
    {
        XmlDocument document = null;
        XmlElement root = null;
        XmlNodeList entries = null;
        XmlElement entry = null;
        XmlElement switches = null;
        int i = 0;
        try
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ES_Im_Server.exe.config");

            if (!System.IO.File.Exists(path))
            {
                throw new Exception("未找到配置文件" + path);
            }
            document = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities.
            document.XmlResolver = null;
            document.Load(path);
            root = document.DocumentElement;
            if (root == null)
            {
                return;
            }
            if (root.GetAttribute("key") == "gsMB_OpenInterfaceUrl")
            {
                throw new Exception("读取配置文件错误");
            }
            entries = root.SelectNodes("appSettings/add");
            for (i = 0; i < entries.Count; i++)
            {
                entry = (XmlElement)entries.Item(i);
                // url takes only an entry's value that holds an http address.
                string sUrl = entry.GetAttribute(elsXML.cstrXMLB_3);
                if (string.IsNullOrEmpty(sUrl))
                    continue;
                if (sUrl.ToLower().IndexOf("http") == -1)
                    continue;
                // Each later matching entry overwrites url, so the last one wins even when its
                // switches are missing.
                url = sUrl;
                switches = (XmlElement)entry.SelectSingleNode(elsXML.mXMLR_11101);
                if (switches == null)
                    continue;
                // An entry without the elsXML.mXMLR_11104 attribute leaves both flags unchanged,
                // including the one read through mXMLR_11103.
                if (!switches.HasAttribute(elsXML.mXMLR_11104))
                    continue;
                // The flags only move from false to true, so one true entry keeps a flag on, and a
                // caller that passes true is never reset.
                if (!useWorkItemSubmited)
                {
                    useWorkItemSubmited = switches.GetAttribute(elsXML.mXMLR_11103).ToLower() == "true";
                }
                if (!useReminder)
                {
                    useReminder = switches.GetAttribute(elsXML.mXMLR_11104).ToLower() == "true";
                }
            }
            // url is passed by ref, so a value that was already non-empty on entry also passes
            // this check.
            if (string.IsNullOrEmpty(url))
            {
                throw new Exception(elsXML.mXMLR_11102);
            }
        }
        catch (Exception ex)
        {
            configErr = ex.Message;
            modLogFile.WriteLog_(elsXML.mXMLR_11105 + ex.Message);
        }
    }
}
