/*
 * Supplies the SQLite variant of SessionRepository: a file-based connection string, provider
 * creation and the path of the SQLite setup script.
 */
using MySoft.Data;
using Elvelix.Interface.Repositories;

namespace Elvelix.Repository
{
    public class SQLiteRepository : SessionRepository
    {
         public SQLiteRepository(string connectionName) : base(connectionName) { }

         public override string GetDbConnectionString(string dbServer, string dbName, string dbUid, string dbPwd)
         {
             // Only placeholder 3, the database name, is used, so server, user and password are
             // ignored; dbName "blog" gives a file blog.db under the |DataDirectory| folder.
             string constr = "Data Source=|DataDirectory|/{3}.db";
             return string.Format(constr, dbServer, dbUid, dbPwd, dbName);
         }
         /// <summary>
         /// 获取数据库操作类
         /// </summary>
         /// <param name="connectionString"></param>
         /// <returns></returns>
         public override DbSession GetSession(string connectionString)
         {
             var provider = ProviderFactory.CreateDbProvider(ProviderType.SQLite, connectionString);
             return new DbSession(provider);
         }
         /// <summary>
         /// 获取Db脚本目录
         /// </summary>
         /// <returns></returns>
         public override string GetDbScriptPath()
         {
             return "/DbScripts/SQLite.sql";
         }

         public override DbProvider GetDbProvider(string connectionName)
         {
             // Resolves a named connection, unlike GetSession(string), which takes a full
             // connection string.
             return ProviderFactory.CreateDbProvider(connectionName, ProviderType.SQLite);
         }
    }
}
