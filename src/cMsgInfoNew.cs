/*
 * Converts a message, made of a UserInfo part and a MsgInfo part, to and from an XML string. ToXml
 * builds a MsgInfo root holding a UserInfo element and an Info element, with the body text in a
 * Content child of Info. FromXml reads that same shape back into fresh UserInfo and MsgInfo
 * objects. Both methods share the one XmlDocument field, and FromXml also reads ClientIp and
 * ClientPort, which ToXml does not write.
 */
using CLD;
using System;
using System.Xml;

/// <summary>
/// cMsgInfoNew
/// </summary>
public class cMsgInfoNew
{
  #region Property

  // User info
  public UserInfo UserInfo = new UserInfo();

  // Message info
  public MsgInfo MsgInfo = new MsgInfo();

  #endregion Property

  #region Var

  /// <summary>
  /// Creates the elements ToXml builds and holds the document FromXml parses; ToXml never attaches
  /// its elements to it, so calling ToXml leaves the loaded document unchanged.
  /// </summary>
  private XmlDocument m_oXml = new XmlDocument();

  #endregion Var

  #region Public method

  #region ToXml

  /// <summary>
  /// Returns only the root element's markup, with no XML declaration; attribute values come
  /// straight from the current UserInfo and MsgInfo fields.
  /// </summary>
  public string ToXml()
  {
    string sMsgInfo;

    try
    {
      XmlElement oMsgInfo;

      oMsgInfo = m_oXml.CreateElement("MsgInfo");

      // 用戶訊息
      XmlElement oUserInfo;
      oUserInfo = m_oXml.CreateElement("UserInfo");
      oUserInfo.SetAttribute("SessionId", this.UserInfo.SessionId);
      oUserInfo.SetAttribute("Uid", this.UserInfo.Uid);
      oUserInfo.SetAttribute("Server", this.UserInfo.Server);
      oUserInfo.SetAttribute("Db", this.UserInfo.Db);
      oUserInfo.SetAttribute("Uname", this.UserInfo.UserName);
      oUserInfo.SetAttribute("ULogin", this.UserInfo.UserLogin);
      // The boolean is written as a word, and FromXml treats only the exact text "IM" as true, so
      // any other value reads back as false.
      oUserInfo.SetAttribute("IsIm", this.UserInfo.IsIm ? "IM" : "MobileMessenger");
      oUserInfo.SetAttribute("ToJid", this.UserInfo.ToJid);
      oMsgInfo.AppendChild(oUserInfo);

      // 用戶訊息
      XmlElement oInfo;
      oInfo = m_oXml.CreateElement("Info");
      // Enums are stored as their integer values, so an ESop whose int value is 2 is written as
      // iESop="2", and FromXml casts int.Parse("2") back to the enum.
      oInfo.SetAttribute("iESop", ((int)this.MsgInfo.ESop).ToString());
      oInfo.SetAttribute("iSourceType", ((int)this.MsgInfo.SourceType).ToString());
      oInfo.SetAttribute("SourceId", this.MsgInfo.SourceId);
      oInfo.SetAttribute("FromDisp", this.MsgInfo.FromDisp);
      oInfo.SetAttribute("StopSesIds", this.MsgInfo.StopSesIds);
      oMsgInfo.AppendChild(oInfo);

      // 訊息
      XmlNode oMsgString = m_oXml.CreateElement("Content");
      oMsgString.InnerText = this.MsgInfo.Body;
      // Content sits inside Info rather than the root, which is why FromXml looks it up under
      // oInfo.
      oInfo.AppendChild(oMsgString);

      sMsgInfo = oMsgInfo.OuterXml;
    }
    catch (Exception ex)
    {
      throw ex;
    }

    return sMsgInfo;
  }

  #endregion ToXml

  #region FromXml

