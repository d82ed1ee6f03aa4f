// Stand-in for the platform's ORM (Dot.StreamObject), not the real library: a small mapper on
// SQLite through Mono.Data.Sqlite, with only the members the screen calls. Every value goes to
// SQLite as a parameter; a column name is used only when it is a mapped or a real column.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; } = "";
        public string ColumnName { get; set; } = "";
        public string Name { get; set; } = "";
    }

    /// <summary>
    /// Verified: the row was read from, or written to, the database.
    /// </summary>
    public class EntityObject
    {
        public bool Verified { get; set; }
    }

    /// <summary>
    /// One SQLite file. A writeable context runs its work in one transaction until Commit or
    /// Close; any other context opens a connection for each call only.
    /// </summary>
    public class StreamContext
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly string _DbName;
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;
        // The parameters that a ZZQLite registered for its statement; QueryRows binds them.
        internal readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

        public StreamContext(string dbName)
        {
            _DbName = dbName;
        }

        public bool Writeable
        {
            get { return _Connection != null; }
            set
            {
                if (value && _Connection == null)
                {
                    _Connection = Open();
                    _Transaction = _Connection.BeginTransaction();
                }
            }
        }

        public void Commit()
        {
            if (_Transaction == null) return;
            _Transaction.Commit();
            _Transaction = _Connection.BeginTransaction();
        }

        public void RollBack()
        {
            if (_Transaction == null) return;
            _Transaction.Rollback();
            _Transaction = _Connection.BeginTransaction();
        }

        public void Close()
        {
            if (_Connection == null) return;
            _Transaction.Rollback();
            _Connection.Close();
            _Connection = null;
            _Transaction = null;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
        {
            return RetrieveEntitys<EntityObject>(objCriteria);
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            string sql = "SELECT * FROM " + Id(Table(objCriteria.EntityType));
            string where = objCriteria.Root == null ? "" : objCriteria.Root.ToSql(args);
            if (where != "") sql += " WHERE " + where;
            if (objCriteria.Orders.Count > 0) sql += " ORDER BY " + string.Join(", ", objCriteria.Orders);
            if (objCriteria.Top > 0) sql += " LIMIT " + objCriteria.Top;
            return Query(sql, args).Select(row => (T)Fill((EntityObject)Activator.CreateInstance(objCriteria.EntityType), row)).ToList();
        }

        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            return RetrieveEntitys(objCriteria).FirstOrDefault();
        }

        /// <summary>
        /// Fills the entity by its key; Verified tells whether the row was found.
        /// </summary>
        public void RetrieveEntity(EntityObject objEntity)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            List<Dictionary<string, object>> rows = Query("SELECT * FROM " + Id(Table(objEntity.GetType())) + " WHERE " + KeyWhere(objEntity, args), args);
            objEntity.Verified = false;
            if (rows.Count > 0) Fill(objEntity, rows[0]);
        }

        /// <summary>
        /// Updates the row by its key when the entity is Verified, else inserts it.
        /// </summary>
        public void SaveChanges(EntityObject objEntity)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            string table = Id(Table(objEntity.GetType()));
            var columns = Mapped(objEntity.GetType()).Select(m => new { Column = Id(m.Value.ColumnName), Arg = Arg(args, m.Key.GetValue(objEntity)) }).ToList();
            if (objEntity.Verified)
            {
                Execute("UPDATE " + table + " SET " + string.Join(", ", columns.Select(c => c.Column + " = " + c.Arg)) + " WHERE " + KeyWhere(objEntity, args), args);
            }
            else
            {
                Execute("INSERT INTO " + table + " (" + string.Join(", ", columns.Select(c => c.Column)) + ") VALUES (" + string.Join(", ", columns.Select(c => c.Arg)) + ")", args);
            }
            objEntity.Verified = true;
        }

        public void DeleteEntity(EntityObject objEntity)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            Execute("DELETE FROM " + Id(Table(objEntity.GetType())) + " WHERE " + KeyWhere(objEntity, args), args);
        }

        // ---- shared by the stand-ins -------------------------------------------------------

        internal List<Dictionary<string, object>> Query(string sql, IDictionary<string, object> args)
        {
            return Run(sql, args, command =>
            {
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        rows.Add(row);
                    }
                }
                return rows;
            });
        }

        internal int Execute(string sql, IDictionary<string, object> args)
        {
            return Run(sql, args, command => command.ExecuteNonQuery());
        }

        internal T Run<T>(string sql, IDictionary<string, object> args, Func<SqliteCommand, T> work)
        {
            SqliteConnection connection = _Connection ?? Open();
            try
            {
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.Transaction = _Transaction;
                    foreach (KeyValuePair<string, object> arg in args)
                    {
                        command.Parameters.AddWithValue(arg.Key, ToDb(arg.Value));
                    }
                    return work(command);
                }
            }
            finally
            {
                if (connection != _Connection) connection.Close();
            }
        }

        /// <summary>
        /// The table's columns, each with its place in the primary key (0: not in it).
        /// </summary>
        internal Dictionary<string, int> Columns(string table)
        {
            return Query("PRAGMA table_info(" + Id(table) + ")", new Dictionary<string, object>())
                .ToDictionary(row => (string)row["name"], row => Convert.ToInt32(row["pk"]), StringComparer.OrdinalIgnoreCase);
        }

        internal static string Arg(IDictionary<string, object> args, object value)
        {
            string name = "@p" + args.Count;
            args[name] = value;
            return name;
        }

        internal static Dictionary<string, object> Args(params object[] values)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            foreach (object value in values) Arg(args, value);
            return args;
        }

        internal static string Id(string name)
        {
            if (!Regex.IsMatch(name ?? "", "^[A-Za-z_][A-Za-z0-9_]*$")) throw new ArgumentException("Not a column or table name: " + name);
            return "\"" + name + "\"";
        }

        internal static string Contains(string column, string arg)
        {
            return "instr(upper(" + column + "), upper(" + arg + ")) > 0";
        }

        internal static string Table(Type type)
        {
            return type.GetProperties().Select(p => p.GetCustomAttribute<AttributeMapping>()).First(m => m != null).TableName;
        }

        internal static List<KeyValuePair<PropertyInfo, AttributeMapping>> Mapped(Type type)
        {
            string table = Table(type);
            return type.GetProperties()
                .Select(p => new KeyValuePair<PropertyInfo, AttributeMapping>(p, p.GetCustomAttribute<AttributeMapping>()))
                .Where(m => m.Value != null && m.Value.TableName == table).ToList();
        }

        private SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + _DbName + ";Version=3;Default Timeout=30");
            connection.Open();
            return connection;
        }

        private string KeyWhere(EntityObject objEntity, IDictionary<string, object> args)
        {
            Type type = objEntity.GetType();
            List<KeyValuePair<PropertyInfo, AttributeMapping>> mapped = Mapped(type);
            return string.Join(" AND ", Columns(Table(type)).Where(c => c.Value > 0).OrderBy(c => c.Value).Select(c =>
                Id(c.Key) + " = " + Arg(args, mapped.First(m => m.Value.ColumnName.Equals(c.Key, StringComparison.OrdinalIgnoreCase)).Key.GetValue(objEntity))));
        }

        private static EntityObject Fill(EntityObject objEntity, Dictionary<string, object> row)
        {
            foreach (KeyValuePair<PropertyInfo, AttributeMapping> m in Mapped(objEntity.GetType()))
            {
                object value;
                if (!row.TryGetValue(m.Value.ColumnName, out value) || value == null) continue;
                Type type = m.Key.PropertyType;
                m.Key.SetValue(objEntity, type == typeof(DateTime) && !(value is DateTime)
                    ? DateTime.Parse(Convert.ToString(value, Inv), Inv)
                    : Convert.ChangeType(value, type, Inv));
            }
            objEntity.Verified = true;
            return objEntity;
        }

        private static object ToDb(object value)
        {
            if (value is DateTime) return (DateTime)value == DateTime.MinValue ? null : ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", Inv);
            if (value is decimal) return ((decimal)value).ToString(Inv);
            return value;
        }
    }

    public class CriteriaRetrieve
    {
        internal readonly Type EntityType;
        internal readonly List<string> Orders = new List<string>();
        internal Condition Root;

        public CriteriaRetrieve(Type entityType)
        {
            EntityType = entityType;
        }

        /// <summary>
        /// Rows at most; 0 for no limit.
        /// </summary>
        public int Top { get; set; }

        public Condition NewCondition()
        {
            Root = new Condition(EntityType);
            return Root;
        }

        public void OrderBy(string column, bool ascending)
        {
            Orders.Add(Condition.Resolve(EntityType, column) + (ascending ? " ASC" : " DESC"));
        }
    }

    /// <summary>
    /// Its own terms are ANDed; its child groups are ORed, and that group is ANDed with the terms.
    /// </summary>
    public class Condition
    {
        private readonly Type _EntityType;
        private readonly List<Func<IDictionary<string, object>, string>> _Terms = new List<Func<IDictionary<string, object>, string>>();
        private readonly List<Condition> _Children = new List<Condition>();

        internal Condition(Type entityType)
        {
            _EntityType = entityType;
        }

        public Condition NewCondition()
        {
            Condition child = new Condition(_EntityType);
            _Children.Add(child);
            return child;
        }

        public void Equals(string column, object value)
        {
            Add(column, c => args => c + " = " + StreamContext.Arg(args, value));
        }

        public void GreaterThan(string column, object value)
        {
            Add(column, c => args => c + " > " + StreamContext.Arg(args, value));
        }

        public void LessThan(string column, object value)
        {
            Add(column, c => args => c + " < " + StreamContext.Arg(args, value));
        }

        /// <summary>
        /// The column contains the text.
        /// </summary>
        public void Expression(string column, string text)
        {
            Add(column, c => args => StreamContext.Contains(c, StreamContext.Arg(args, text)));
        }

        internal string ToSql(IDictionary<string, object> args)
        {
            List<string> parts = _Terms.Select(t => t(args)).ToList();
            List<string> groups = _Children.Select(c => c.ToSql(args)).Where(s => s != "").ToList();
            if (groups.Count > 0) parts.Add("((" + string.Join(") OR (", groups) + "))");
            return string.Join(" AND ", parts);
        }

        /// <summary>
        /// COLUMN or TABLE.COLUMN, which must be a mapped column of the entity.
        /// </summary>
        internal static string Resolve(Type entityType, string column)
        {
            string[] parts = column.Split('.');
            string table = StreamContext.Table(entityType);
            string name = parts[parts.Length - 1];
            if (parts.Length > 2 || (parts.Length == 2 && !parts[0].Equals(table, StringComparison.OrdinalIgnoreCase))
                || !StreamContext.Mapped(entityType).Any(m => m.Value.ColumnName.Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException("Not a column of " + table + ": " + column);
            }
            return StreamContext.Id(name);
        }

        private void Add(string column, Func<string, Func<IDictionary<string, object>, string>> term)
        {
            if (string.IsNullOrEmpty(column)) return;
            _Terms.Add(term(Resolve(_EntityType, column)));
        }
    }

    /// <summary>
    /// Runs CommandText and reads its rows (Top at most, 0 for all) at Open.
    /// </summary>
    public class QueryRows
    {
        private readonly StreamContext _Context;
        private List<string[]> _Rows = new List<string[]>();
        private int _Index;

        public QueryRows(StreamContext objContext)
        {
            _Context = objContext;
        }

        public string CommandText { get; set; } = "";
        public int Top { get; set; }

        public bool EOF
        {
            get { return _Index >= _Rows.Count; }
        }

        public string this[int i]
        {
            get { return _Rows[_Index][i]; }
        }

        public void Open()
        {
            Dictionary<string, object> args = _Context.Parameters
                .Where(p => Regex.IsMatch(CommandText, Regex.Escape(p.Key) + @"\b"))
                .ToDictionary(p => p.Key, p => p.Value);
            _Rows = _Context.Run(CommandText, args, command =>
            {
                List<string[]> rows = new List<string[]>();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while ((Top == 0 || rows.Count < Top) && reader.Read())
                    {
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture)).ToArray());
                    }
                }
                return rows;
            });
            _Index = 0;
        }

        public void MoveNext()
        {
            _Index++;
        }

        public void Close()
        {
            _Rows = new List<string[]>();
        }
    }

    /// <summary>
    /// A small grid: declared columns, rows of values by name, and a key token for each row.
    /// </summary>
    public class Wxf
    {
        private readonly List<AttributeMapping> _Columns = new List<AttributeMapping>();
        private readonly List<Dictionary<string, string>> _Rows = new List<Dictionary<string, string>>();
        private Dictionary<string, string> _Row = new Dictionary<string, string>();

        public void XDeclareStart()
        {
            _Columns.Clear();
            _Rows.Clear();
        }

        public void XDeclare(AttributeMapping objAttributeMapping)
        {
            _Columns.Add(objAttributeMapping);
        }

        public void XDeclareFinal()
        {
        }

        public void AddNew()
        {
            _Row = _Columns.ToDictionary(c => c.Name, c => "");
        }

        public string this[string name]
        {
            get { string value; return _Row.TryGetValue(name, out value) ? value : ""; }
            set { _Row[name] = value; }
        }

        public string PK_DATA
        {
            get { return this["PK_DATA"]; }
            set { this["PK_DATA"] = value; }
        }

        public void Update()
        {
            if (!_Rows.Contains(_Row)) _Rows.Add(_Row);
        }
    }
}
