/*
 * Wraps the Windows profile API to read string and integer keys from the INI file set by Init.
 * Init must run before any read, since both readers use m_sInipath.
 */
using System.Text;
using System.Runtime.InteropServices;
public class modIni
{
	
	public modIni()
	{
	}
	
	[DllImport("kernel32")]
	private static extern int GetPrivateProfileString(string Section,
	string Key,string Default,StringBuilder retVal,int Size,string FilePath);
	[DllImport("kernel32")]
	private static extern int GetPrivateProfileInt(string Section,
	string Key,int Default,string FilePath);
	public string m_sInipath = "";
	
	public void Init(string iniFile)
	{
		m_sInipath = iniFile;
	}

	
	public string IniRead(string Section,string Key,string dftValue="")
	{
		StringBuilder rs;
		int readLen = 0;
		rs = new StringBuilder(500);
		
		//设置初始值为空藉以测试是否取到值
		readLen = GetPrivateProfileString(Section,Key,"",rs,500,m_sInipath);
		if (readLen==0) //用新名称没有取到
		{
            return dftValue;
		}
		else
		{
			return rs.ToString();
		}
	}
	
	//读取Int
	public int IniRead_int(string section, string key, int dftValue = 0)
	{
		int iValue = dftValue;
		iValue = GetPrivateProfileInt(section, key, dftValue, m_sInipath);
		return iValue;
	}

}
