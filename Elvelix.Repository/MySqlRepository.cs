/*
 * Supplies the MySQL variant of SessionRepository: the connection-string format, provider creation
 * for sessions and named connections, and the path of the MySQL setup script.
 */
using MySoft.Data;
using Elvelix.Interface.Repositories;

namespace Elvelix.Repository
{
    public class MySqlRepository : SessionRepository
    {
         public MySqlRepository(string connectionName) : base(connectionName) { }

         public override string GetDbConnectionString(string dbServer, string dbName, string dbUid, string dbPwd)
         {
             // The arguments fill placeholders in the order server, user, password, database, so
             // ("h","blog","u","p") gives "Server=h;uid=u;pwd=p;database=blog".
             string constr = "Server={0};uid={1};pwd={2};database={3}";
             return string.Format(constr, dbServer, dbUid, dbPwd, dbName);
         }
         /// <summary>
         /// 获取数据库操作类
         /// </summary>
         /// <param name="connectionString"></param>
         /// <returns></returns>
         public override DbSession GetSession(string connectionString)
         {
             // Builds a fresh session from the given string on each call, separate from the cached
             // session that the base GetSession() returns.
             var provider = ProviderFactory.CreateDbProvider(ProviderType.MySql, connectionString);
             return new DbSession(provider);
         }
         /// <summary>
         /// 获取Db脚本目录
         /// </summary>
         /// <returns></returns>
         public override string GetDbScriptPath()
         {
             return "/DbScripts/MySql.sql";
         }

         public override DbProvider GetDbProvider(string connectionName)
         {
             return ProviderFactory.CreateDbProvider(connectionName, ProviderType.MySql);
         }
    }
}
