/*
 * Wraps MySql.Data access around one connection string. The constructor sets a shared timeout, and
 * InitConnPooling rewrites the string with pool sizes and tests a connection. Each Query or
 * UpdateTransaction opens its own connection from the string as it stands at that call. MySql.Data
 * keys its pools by connection string, so connections opened before InitConnPooling come from a
 * different pool than later ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using parkMonitor.LOG;

namespace db
{
    /// <summary>
    /// 数据库操作对象。连接池由 MySql.Data 按连接字符串维护，每次查询或更新各取一个连接，
    /// 所以一个读取器未关闭时仍可通过同一对象继续查询与更新。
    /// </summary>
    public class DBOperation
    {
        private string connectionString;

        public DBOperation(string connectionString, int timeout)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(connectionString);
            // The same value, in seconds, bounds both connecting and each command.
            builder.ConnectionTimeout = (uint)timeout;
            builder.DefaultCommandTimeout = (uint)timeout;
            this.connectionString = builder.ConnectionString;
        }

        /// <summary>
        /// 建立含 n 个连接的连接池，数据库无法连接时返回 false
        /// </summary>
        public bool InitConnPooling(int n)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(connectionString);
            builder.Pooling = true;
            builder.MinimumPoolSize = (uint)n;
            // Max keeps the maximum at least n, so the minimum never exceeds it. With n 5 and
            // maximum 100 it stays 100; with n 150 it becomes 150.
            builder.MaximumPoolSize = Math.Max((uint)n, builder.MaximumPoolSize);
            connectionString = builder.ConnectionString;
            try
            {
                using (MySqlConnection conn = new MySqlConnection(connectionString))
                {
                    // Opening one connection tests that the database can be reached; with pooling
                    // on, disposing it returns it to the pool.
                    conn.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogType.process, LogFile.ERROR, "数据库连接池初始化失败，" + ex.Message);
                Console.WriteLine("数据库连接池初始化失败，" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 返回的读取器占用一个连接，由调用者关闭，关闭时连接回到池中；失败返回 null
        /// </summary>
        public MySqlDataReader Query(string sql, params MySqlParameter[] parameters)
        {
            // No using block: on success the returned reader takes over this connection.
            MySqlConnection conn = new MySqlConnection(connectionString);
            try
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddRange(parameters);
                // CloseConnection makes the reader's Close also close conn, which is how callers
                // give the connection back.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                conn.Close();
                Console.WriteLine("数据库查询失败，" + ex.Message);
                return null;
            }
        }

        public bool Insert(List<string> sqls)
        {
            // No parameters are passed, so each statement must be complete SQL; they commit
            // together or not at all.
            return UpdateTransaction(sqls);
        }

        /// <summary>
        /// 所有语句在一个事务中执行，任一失败则全部回滚并返回 false
        /// </summary>
        public bool UpdateTransaction(List<string> sqls, params MySqlParameter[] parameters)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(connectionString))
                {
                    conn.Open();
                    using (MySqlTransaction trans = conn.BeginTransaction())
                    {
                        MySqlCommand cmd = new MySqlCommand("", conn, trans);
                        // Parameters are bound once to the shared command, so every statement in
                        // sqls sees the same set.
                        cmd.Parameters.AddRange(parameters);
                        foreach (string sql in sqls)
                        {
                            cmd.CommandText = sql;
                            // A throw here skips Commit, and disposing the uncommitted transaction
                            // rolls it back.
                            cmd.ExecuteNonQuery();
                        }
                        trans.Commit();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("数据库更新失败，" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 关闭池中空闲的连接，使用中的连接在关闭时一并释放
        /// </summary>
        public void DBClose()
        {
            // The new connection is never opened; it only names the pool built from
            // connectionString.
            MySqlConnection.ClearPool(new MySqlConnection(connectionString));
        }
    }
}
