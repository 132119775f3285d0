/*
 * Carries one queued message with its user, source, target and send state, and turns it into other
 * forms: a field-by-field copy, an XML message built through cMsgInfoNew, or a compact JSON
 * object.
 */
using CLD;
using System.Data.Odbc;

public class cImq
{
	public cImq()
	{
	}

	public int ImId,UserId;
	public System.DateTime CreTime;
	public int TaskId,AppId;
 	public string ImBody;
	public System.DateTime SendTime;
	public CESEnum_ImQSourceType SourceType;
	public string SourceId;
	public string UserName,UserLogin;
	public CESEnum_ImQSendState State;
	public string ErrDesc;	
	public CESEnum_ImQTarget Target;
	public string FromDisp;
	public string Db; //数据库实例配置标识

	public cImq Clone()
	{
		cImq oNew = new cImq();

		oNew.ImId = ImId;
		oNew.CreTime = CreTime;
		oNew.UserId = UserId;

		oNew.TaskId = TaskId;
		oNew.AppId = AppId;
		oNew.ImBody = ImBody;

		oNew.SourceType = SourceType;
		oNew.SourceId = SourceId;

		oNew.UserName = UserName;
		oNew.UserLogin = UserLogin;

		oNew.State = State;
		oNew.ErrDesc = ErrDesc;
		oNew.Target = Target;
		oNew.FromDisp = FromDisp;
		
		oNew.Db = Db;

		oNew.SendTime = SendTime;

		return oNew;
	}

	public string ToMsgInfo()
	{
		cMsgInfoNew msgInfo = new cMsgInfoNew();

		msgInfo.MsgInfo.Body = ImBody;
		// Test messages send TaskId as their source id, while every other source type passes
		// SourceId through.
		msgInfo.MsgInfo.SourceId = (SourceType == CESEnum_ImQSourceType.Test) ? TaskId.ToString() : SourceId;
		msgInfo.MsgInfo.SourceType = SourceType;
		msgInfo.MsgInfo.FromDisp = FromDisp;

		return msgInfo.ToXml();
	}

	public string ToJson()
	{
		// Json.NET names each property after its field and writes SourceType as a number by
		// default.
		return Newtonsoft.Json.JsonConvert.SerializeObject(new { SourceId, Db, UserLogin, SourceType, ImBody});
	}
}
