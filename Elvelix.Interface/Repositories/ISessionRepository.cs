namespace Elvelix.Interface.Repositories
{
    /// <summary>
    /// 包含了程序初始化相关的方法。
    /// 通过该接口能够识别并操作数据访问层，以保持数据访问层、仓储层及会话层的平级。
    /// </summary>
    public interface ISessionRepository
    {
        /// <summary>
        /// 判断数据库连接字符串是否连接成功
        /// </summary>
        /// <param name="connectionString">ADO.Net连接字符串</param>
        /// <returns>是否连接成功</returns>
        bool CheckConnect(string connectionString);

        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        /// <returns>数据库连接字符串</returns>
        string GetDbConnectionString(string dbServer, string dbName, string dbUid, string dbPwd);

        /// <summary>
        /// 判断数据库配置是否初始化成功。
        /// 这只是一个简单的判定，并不确保数据已经成功初始化
        /// </summary>
        /// <returns>配置是否成功</returns>
        bool CheckDbConfigExist();

        /// <summary>
        /// 获取SQL脚本路径
        /// </summary>
        /// <returns>SQL脚本文件路径</returns>
        string GetDbScriptPath();

        /// <summary>
        /// 初始化数据库。
        /// 当数据库连接字符串不存在、数据库不是空或数据不存在时，调用该方法
        /// </summary>
        /// <param name="tbprefix">表前缀。用小写代表真实前缀</param>
        /// <param name="email">管理员邮箱</param>
        /// <param name="blogname">博客名称</param>
        /// <param name="host">博客网址</param>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="dbScriptPath">脚本路径</param>
        /// <param name="adminPass">管理员密码</param>
        /// <param name="hashedemail">管理员代码</param>
        /// <returns>是否成功创建</returns>
        bool SetupDb(string tbprefix, string email, string blogname, string host, string connectionString, string dbScriptPath, string adminPass, string hashedemail);

        /// <summary>
        /// 重置会话
        /// </summary>
        void ResetSession(string connectionName);
    }
}
