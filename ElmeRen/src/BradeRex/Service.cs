/*
 * Keeps the PM table of the Jet database file dbc.mdb in step with contact data, and forwards
 * other requests to remote robot services. One static OleDb connection, opened by the constructor,
 * backs every database method, so a Service must be constructed before any of them is called.
 * syncDBC compares incoming signatures with stored PM values and rewrites changed rows through
 * updatePM; the other database methods read or write single rows by account. The database methods
 * other than the constructor catch every exception and return a default, while the remaining
 * methods each create a fresh service client per call.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Collections;
using Zalderex.Product.Aldelor.Data.Robot;

namespace BradeRex
{
    class Service
    {
        /// <summary>
        /// Static, so constructing another Service replaces the connection that all instances use.
        /// </summary>
        private static OleDbConnection db;
        public Service()
        {
            db = new OleDbConnection(
                "Data Source=" + Environment.CurrentDirectory + "\\dbc.mdb;"
                +"Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin");
            db.Open();
        }

        public void syncDBC(List<IMiniblogInfo> contacts)
        {
            try
            {
                foreach (IMiniblogInfo cont in contacts)
                {
                    // Both values are trimmed so that whitespace differences alone do not count as
                    // a change; the stored PM is trimmed the same way below.
                    string acc = cont.AccountID.Trim();
                    string pm = cont.Signature.Trim();

                    OleDbCommand cmd = new OleDbCommand("select * from PM where ACC=?", db);
                    cmd.Parameters.AddWithValue("?", acc);
                    OleDbDataReader sdr = cmd.ExecuteReader();
                    sdr.Read();
                    // A contact with no row for its account is skipped, because this method never
                    // inserts.
                    if (sdr.HasRows)
                    {
                        //已有ACC存在
                        string oldpm = (sdr["pm"] == System.DBNull.Value) ? "" : ((string)sdr["PM"]).Trim();
                        long lid = (int)sdr["LID"];
                        // The reader is closed before updatePM runs another command on the same
                        // connection.
                        sdr.Close();
                        if (pm != oldpm)
                        {//PM变动更新 （lid不会变，PM会变）
                            // Example: a stored PM of "away " and a signature of "away" compare
                            // equal after trimming, so no update runs; a signature of "busy" would
                            // rewrite the row and set SYN to 1.
                            updatePM(lid, pm);
                        }
                    }
                    sdr.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns a fixed one-element list whose entry is a Hashtable with lid, acc and flg keys;
        /// nothing is read from the database or from a service.
        /// </summary>
        public ArrayList syncSRV()
        {
            ArrayList newContList = new ArrayList();

            Hashtable contact_tst = new Hashtable();
            contact_tst.Add("lid", 1282855);
            contact_tst.Add("acc", "robot@mail.example");
            contact_tst.Add("flg", 1);

            newContList.Add(contact_tst);

            return newContList;
        }

        public bool addBuddy(int lid, string acc)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand();
                // Existing rows are counted first, so an account that is already present yields
                // false instead of a second row.
                cmd.CommandText = "select count(LID) from PM where ACC = ?";
                cmd.Parameters.AddWithValue("?", acc);
                cmd.Connection = db;
                int count = Convert.ToInt32(cmd.ExecuteScalar());
                if (count == 0)
                {
                    // The same command and its single bound account parameter are reused, so the
                    // insert fills ACC with the value counted above. No LID is written here.
                    cmd.CommandText = "insert into PM (ACC) values(?)";
                    return cmd.ExecuteNonQuery() > 0;
                }
                return false;
            }
            catch
            {
                // False covers both a duplicate account and any database error, so callers cannot
                // tell them apart.
                return false;
            }
        }

        public bool delBuddy(string acc)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = db;
                cmd.CommandText = "delete * from PM where acc = ?";
                cmd.Parameters.AddWithValue("?", acc);
                // True only when at least one row matched; no match and an error both give false.
                return cmd.ExecuteNonQuery() > 0;
            }
            catch
            {
                return false;
            }
        }

        public string retrievePM(string acc)
        {
            // "\r" is returned when no row matches or the query fails, while a row with a null PM
            // gives "", so callers can tell a missing account from an empty PM.
            string pm = "\r";

            try
            {
                OleDbCommand cmd = new OleDbCommand("select PM from PM where ACC=?", db);
                cmd.Parameters.AddWithValue("?", acc);
                OleDbDataReader sdr = cmd.ExecuteReader();
                sdr.Read();
                if (sdr.HasRows)
                {
                    pm = (sdr["PM"] == System.DBNull.Value) ? "" : sdr["PM"].ToString().Trim();
                }
                sdr.Close();
                return pm;
            }
            catch
            {
                return pm;
            }
        }

        public string[] retrieveUP(string acc)
        {
            // Both elements stay null when no row matches or the query fails, and a null column
            // becomes "".
            string[] up = new string[2];

            try
            {
                OleDbCommand cmd = new OleDbCommand("select UN,PWD from PM where ACC=?", db);
                cmd.Parameters.AddWithValue("?", acc);
                OleDbDataReader sdr = cmd.ExecuteReader();
                sdr.Read();
                if (sdr.HasRows)
                {
                    up[0] = (sdr["UN"] == System.DBNull.Value) ? "" : sdr["UN"].ToString().Trim();
                    up[1] = (sdr["PWD"] == System.DBNull.Value) ? "" : sdr["PWD"].ToString().Trim();
                }
                sdr.Close();
                return up;
            }
            catch
            {
                return up;
            }
        }

        private void updatePM(long lid, string pm)
        {
            try
            {
                // lid is concatenated into the SQL as a number while pm is bound as a parameter;
                // every update also sets SYN to 1.
                OleDbCommand cmd = new OleDbCommand("update PM set PM=?,SYN=1 where LID=" + lid, db);
                cmd.Parameters.AddWithValue("?", pm);
                cmd.ExecuteNonQuery();
            }
            catch { }
        }

        public void updateUP(string acc,string[] up)
        {
            try
            {
                // The update runs only when the account and both values are non-empty. An up array
                // with fewer than two elements throws inside the try and is swallowed, leaving the
                // row unchanged.
                if ((!String.IsNullOrEmpty(acc)) && (!String.IsNullOrEmpty(up[0])) && (!String.IsNullOrEmpty(up[1])))
                {
                    OleDbCommand cmd = new OleDbCommand("update PM set UN=?,PWD=? " +
                        "where ACC=?", db);
                    // OleDb binds "?" parameters by position, so they must be added in the order
                    // UN, PWD, ACC to match the statement.
                    cmd.Parameters.AddWithValue("?", up[0]);
                    cmd.Parameters.AddWithValue("?", up[1]);
                    cmd.Parameters.AddWithValue("?", acc);
                    cmd.ExecuteNonQuery();
                }
            }
            catch { }
        }


        public void uploadPM(List<IMiniblogInfo> al)
        {
            Zalderex.Product.Aldelor.Robotservice.ReportingService srv =
                new Zalderex.Product.Aldelor.Robotservice.ReportingService();
            srv.ReportMiniblogs(al);
        }

        public void uploadStatus(List<IConditionInfo> al)
        {
            Zalderex.Product.Aldelor.Robotservice.ReportingService srv =
                new Zalderex.Product.Aldelor.Robotservice.ReportingService();
            srv.ReportConditions(al);
        }

        public string[] getAddList()
        {
            Zalderex.Product.Aldelor.Robotservice.UpdatingService srv =
                new Zalderex.Product.Aldelor.Robotservice.UpdatingService();
            ArrayList al = srv.GetAdditions();
            // A null result from the service is passed through as null, and ToArray throws if any
            // element is not a string.
            return (al == null) ? null : (string[])al.ToArray(typeof(string));
        }

        public string[] getDelList()
        {
            Zalderex.Product.Aldelor.Robotservice.UpdatingService srv =
                new Zalderex.Product.Aldelor.Robotservice.UpdatingService();
            ArrayList al = srv.GetDeletions();
            return (al == null) ? null : (string[])al.ToArray(typeof(string));
        }

        public ChattingInfo[] getChatList()
        {
            Zalderex.Product.Aldelor.Robotservice.UpdatingService srv =
                new Zalderex.Product.Aldelor.Robotservice.UpdatingService();
            ArrayList al = srv.GetConversations();
            return (al == null) ? null : (ChattingInfo[])al.ToArray(typeof(ChattingInfo));
        }

        public string login(string robotID, string password)
        {
            Zalderex.Product.Aldelor.Robotservice.LoginService srv =
                new Zalderex.Product.Aldelor.Robotservice.LoginService();
            return srv.Login(robotID, password);
        }

        public void sendPing()
        {
            Zalderex.Product.Aldelor.Robotservice.PinningService srv =
               new Zalderex.Product.Aldelor.Robotservice.PinningService();
            srv.Pin();
        }

        public string chat(string msnID, string message)
        {
            ChattingInfo ci = new ChattingInfo();
            ci.Talker = msnID; ci.Message = message;

            Zalderex.Product.Aldelor.Robotservice.ChattingService srv =
            new Zalderex.Product.Aldelor.Robotservice.ChattingService();
            // The id and text travel together in one ChattingInfo, and only the Message of the
            // reply is returned.
            return srv.Chat(ci).Message;
        }

    }
}
