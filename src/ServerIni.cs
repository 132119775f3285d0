/*
 * Loads the component's settings from an INI file into public fields through the modIni readers.
 * Read first resolves the file by searching several directories and throws when none holds it. It
 * then points the base reader at the path it found and reads the server, database, IM and
 * forwarding values, each with a default when the key is absent.
 */
using CLD;
using System;
using System.IO;

//组件的ini文件
public class ServerIni : modIni
{
	//server info
	public string server;
	public int port;
	public int max_fd_size;
    public string dtcHost;


	public string dbServer;
	public int dbPort;
	public string dbUid;
	public string dbPwd;
	public string db;
	public int dbmsType;
	public int enablePrompt;
	
	public string imPort;

	private string dbPwdAsRead;

	public int fwInterval; //流程发送间隔
	
	public bool fwDisabled;  //禁用流程转发

	//读ini内容
	public void Read(string iniFile)
	{
		string ini = _GetIniFile(iniFile);
		// An empty string is how _GetIniFile reports that no candidate path exists.
		if (ini == "")
		{
			throw new Exception(string.Format("Configuration file {0} is not found.",iniFile));
		}

		Init(ini);
		//server
		server = IniRead("Server","IP","");
		port = IniRead_int("Server", "Port", 7777);
		max_fd_size = IniRead_int("server", "max_fd_size", 400);

        //dtchost
        dtcHost = IniRead("dtchost", "IP", "");

		//Db
		dbServer = IniRead("Database","DBSource","");
		db = IniRead("Database","DB","");
		dbUid = IniRead("Database","UID","");
		// dbPwdAsRead keeps the value as read, so dbPwd can change later without losing it.
		dbPwdAsRead = dbPwd = IniRead("Database","Pwd","");
		dbPort = IniRead_int("Database","DBPort",0);
		dbmsType = IniRead_int("Database", "DBType", 0);

        //ImSystem
        enablePrompt = IniRead_int("Im", "Prompt", 1);
        imPort = IniRead("Im","Port", ((int)CESEnum_ImPort.WEAVER).ToString());

		fwInterval = IniRead_int("FW", "FwInterval", 60);

            // Only the value 1 disables forwarding; 0, a missing key or any other number leaves it
            // enabled.
            fwDisabled = IniRead_int("FW", "Disabled", 0) == 1;
	}
	
	/// <summary>
	/// 用于获取文件名
	/// 传过来的参数可能是相对路径，或只是文件名
	/// 相对路径是相对当前工作目录的路径
	/// </summary>
	/// <param name="iniFile"></param>
	/// <returns></returns>
	private string _GetIniFile(string iniFile)
	{
		string[] homeDirs;
		string emdbHome;
		int index;
		string sTmp, path;

		if (File.Exists(iniFile))
		{
			return iniFile;
		}

		// Every later location uses only the file name after the last backslash, so "conf\a.ini"
		// is looked up there as "a.ini".
		path = iniFile;
		index = iniFile.LastIndexOf(@"\");
		if (index >= 0)
		{
			path = iniFile.Substring(index + 1);
		}

		//当前目录
		sTmp = AppDomain.CurrentDomain.BaseDirectory + path;
		if (File.Exists(sTmp))
		{
			return sTmp;
		}

        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent; 
        sTmp = dir.FullName + @"\ServerAgent\" + path;
		if (File.Exists(sTmp))
		{
			return sTmp;
		}

		//父目录配置目录
		sTmp = dir.Parent.FullName + @"\conf\" + path;
		if (File.Exists(sTmp))
		{
			return sTmp;
		}

		//绝对目录配置文件
		emdbHome = Environment.GetEnvironmentVariable("EMDB_HOME");
		if (!string.IsNullOrEmpty(emdbHome))
		{
			homeDirs = emdbHome.Split(new char[] { ';' });
			// Entries are tried from last to first, so with EMDB_HOME set to "C:\x;D:\y" the file
			// under D:\y\conf is found before the one under C:\x\conf.
			for (index = homeDirs.Length - 1; index >= 0; index--)
			{
				sTmp = homeDirs[index] + @"\conf\" + path;
				if (File.Exists(sTmp))
				{
					return sTmp;
				}
			}
		}
        
         
		return ""; //不存在该文件名的文件
	}
}
