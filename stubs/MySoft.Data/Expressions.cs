// Replacement for the outside library MySoft.Data (no package registry serves it): only the
// members Elvelix.Repository calls. Fields and the conditions and orders built from them; every value
// becomes a parameter.
using System;
using System.Collections.Generic;

namespace MySoft.Data
{
#pragma warning disable 660, 661
    public class Field
    {
        internal string Name;
        internal Type EntityType;

        public Field(string name) { Name = name; }

        internal Field(string name, Type entityType) : this(name) { EntityType = entityType; }

        public OrderByClip Desc { get { return new OrderByClip(this, " DESC"); } }
        public OrderByClip Asc { get { return new OrderByClip(this, " ASC"); } }

        public WhereClip Like(string pattern) { return Compare(" LIKE ", pattern); }

        /// <summary>
        /// An empty list matches no row.
        /// </summary>
        public WhereClip In<T>(params T[] values)
        {
            return new WhereClip(b => values.Length == 0 ? "1 = 0"
                : b.Column(this) + " IN (" + string.Join(", ", Array.ConvertAll(values, v => b.Param(v))) + ")");
        }

        /// <summary>
        /// A Field on the right (a join condition) is a column, anything else a parameter.
        /// </summary>
        private WhereClip Compare(string op, object value)
        {
            return new WhereClip(b => b.Column(this) + op + (value is Field ? b.Column((Field)value) : b.Param(value)));
        }

        public static WhereClip operator ==(Field field, object value) { return field.Compare(" = ", value); }
        public static WhereClip operator !=(Field field, object value) { return field.Compare(" <> ", value); }
        public static WhereClip operator >(Field field, object value) { return field.Compare(" > ", value); }
        public static WhereClip operator <(Field field, object value) { return field.Compare(" < ", value); }
        public static WhereClip operator >=(Field field, object value) { return field.Compare(" >= ", value); }
        public static WhereClip operator <=(Field field, object value) { return field.Compare(" <= ", value); }
    }
#pragma warning restore 660, 661

    /// <summary>
    /// A column of the table of T; SQL names it with the table, so joins stay unambiguous.
    /// </summary>
    public class Field<T> : Field where T : Entity
    {
        public Field(string name) : base(name, typeof(T)) { }
    }

    public class AllField : Field
    {
        public AllField() : base("*") { }

        internal AllField(Type entityType) : base("*", entityType) { }
    }

    public class AllField<T> : AllField where T : Entity
    {
        public AllField() : base(typeof(T)) { }
    }

    public class OrderByClip
    {
        internal Field Field;
        internal string Direction;

        internal OrderByClip(Field field, string direction)
        {
            Field = field;
            Direction = direction;
        }
    }

    public class WhereClip
    {
        /// <summary>
        /// No condition: None &amp; x is x.
        /// </summary>
        public static readonly WhereClip None = new WhereClip(null);
        public static readonly WhereClip False = new WhereClip(b => "1 = 0");

        internal Func<SqlBuilder, string> Render;

        internal WhereClip(Func<SqlBuilder, string> render) { Render = render; }

        public static WhereClip operator &(WhereClip left, WhereClip right)
        {
            if (left.Render == null) return right;
            if (right.Render == null) return left;
            return new WhereClip(b => "(" + left.Render(b) + ") AND (" + right.Render(b) + ")");
        }

        // Both false, so a && b always evaluates a & b.
        public static bool operator true(WhereClip clip) { return false; }
        public static bool operator false(WhereClip clip) { return false; }
    }

    /// <summary>
    /// Collects the parameter values of one statement and writes names in the provider's dialect.
    /// </summary>
    internal class SqlBuilder
    {
        internal DbProvider Provider;
        internal List<object> Values = new List<object>();

        internal SqlBuilder(DbProvider provider) { Provider = provider; }

        internal string Param(object value)
        {
            Values.Add(value is Enum ? Convert.ToInt32(value) : value);
            return "@p" + (Values.Count - 1);
        }

        internal string Quote(string name) { return Provider.Quote(name); }

        internal string Table(Type entityType) { return Quote(EntityConfig.Instance.Prefix + Entity.TableName(entityType)); }

        internal string Column(Field field)
        {
            string name = field.Name == "*" ? "*" : Quote(field.Name);
            return field.EntityType == null ? name : Table(field.EntityType) + "." + name;
        }
    }
}
