/*
 * Maps the IM service's session, queue, FW and app-id tables to objects and back over ODBC. Init
 * has to run before anything else, because it builds the connection string that every later call
 * uses. Each public method builds its SQL with positional ? placeholders and passes through
 * NewCommand, then Execute for writes or Query for reads. Execute and Query dispose the command
 * and its connection when they finish. The Read* functions turn one reader row into an object. The
 * queue and FW methods fetch the rows that are waiting to be sent and write each row's outcome
 * back by its id.
 */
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
        /// <summary>
        /// Stays empty until Init runs, so Init must come before any other call.
        /// </summary>
        private string m_sConn = "";

        /// <summary>
        /// The order of these columns matches the ten placeholders in AddUserInfo and its argument
        /// order. The SELECTs use the same list, so ReadUserInfo finds each column by name.
        /// </summary>
        const string cstUserCols = "SessionId,Uid,Server,Db,ClientIp,ClientPort,UserLogin,UserName,IsIm,ToJid";

        public void Init(ServerIni ini)
        {
            // The doubled braces are string.Format escapes for the literal braces around the
            // driver name. The ini values are inserted as they are.
            m_sConn = string.Format("Driver={{MariaDB Unicode}};Server={0};Port={1};Database={2};Uid={3};Pwd={4};",
                ini.dbServer, ini.dbPort, ini.db, ini.dbUid, ini.dbPwd);
        }

        /// <summary>
        /// Returns a command whose connection is already open. The caller owns both objects and
        /// must dispose the connection as well, as Execute and Query do through cmd.Connection.
        /// </summary>
        private OdbcCommand NewCommand(string sql, params object[] args)
        {
            OdbcConnection conn = new OdbcConnection(m_sConn);
            conn.Open();
            OdbcCommand cmd = new OdbcCommand(sql, conn);
            foreach (object arg in args)
            {
                // ODBC binds parameters by position and ignores the "?" name, so args must follow
                // the order of the placeholders. A null argument is bound as DBNull.Value so that
                // it reaches the database as SQL NULL.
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
            // The usings nest so that the reader is disposed first, then the connection, then the
            // command. A query with no rows gives an empty list, never null.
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

        #region Session

        /// <summary>
        /// ClientPort and IsIm go through Convert, which throws on a DBNull value, so a NULL in
        /// either column makes the whole read fail.
        /// </summary>
        private static UserInfo ReadUserInfo(OdbcDataReader dr)
        {
            // A NULL column reads as "".
            return new UserInfo(dr["SessionId"].ToString(), dr["Uid"].ToString(), dr["Server"].ToString(), dr["Db"].ToString(),
                dr["ClientIp"].ToString(), Convert.ToInt32(dr["ClientPort"]), dr["UserLogin"].ToString(), dr["UserName"].ToString(),
                Convert.ToBoolean(dr["IsIm"])) { ToJid = dr["ToJid"].ToString() };
        }

        public void AddUserInfo(UserInfo ui)
        {
            // REPLACE overwrites a row that clashes on a primary or unique key instead of failing.
            // Which columns count as that key depends on the table's definition.
            Execute("REPLACE INTO ES_ImUser (" + cstUserCols + ") VALUES (?,?,?,?,?,?,?,?,?,?)",
                ui.SessionId, ui.Uid, ui.Server, ui.Db, ui.ClientIp, ui.ClientPort, ui.UserLogin, ui.UserName, ui.IsIm, ui.ToJid);
        }

        public UserInfo GetOne(string ip, int port)
        {
            List<UserInfo> lst = Query(ReadUserInfo, "SELECT " + cstUserCols + " FROM ES_ImUser WHERE ClientIp=? AND ClientPort=?", ip, port);
            // If several rows share an address, the query has no ORDER BY, so which one comes
            // first is not fixed.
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
            // Removes every session row, with no filter.
            Execute("DELETE FROM ES_ImUser");
        }

        #endregion Session

        #region IM queue

        private static cImq ReadImq(OdbcDataReader dr)
        {
            cImq imq = new cImq();
            // Each Convert call throws if its column is NULL. SendTime is not read here; only
            // UpdateImq writes it.
            imq.ImId = Convert.ToInt32(dr["ImId"]);
            imq.UserId = Convert.ToInt32(dr["UserId"]);
            imq.CreTime = Convert.ToDateTime(dr["CreTime"]);
            imq.TaskId = Convert.ToInt32(dr["TaskId"]);
            imq.AppId = Convert.ToInt32(dr["AppId"]);
            imq.ImBody = dr["ImBody"].ToString();
            // The enum casts accept any integer, even one that is not a declared member.
            imq.SourceType = (CESEnum_ImQSourceType)Convert.ToInt32(dr["SourceType"]);
            imq.SourceId = dr["SourceId"].ToString();
            imq.UserName = dr["UserName"].ToString();
            imq.UserLogin = dr["UserLogin"].ToString();
            imq.State = (CESEnum_ImQSendState)Convert.ToInt32(dr["State"]);
            imq.ErrDesc = dr["ErrDesc"].ToString();
            imq.Target = (CESEnum_ImQTarget)Convert.ToInt32(dr["Target"]);
            imq.FromDisp = dr["FromDisp"].ToString();
            imq.Db = dr["Db"].ToString();
            return imq;
        }

        public List<cImq> GetImqToSend()
        {
            // Returns only the rows still in the notSend state, lowest ImId first, so the worker
            // delivers them in id order.
            return Query(ReadImq, "SELECT * FROM ES_Imq WHERE State=? ORDER BY ImId", (int)CESEnum_ImQSendState.notSend);
        }

        public void UpdateImq(cImq imq)
        {
            // Writes only State, SendTime and ErrDesc; the row's other columns are left as they
            // are.
            Execute("UPDATE ES_Imq SET State=?, SendTime=?, ErrDesc=? WHERE ImId=?", (int)imq.State, imq.SendTime, imq.ErrDesc, imq.ImId);
        }

        #endregion IM queue

        #region FW

        private static FW ReadFw(OdbcDataReader dr)
        {
            FW fw = new FW();
            fw.NotifyId = Convert.ToInt32(dr["NotifyId"]);
            fw.SendState = (CESEnum_FWSendState)Convert.ToInt32(dr["SendState"]);
            fw.DB = dr["DB"].ToString();
            fw.TodoWis = dr["TodoWis"].ToString();
            fw.DoneWis = dr["DoneWis"].ToString();
            fw.DeleteWis = dr["DeleteWis"].ToString();
            fw.SendResult = dr["SendResult"].ToString();
            return fw;
        }

        public List<FW> GetFwToSend()
        {
            // Only rows in the Wait state, lowest NotifyId first.
            return Query(ReadFw, "SELECT * FROM ES_FW WHERE SendState=? ORDER BY NotifyId", (int)CESEnum_FWSendState.Wait);
        }

        public void UpdateFw(FW fw)
        {
            // Writes only SendState, SendTime and SendResult for the matching NotifyId.
            Execute("UPDATE ES_FW SET SendState=?, SendTime=?, SendResult=? WHERE NotifyId=?", (int)fw.SendState, fw.SendTime, fw.SendResult, fw.NotifyId);
        }

        #endregion FW

        public List<int> GetWxDDApp()
        {
            // Returns one int per row. Duplicate ids are kept, and an empty table gives an empty
            // list.
            return Query(dr => Convert.ToInt32(dr["AppId"]), "SELECT AppId FROM ES_WxDDApp");
        }
    }
}
