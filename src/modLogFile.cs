/*
 * Keeps one process-wide log writer. Opening it twice reuses the first file, lines are appended in
 * UTF-8 and flushed at once, and writes made while it is closed are dropped.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

public class modLogFile
{
	static private StreamWriter m_oLogFile;
	
	static public void OpenLogFile(string logFile)
	{
		if (m_oLogFile == null)
		{
			//增加编码方式，防止不支持中文
			m_oLogFile = new System.IO.StreamWriter(logFile, true, Encoding.UTF8);
			m_oLogFile.AutoFlush = true;  //1.0.0 add
		}
	}
	
	static public void CloseLogFile()
	{
		if (m_oLogFile != null)
		{
			m_oLogFile.Close();
			m_oLogFile.Dispose();
			m_oLogFile = null;
		}
	}
	static public void WriteLog_(string  msg)
	{
		if (m_oLogFile != null)
		{
			m_oLogFile.WriteLine(System.DateTime.Now + " " + msg);
		}
	}

}//end class modLogFile
