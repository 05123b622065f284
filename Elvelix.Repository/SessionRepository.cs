/*
 * Base class for the database-specific repositories; it keeps a connection name and one lazily
 * built DbSession that the other repositories query through. Subclasses supply the
 * connection-string format, provider creation and setup-script path. CheckDbConfigExist tells
 * whether a stored connection string exists, CheckConnect tests a candidate string and SetupDb
 * runs the setup script against it. ResetSession switches the cached session to a new connection
 * name.
 */
using MySoft.Data;
using Elvelix.Interface.Repositories;
using System.IO;
using System.Web;
using System.Data.Common;
using System.Data;
using System.Web.Caching;


namespace Elvelix.Repository
{
    public abstract class SessionRepository : ISessionRepository
    {
        private string connectionName;
        /// <summary>
        /// Created on the first GetSession() call and reused by every later call until ResetSession
        /// clears it.
        /// </summary>
        private DbSession session;
        


        public abstract string GetDbConnectionString(string dbServer, string dbName, string dbUid, string dbPwd);

        /// <summary>
        /// 获取数据操作类
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public abstract DbSession GetSession(string connectionString);

        /// <summary>
        /// 获取Db脚本目录
        /// </summary>
        /// <returns></returns>
        public abstract string GetDbScriptPath();


        public abstract DbProvider GetDbProvider(string connectionName);

    
        public SessionRepository(string connectionName)
        {
            this.connectionName = connectionName;
        }


        public bool CheckDbConfigExist()
        {
            // Checks the connection text stored in App_Data, not the connectionName field; an
            // empty file counts the same as a missing one.
            return !string.IsNullOrEmpty(GetConnectionString());
        }

        public bool CheckConnect(string connectionString)
        {
            // Any exception, whether from a malformed string or a failed open, yields false; the
            // using block disposes the test connection in every case.
            try
            {
                //检测链接.
                using (DbConnection conn = GetSession(connectionString).CreateConnection())
                {
                    conn.Open();
                }

                return true;
            }
            catch
            {
                return false;
            }            
        }

        public DbSession GetSession()
        {
            if (session == null)
            { 
                // The provider is looked up by connection name, not by connection string, so this
                // session follows whatever name the instance holds when it is first built.
                session = new DbSession(GetDbProvider(connectionName));     
            }

            return session;
        }



        public void ResetSession(string connectionName)
        {
            this.connectionName = connectionName;
            // Clearing the field forces the next GetSession() to build a session for the new name;
            // the entity configuration is refreshed as well.
            this.session = null;
            EntityConfig.Instance.RefreshConfig();
        }

        /// <summary>
        /// 安装数据库信息
        /// </summary>
        /// <param name="tbprefix"></param>
        /// <param name="email"></param>
        /// <param name="blogname"></param>
        /// <param name="host"></param>
        /// <returns></returns>
        public bool SetupDb(string tbprefix, string email, string blogname, string host, string connectionString, string dbScriptPath, string adminPass, string hashedemail)
        {
            string dbScript = File.ReadAllText(dbScriptPath);

            // The table prefix is part of the tables' quoted names, so it may hold only letters,
            // digits, "_" and "-"; the other values go to the script as the parameters @p1 to @p8.
            if (!System.Text.RegularExpressions.Regex.IsMatch(tbprefix, @"^[\w-]+\z"))
            {
                return false;
            }
            // The order fixes the parameter names: adminPass is @p1, email @p2, host @p3 and @p4,
            // blogname @p5, email again @p6, "Admin" @p7 and hashedemail @p8.
            object[] values = { adminPass, email, host, host, blogname, email, "Admin", hashedemail };

            // The prefix fills {0} in the script, so any other literal brace in the script file
            // must be doubled for string.Format to accept it.
            string sql = string.Format(dbScript, tbprefix);

            DbConnection conn = GetSession(connectionString).CreateConnection();

            try
            {
                conn.Open();

                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.Text;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = cmd.CreateParameter();
                    parameter.ParameterName = "@p" + (i + 1);
                    parameter.Value = values[i];
                    cmd.Parameters.Add(parameter);
                }
                // The whole script runs as one command. Any failure from opening to executing
                // returns false, and the finally block disposes the connection in both cases.
                cmd.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }
        }


        private string GetConnectionString()
        {            
            
            // The cached value carries a dependency on the file, so editing DB.connection drops
            // the entry and the next call reads the file again.
            object cache = CacheHelper.Get("DB.conection.cache");

            if (cache == null)
            {
                // Needs a current HttpContext whenever the cache is empty, since the path is
                // mapped through it. A missing file is not cached, so each call checks the disk
                // again until the file exists.
                string filePath = HttpContext.Current.Server.MapPath("/App_Data/DB.connection");

                // 判断文件是否存在
                if (!File.Exists(filePath))
                {
                    // 如果该文件不存在, 则返回null, 提示进行新建配置
                    return null;
                }

                // 如果该文件存在，则读取文件内容, 如果文件内容为空, 则提示进行新建配置
                string connectionStr = File.ReadAllText(filePath);
                CacheHelper.Insert("DB.conection.cache", connectionStr, new CacheDependency(filePath));
                return connectionStr;
            }
            else
            { 
                // 返回打开的连接字符串
                return cache as string;
            }            
        }


        
    }
}
