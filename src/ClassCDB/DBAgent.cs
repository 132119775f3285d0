using System;
using System.Collections.Generic;
using System.Data.Odbc;
using CLD;

namespace ClassCDB
{
    /// <summary>
    /// Database agent of the IM service: sessions (ES_ImUser), the IM queue (ES_Imq), FW notifications
    /// (ES_FW) and the allowed app ids (ES_WxDDApp), over ODBC. Each call opens its own connection,
    /// since the socket threads and the worker call it at once.
    /// </summary>
    public class DBAgent
    {
        private string m_sConn = "";

        const string cstUserCols = "SessionId,Uid,Server,Db,ClientIp,ClientPort,UserLogin,UserName,IsIm,ToJid";

        public void Init(ServerIni ini)
        {
            m_sConn = string.Format("Driver={{MariaDB Unicode}};Server={0};Port={1};Database={2};Uid={3};Pwd={4};",
                ini.dbServer, ini.dbPort, ini.db, ini.dbUid, ini.dbPwd);
        }

        private OdbcCommand NewCommand(string sql, params object[] args)
        {
            OdbcConnection conn = new OdbcConnection(m_sConn);
            conn.Open();
            OdbcCommand cmd = new OdbcCommand(sql, conn);
            foreach (object arg in args)
            {
                cmd.Parameters.AddWithValue("?", arg ?? DBNull.Value);
            }
            return cmd;
        }

        private int Execute(string sql, params object[] args)
        {
            using (OdbcCommand cmd = NewCommand(sql, args))
            using (cmd.Connection)
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs a query and turns each row into a T through read.
        /// </summary>
        private List<T> Query<T>(Func<OdbcDataReader, T> read, string sql, params object[] args)
        {
            List<T> lst = new List<T>();
            using (OdbcCommand cmd = NewCommand(sql, args))
            using (cmd.Connection)
            using (OdbcDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    lst.Add(read(dr));
                }
            }
            return lst;
        }

        private static string Str(OdbcDataReader dr, string col)
        {
            object v = dr[col];
            return v == DBNull.Value ? null : v.ToString();
        }

        #region Session

        private static UserInfo ReadUserInfo(OdbcDataReader dr)
        {
            return new UserInfo(Str(dr, "SessionId"), Str(dr, "Uid"), Str(dr, "Server"), Str(dr, "Db"),
                Str(dr, "ClientIp"), Convert.ToInt32(dr["ClientPort"]), Str(dr, "UserLogin"), Str(dr, "UserName"),
                Convert.ToBoolean(dr["IsIm"])) { ToJid = Str(dr, "ToJid") };
        }

        public void AddUserInfo(UserInfo ui)
        {
            Execute("REPLACE INTO ES_ImUser (" + cstUserCols + ") VALUES (?,?,?,?,?,?,?,?,?,?)",
                ui.SessionId, ui.Uid, ui.Server, ui.Db, ui.ClientIp, ui.ClientPort, ui.UserLogin, ui.UserName, ui.IsIm, ui.ToJid);
        }

        public UserInfo GetOne(string ip, int port)
        {
            List<UserInfo> lst = Query(ReadUserInfo, "SELECT " + cstUserCols + " FROM ES_ImUser WHERE ClientIp=? AND ClientPort=?", ip, port);
            return lst.Count > 0 ? lst[0] : null;
        }

        public List<UserInfo> GetAllUserInfo()
        {
            return Query(ReadUserInfo, "SELECT " + cstUserCols + " FROM ES_ImUser");
        }

        /// <summary>
        /// key is the client's address, "ip:port".
        /// </summary>
        public void DeleteUserInfo(string key)
        {
            int index = key.LastIndexOf(':');
            Execute("DELETE FROM ES_ImUser WHERE ClientIp=? AND ClientPort=?", key.Substring(0, index), int.Parse(key.Substring(index + 1)));
        }

        public void DeleteAllUserInfo()
        {
            Execute("DELETE FROM ES_ImUser");
        }

        #endregion Session

        public List<int> GetWxDDApp()
        {
            return Query(dr => Convert.ToInt32(dr["AppId"]), "SELECT AppId FROM ES_WxDDApp");
        }
    }
}
