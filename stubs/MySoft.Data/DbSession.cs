// Replacement for the outside library MySoft.Data (no package registry serves it): only the
// members Elvelix.Repository calls. Sessions, queries, the three SQL dialects and the table prefix.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Xml.Linq;
using Mono.Data.Sqlite;
using MySqlConnector;

namespace MySoft.Data
{
    public enum ProviderType { SqlServer9, MySql, SQLite }

    public abstract class DbProvider
    {
        internal string ConnectionString;

        internal DbProvider(string connectionString) { ConnectionString = connectionString; }

        internal abstract DbConnection CreateConnection();

        internal abstract string Quote(string name);

        /// <summary>
        /// SELECT with LIMIT/OFFSET (SQLite, MySQL); skip and take are parameter names or null.
        /// </summary>
        internal virtual string Select(string columns, string from, string order, string skip, string take)
        {
            return "SELECT " + columns + from + order + (take == null ? "" : " LIMIT " + take) + (skip == null ? "" : " OFFSET " + skip);
        }
    }

    internal class SQLiteProvider : DbProvider
    {
        internal SQLiteProvider(string connectionString) : base(connectionString) { }
        internal override DbConnection CreateConnection() { return new SqliteConnection(ConnectionString); }
        internal override string Quote(string name) { return "\"" + name + "\""; }
    }

    internal class MySqlProvider : DbProvider
    {
        internal MySqlProvider(string connectionString) : base(connectionString) { }
        internal override DbConnection CreateConnection() { return new MySqlConnection(ConnectionString); }
        internal override string Quote(string name) { return "`" + name + "`"; }
    }

    public static class ProviderFactory
    {
        public static DbProvider CreateDbProvider(ProviderType type, string connectionString)
        {
            if (type == ProviderType.SQLite) return new SQLiteProvider(connectionString);
            if (type == ProviderType.MySql) return new MySqlProvider(connectionString);
            return new SqlServer9.SqlServer9Provider(connectionString);
        }

        /// <summary>
        /// The connection string of that name in the connectionStrings section.
        /// </summary>
        public static DbProvider CreateDbProvider(string connectName, ProviderType type)
        {
            return CreateDbProvider(type, ConfigurationManager.ConnectionStrings[connectName].ConnectionString);
        }
    }

    /// <summary>
    /// The table prefix, from the prefix attribute of the root of App_Data/EntityConfig.xml under
    /// the application folder.
    /// </summary>
    public sealed class EntityConfig
    {
        public static readonly EntityConfig Instance = new EntityConfig();

        internal string Prefix;

        private EntityConfig() { RefreshConfig(); }

