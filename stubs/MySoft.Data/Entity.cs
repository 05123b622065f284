// Replacement for the outside library MySoft.Data (no package registry serves it): only the
// members Elvelix.Repository calls. Entities, row reading and entity/model conversion.
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace MySoft.Data
{
    public class Table
    {
        internal string Name;

        public Table(string name) { Name = name; }
    }

    public class Table<T> : Table where T : Entity
    {
        public Table(string name) : base(name) { }
    }

    public interface IRowReader
    {
        bool IsDBNull(Field field);
        int GetInt32(Field field);
        long GetInt64(Field field);
        string GetString(Field field);
        DateTime GetDateTime(Field field);
        decimal GetDecimal(Field field);
        bool GetBoolean(Field field);
    }

    /// <summary>
    /// Reads columns by name and converts whatever type the provider returns (SQLite gives long
    /// for ints, MySQL bool for tinyint(1)).
    /// </summary>
    internal class RowReader : IRowReader
    {
        private IDataRecord record;

        public RowReader(IDataRecord record) { this.record = record; }

        private object Get(Field field) { return record.GetValue(record.GetOrdinal(field.Name)); }

        public bool IsDBNull(Field field) { return Get(field) is DBNull; }
        public int GetInt32(Field field) { return Convert.ToInt32(Get(field)); }
        public long GetInt64(Field field) { return Convert.ToInt64(Get(field)); }
        public string GetString(Field field) { return Convert.ToString(Get(field)); }
        public DateTime GetDateTime(Field field) { return Convert.ToDateTime(Get(field)); }
        public decimal GetDecimal(Field field) { return Convert.ToDecimal(Get(field)); }
        public bool GetBoolean(Field field) { return Convert.ToBoolean(Get(field)); }
    }

    public abstract class Entity
    {
        private bool attached;
        private Field[] removeFields = new Field[0];

        protected abstract Table GetTable();
        protected virtual Field GetIdentityField() { return null; }
        protected virtual Field[] GetPrimaryKeyFields() { return new Field[0]; }
        protected abstract Field[] GetFields();
        protected abstract object[] GetValues();
        protected abstract void SetValues(IRowReader reader);
        protected virtual bool GetReadOnly() { return false; }

        /// <summary>
        /// Save writes every column, so changes need no tracking.
        /// </summary>
        protected void OnPropertyValueChange(Field field, object oldValue, object newValue) { }

        /// <summary>
        /// The next Save updates the row by its primary key, leaving removeFields unchanged.
        /// </summary>
        public void Attach(params Field[] removeFields)
        {
            attached = true;
            this.removeFields = removeFields;
        }

        /// <summary>
        /// The next Save inserts a row without removeFields, so the database supplies their defaults.
        /// </summary>
        public void Detach(params Field[] removeFields)
        {
            attached = false;
            this.removeFields = removeFields;
        }

        internal static string TableName(Type type) { return ((Entity)Activator.CreateInstance(type)).GetTable().Name; }

        internal static Field FirstField(Type type) { return ((Entity)Activator.CreateInstance(type)).GetFields()[0]; }

        /// <summary>
        /// A row read from the database is attached: saving it again updates it.
        /// </summary>
        internal static T Load<T>(IRowReader reader) where T : Entity
        {
            Entity entity = Activator.CreateInstance<T>();
            entity.SetValues(reader);
            entity.attached = true;
            return (T)entity;
        }

        internal string SaveSql(SqlBuilder b)
        {
            Field[] fields = GetFields(), keys = GetPrimaryKeyFields();
            object[] values = GetValues();
            List<string> columns = new List<string>(), parameters = new List<string>(), where = new List<string>();
            for (int i = 0; i < fields.Length; i++)
            {
                if (attached && Array.IndexOf(keys, fields[i]) >= 0)
                    where.Add(b.Column(fields[i]) + " = " + b.Param(values[i]));
                else if (!ReferenceEquals(fields[i], GetIdentityField()) && Array.IndexOf(removeFields, fields[i]) < 0)
                {
                    columns.Add(b.Quote(fields[i].Name));
                    parameters.Add(b.Param(values[i]));
                }
            }
            if (!attached)
                return "INSERT INTO " + b.Table(GetType()) + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", parameters) + ")";
            for (int i = 0; i < columns.Count; i++)
                columns[i] += " = " + parameters[i];
            return "UPDATE " + b.Table(GetType()) + " SET " + string.Join(", ", columns) + " WHERE " + string.Join(" AND ", where);
        }
    }

    /// <summary>
    /// Query results; a List, so callers may cast them to List of an interface.
    /// </summary>
    public class SourceList<T> : List<T>
    {
        public SourceList(params T[] items) { AddRange(items); }

        /// <summary>
        /// Copies the public properties of each item's runtime type to the same-named properties of
        /// a new TOutput; a null item stays null.
        /// </summary>
        public SourceList<TOutput> ConvertTo<TOutput>()
        {
            SourceList<TOutput> list = new SourceList<TOutput>();
            foreach (T item in this)
                list.Add(item == null ? default(TOutput) : (TOutput)Copy(item, typeof(TOutput)));
            return list;
        }

        public SourceList<IOutput> ConvertTo<TOutput, IOutput>()
        {
            SourceList<IOutput> list = new SourceList<IOutput>();
            foreach (TOutput item in ConvertTo<TOutput>())
                list.Add((IOutput)(object)item);
            return list;
        }

        private static object Copy(object item, Type type)
        {
            object output = Activator.CreateInstance(type);
            foreach (PropertyInfo from in item.GetType().GetProperties())
            {
                PropertyInfo to = type.GetProperty(from.Name);
                if (to == null || !to.CanWrite || from.GetIndexParameters().Length > 0)
                    continue;
                object value = from.GetValue(item, null);
                Type target = Nullable.GetUnderlyingType(to.PropertyType) ?? to.PropertyType;
                if (value != null && !target.IsInstanceOfType(value))
                    value = target.IsEnum ? Enum.ToObject(target, value) : Convert.ChangeType(value, target);
                if (value != null || !target.IsValueType || target != to.PropertyType)
                    to.SetValue(output, value, null);
            }
            return output;
        }
    }
}
