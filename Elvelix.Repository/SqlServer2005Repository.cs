/*
 * Supplies the SQL Server 2005 variant of SessionRepository: the connection-string format,
 * provider creation and the path of the SQL Server setup script.
 */
using MySoft.Data;
using Elvelix.Interface.Repositories;

namespace Elvelix.Repository
{
    public class SqlServer2005Repository : SessionRepository
    {
         public SqlServer2005Repository(string connectionName) : base(connectionName) { }

         /// <summary>
         /// Without an argument, the base receives the connection name "Elvelix".
         /// </summary>
         public SqlServer2005Repository(): base("Elvelix"){ }


         public override string GetDbConnectionString(string dbServer, string dbName, string dbUid, string dbPwd)
         {
             // Uses the same argument order as the MySQL repository, placing server, user,
             // password and database into placeholders 0 to 3.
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
             // Builds the SqlServer9Provider directly from the string, while GetDbProvider reaches
             // the same provider type through ProviderFactory with a connection name.
             DbProvider provider = new MySoft.Data.SqlServer9.SqlServer9Provider(connectionString);
             return new DbSession(provider);
         }
         /// <summary>
         /// 获取Db脚本目录
         /// </summary>
         /// <returns></returns>
         public override string GetDbScriptPath()
         {
             return "/DbScripts/SqlServer2005.sql";
         }

         public override DbProvider GetDbProvider(string connectionName)
         {
             return ProviderFactory.CreateDbProvider(connectionName, ProviderType.SqlServer9);
         }

    }
}