        public void RefreshConfig()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "EntityConfig.xml");
            Prefix = XDocument.Load(path).Root.Attribute("prefix").Value;
        }
    }

    /// <summary>
    /// Each statement opens its own connection; no transactions.
    /// </summary>
    public class DbSession
    {
        internal DbProvider Provider;

        public DbSession(DbProvider provider) { Provider = provider; }

        /// <summary>
        /// A new connection of the provider's type, not opened.
        /// </summary>
        public DbConnection CreateConnection() { return Provider.CreateConnection(); }

        public FromSection<T> From<T>() where T : Entity { return new FromSection<T>(this); }

        public int Count<T>(WhereClip where) where T : Entity { return From<T>().Where(where).Count(); }

        public bool Exists<T>(WhereClip where) where T : Entity { return Count<T>(where) > 0; }

        public int Save<T>(T entity) where T : Entity
        {
            SqlBuilder b = new SqlBuilder(Provider);
            return Run(entity.SaveSql(b), b, cmd => cmd.ExecuteNonQuery());
        }

        public int Update<T>(Field field, object value, WhereClip where) where T : Entity
        {
            SqlBuilder b = new SqlBuilder(Provider);
            string sql = "UPDATE " + b.Table(typeof(T)) + " SET " + b.Quote(field.Name) + " = " + b.Param(value) + " WHERE " + where.Render(b);
            return Run(sql, b, cmd => cmd.ExecuteNonQuery());
        }

        public int Delete<T>(WhereClip where) where T : Entity
        {
            SqlBuilder b = new SqlBuilder(Provider);
            return Run("DELETE FROM " + b.Table(typeof(T)) + " WHERE " + where.Render(b), b, cmd => cmd.ExecuteNonQuery());
        }

        internal TResult Run<TResult>(string sql, SqlBuilder b, Func<DbCommand, TResult> run)
        {
            using (DbConnection conn = CreateConnection())
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < b.Values.Count; i++)
                {
                    DbParameter parameter = cmd.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = b.Values[i] ?? DBNull.Value;
                    cmd.Parameters.Add(parameter);
                }
                conn.Open();
                return run(cmd);
            }
        }

        internal SourceList<T> Query<T>(string sql, SqlBuilder b) where T : Entity
        {
            return Run(sql, b, cmd =>
            {
                SourceList<T> list = new SourceList<T>();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    RowReader row = new RowReader(reader);
                    while (reader.Read())
                        list.Add(Entity.Load<T>(row));
                }
                return list;
            });
        }
    }

    /// <summary>
    /// SELECT from the table of T with joins; rows carry only T's columns unless Select names others.
    /// </summary>
    public class FromSection<T> where T : Entity
    {
        private DbSession session;
        private List<Func<SqlBuilder, string>> joins = new List<Func<SqlBuilder, string>>();
        private WhereClip where = WhereClip.None;
        private OrderByClip order;
        private Field[] select;

        internal FromSection(DbSession session) { this.session = session; }

        public FromSection<T> Where(WhereClip where) { this.where = where; return this; }

        public FromSection<T> OrderBy(OrderByClip order) { this.order = order; return this; }

        public FromSection<T> LeftJoin<TJoin>(WhereClip on) where TJoin : Entity { return Join(" LEFT JOIN ", typeof(TJoin), on); }

        public FromSection<T> InnerJoin<TJoin>(WhereClip on) where TJoin : Entity { return Join(" INNER JOIN ", typeof(TJoin), on); }

        private FromSection<T> Join(string kind, Type entityType, WhereClip on)
        {
            joins.Add(b => kind + b.Table(entityType) + " ON " + on.Render(b));
            return this;
        }

        public FromSection<T> Select(params Field[] fields) { select = fields; return this; }

        public PageSection<T> GetPage(int pageSize) { return GetPage<T>(pageSize); }

        /// <summary>
        /// Pages are numbered from 1.
        /// </summary>
        public PageSection<TResult> GetPage<TResult>(int pageSize) where TResult : Entity
        {
            return new PageSection<TResult>(pageIndex => Query<TResult>((pageIndex - 1) * pageSize, pageSize));
        }

        public PageSection<T> GetTop(int top) { return new PageSection<T>(pageIndex => Query<T>(null, top)); }

        public SourceList<T> ToList() { return Query<T>(null, null); }

        public SourceList<TResult> ToList<TResult>() where TResult : Entity { return Query<TResult>(null, null); }

        /// <summary>
        /// The first row, or null when there is none.
        /// </summary>
        public T ToSingle()
        {
            SourceList<T> list = Query<T>(null, 1);
            return list.Count > 0 ? list[0] : null;
        }

        public int Count()
        {
            SqlBuilder b = new SqlBuilder(session.Provider);
            return Convert.ToInt32(session.Run("SELECT COUNT(*)" + Body(b), b, cmd => cmd.ExecuteScalar()));
        }

        private string Body(SqlBuilder b)
        {
            string sql = " FROM " + b.Table(typeof(T));
            foreach (Func<SqlBuilder, string> join in joins)
                sql += join(b);
            return where.Render == null ? sql : sql + " WHERE " + where.Render(b);
        }

        /// <summary>
        /// A page without OrderBy is ordered by the first column (the ID), as SQL Server paging needs an order.
        /// </summary>
        private SourceList<TResult> Query<TResult>(int? skip, int? take) where TResult : Entity
        {
            SqlBuilder b = new SqlBuilder(session.Provider);
            string columns = select == null ? b.Table(typeof(T)) + ".*" : string.Join(", ", Array.ConvertAll(select, b.Column));
            string from = Body(b);
            string orderBy = order != null ? " ORDER BY " + b.Column(order.Field) + order.Direction
                : skip != null ? " ORDER BY " + b.Column(Entity.FirstField(typeof(T))) : "";
            string sql = session.Provider.Select(columns, from, orderBy, skip == null ? null : b.Param(skip.Value), take == null ? null : b.Param(take.Value));
            return session.Query<TResult>(sql, b);
        }
    }

    public class PageSection<T> where T : Entity
    {
        private Func<int, SourceList<T>> load;

        internal PageSection(Func<int, SourceList<T>> load) { this.load = load; }

        public SourceList<T> ToList(int pageIndex) { return load(pageIndex); }

        /// <summary>
        /// The rows of GetTop.
        /// </summary>
        public SourceList<T> ToList() { return load(1); }
    }
}

namespace MySoft.Data.SqlServer9
{
    using System.Data.Common;
    using System.Data.SqlClient;

    /// <summary>
    /// SQL Server 2005 and later: TOP and ROW_NUMBER() paging.
    /// </summary>
    public class SqlServer9Provider : DbProvider
    {
        public SqlServer9Provider(string connectionString) : base(connectionString) { }

        internal override DbConnection CreateConnection() { return new SqlConnection(ConnectionString); }

        internal override string Quote(string name) { return "[" + name + "]"; }

        internal override string Select(string columns, string from, string order, string skip, string take)
        {
            if (skip == null)
                return "SELECT " + (take == null ? "" : "TOP (" + take + ") ") + columns + from + order;
            return "SELECT * FROM (SELECT " + columns + ", ROW_NUMBER() OVER (" + order.Trim() + ") AS [RowNumber]" + from
                + ") AS [Paged] WHERE [RowNumber] > " + skip + " AND [RowNumber] <= " + skip + " + " + take + " ORDER BY [RowNumber]";
        }
    }
}