  /// <summary>
  /// Returns false only for null or empty input; otherwise it either fills both properties and
  /// returns true or lets the exception propagate.
  /// </summary>
  public bool FromXml(string xml)
  {
    try
    {
      if (string.IsNullOrEmpty(xml))
        return false;

      try
      {
        // A null resolver stops the parser from fetching external resources such as a referenced
        // DTD.
        m_oXml.XmlResolver = null;
        m_oXml.LoadXml(xml);
      }
      catch (Exception ex)
      {
        throw ex;
      }

      XmlElement oMsgInfo;

      oMsgInfo = m_oXml.DocumentElement;

      // The body runs once and ends at the break.
      while (true)
      {
        // 用戶資訊
        XmlElement oUserInfo;
        XmlElement oInfo;
        oUserInfo = (XmlElement)oMsgInfo.SelectSingleNode("UserInfo");
        oInfo = (XmlElement)oMsgInfo.SelectSingleNode("Info");

        XmlNode oMsgStringNode;
        // If the root has no Info child, oInfo is null and this call throws; a missing UserInfo
        // child throws at the first HasAttribute below.
        oMsgStringNode = oInfo.SelectSingleNode("Content");

        // Fresh objects mean attributes missing from the input keep the defaults of a new UserInfo
        // or MsgInfo rather than values from an earlier call.
        this.UserInfo = new UserInfo();

        if (oUserInfo.HasAttribute("SessionId"))
        {
          this.UserInfo.SessionId = oUserInfo.GetAttribute("SessionId");
        }

        if (oUserInfo.HasAttribute("Uid"))
        {
          this.UserInfo.Uid = oUserInfo.GetAttribute("Uid");
        }

        if (oUserInfo.HasAttribute("Server"))
        {
          this.UserInfo.Server = oUserInfo.GetAttribute("Server");
        }

        if (oUserInfo.HasAttribute("Db"))
        {
          this.UserInfo.Db = oUserInfo.GetAttribute("Db");
        }

        if (oUserInfo.HasAttribute("Uname"))
        {
          this.UserInfo.UserName = oUserInfo.GetAttribute("Uname");
        }

        if (oUserInfo.HasAttribute("ULogin"))
        {
          this.UserInfo.UserLogin = oUserInfo.GetAttribute("ULogin");
        }

        // 是否為IM
        if (oUserInfo.HasAttribute("IsIm"))
        {
          this.UserInfo.IsIm = oUserInfo.GetAttribute("IsIm") == "IM";
        }

        if (oUserInfo.HasAttribute("ToJid"))
        {
          this.UserInfo.ToJid = oUserInfo.GetAttribute("ToJid");
        }
        
        if (oUserInfo.HasAttribute("ClientIp"))
        {
          this.UserInfo.ClientIp = oUserInfo.GetAttribute("ClientIp");
        }

        if (oUserInfo.HasAttribute("ClientPort"))
        {
          // int.Parse throws a FormatException on a non-numeric port, leaving UserInfo already
          // replaced but MsgInfo still holding its previous value.
          this.UserInfo.ClientPort = int.Parse(oUserInfo.GetAttribute("ClientPort"));
        }

        this.MsgInfo = new MsgInfo();

        // 訊息格式

        if (oInfo.HasAttribute("iESop"))
        {
          this.MsgInfo.ESop = (CESEnum_IMesop)int.Parse(oInfo.GetAttribute("iESop"));
        }

        if (oInfo.HasAttribute("iSourceType"))
        {
          this.MsgInfo.SourceType = (CESEnum_ImQSourceType)int.Parse(oInfo.GetAttribute("iSourceType"));
        }

        if (oInfo.HasAttribute("SourceId"))
        {
          this.MsgInfo.SourceId = oInfo.GetAttribute("SourceId");
        }

        if (oInfo.HasAttribute("FromDisp"))
        {
          this.MsgInfo.FromDisp = oInfo.GetAttribute("FromDisp");
        }

        if (oInfo.HasAttribute("StopSesIds"))
        {
          this.MsgInfo.StopSesIds = oInfo.GetAttribute("StopSesIds");
        }

        // 訊息
        if (oMsgStringNode != null)
        {
          // A missing Content element leaves Body at the default of a new MsgInfo.
          this.MsgInfo.Body = oMsgStringNode.InnerText;
        }

        break;
      }
    }
    catch (Exception e)
    {
      throw e;
    }

    return true;
  }

  #endregion FromXml

  #endregion Public method
}
