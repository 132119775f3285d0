using System;
using System.IO;
using System.Xml;

/// <summary>
/// Reads settings for the open interface from the service's own .config file.
/// </summary>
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
        XmlElement element = null;
        XmlNodeList list = null;
        XmlElement element2 = null;
        XmlElement element3 = null;
        int num = 0;
        try
        {
            // The file name is fixed and looked up next to the running assembly; a missing file
            // becomes configErr text.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ES_Im_Server.exe.config");

            if (!System.IO.File.Exists(path))
            {
                throw new Exception("未找到配置文件" + path);
            }
            document = new XmlDocument();
            // A null resolver keeps Load from fetching external DTDs or entities.
            document.XmlResolver = null;
            document.Load(path);
            element = document.DocumentElement;
            // Returns without setting configErr, so callers see no error and keep their prior
            // values.
            if (element == null)
            {
                return;
            }
            if (element.GetAttribute("key") == "gsMB_OpenInterfaceUrl")
            {
                throw new Exception("读取配置文件错误");
            }
            // Every appSettings/add entry is examined; the switches are collected across all of
            // them.
            list = element.SelectNodes("appSettings/add");
            for (num = 0; num < list.Count; num++)
            {
                element2 = (XmlElement)list.Item(num);
                // url takes only an entry's value that holds an http address.
                string sUrl = element2.GetAttribute(elsXML.cstrXMLB_3);
                if (string.IsNullOrEmpty(sUrl))
                    continue;
                // Case-insensitive check that the value contains "http" anywhere; entries without
                // it are skipped.
                if (sUrl.ToLower().IndexOf("http".ToLower()) == -1)
                    continue;
                url = sUrl;
                element3 = (XmlElement)element2.SelectSingleNode(elsXML.mXMLR_11101);
                if (element3 == null)
                    continue;
                // Entries lacking this attribute are skipped even if the other switch attribute is
                // present.
                if (!element3.HasAttribute(elsXML.mXMLR_11104))
                    continue;
                // Once true, a switch is not overwritten by later entries, so any single entry
                // saying true turns it on.
                if (!useWorkItemSubmited)
                {
                    // Case-insensitive: "True", "TRUE" and "true" all enable; any other text, or a
                    // missing attribute, gives false.
                    useWorkItemSubmited = element3.GetAttribute(elsXML.mXMLR_11103).ToLower() == "True".ToLower();
                }
                if (!useReminder)
                {
                    useReminder = element3.GetAttribute(elsXML.mXMLR_11104).ToLower() == "True".ToLower();
                }
            }
            // An empty url after the loop is reported as a configuration error.
            if (string.IsNullOrEmpty(url))
            {
                throw new Exception(elsXML.mXMLR_11102);
            }
        }
        catch (Exception ex)
        {
            // Every failure ends up only as a message in configErr and the log; the caller must
            // check it.
            configErr = ex.Message;
            modLogFile.WriteLog_(elsXML.mXMLR_11105 + ex.Message);
        }
    }
}
