/*
 * Loads tab-separated tables from Resources text assets and turns them into typed rows by
 * reflection, caching at two levels. GetRawTable reads and splits each table id once, and it also
 * caches a null entry when the asset is missing. GetModelTable maps header names to public fields
 * or writable properties of the requested type, builds one instance per row and indexes it by its
 * ID member. Parsed tables are cached per table id and type name, so reading one table as two
 * types parses the same raw copy twice.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace NorberoEngine
{
    /// <summary>
    /// 静态数据表管理：每张表第一次取用时从 Resources 的 Data/&lt;表id&gt; 读入一次。
    /// 表格式：制表符分隔，第一行是 Model 类的字段名，之后每行一条数据；数组字段用 ';' 分隔。
    /// </summary>
    public class DataManager : Singleton<DataManager>
    {
        /// <summary>
        /// 一张表的原始文本：表头和每行的格子
        /// </summary>
        private class RawTable
        {
            /// <summary>
            /// Trimmed column names from the first non-blank line; this is an empty array when the
            /// asset has only blank lines.
            /// </summary>
            public string[] Header;
            /// <summary>
            /// Data cells are stored untrimmed; SetMember trims each one before parsing.
            /// </summary>
            public List<string[]> Rows = new List<string[]>();
        }

        /// <summary>
        /// 按某个 Model 类型解析好的表：按文件顺序的行和按 ID 的索引
        /// </summary>
        private class ModelTable
        {
            public List<object> Rows = new List<object>();
            /// <summary>
            /// Filled only when the type has an ID member. On a duplicate ID the first row stays
            /// indexed, and the later row appears only in Rows.
            /// </summary>
            public Dictionary<int, object> ById = new Dictionary<int, object>();
        }

        private Dictionary<int, RawTable> m_dRawTables = new Dictionary<int, RawTable>();
        /// <summary>
        /// Keyed by table id plus type full name, for example "2:ModelSystem".
        /// </summary>
        private Dictionary<string, ModelTable> m_dModelTables = new Dictionary<string, ModelTable>();

        /// <summary>
        /// 取表 tableId 中 ID 为 id 的一行，没有时返回 null
        /// </summary>
        public T GetModel<T>(int tableId, int id) where T : class
        {
            ModelTable table = GetModelTable(tableId, typeof(T));
            object row;
            if (table.ById.TryGetValue(id, out row))
            {
                return row as T;
            }
            return null;
        }

        /// <summary>
        /// 取表 tableId 的全部行，按文件中的顺序
        /// </summary>
        public List<T> GetModels<T>(int tableId) where T : class
        {
            ModelTable table = GetModelTable(tableId, typeof(T));
            // A fresh list is returned on each call, so callers can change it without touching the
            // cached rows.
            List<T> list = new List<T>(table.Rows.Count);
            foreach (object row in table.Rows)
            {
                list.Add(row as T);
            }
            return list;
        }

        private ModelTable GetModelTable(int tableId, Type modelType)
        {
            string key = tableId + ":" + modelType.FullName;
            ModelTable table;
            if (m_dModelTables.TryGetValue(key, out table))
            {
                return table;
            }

            table = new ModelTable();
            RawTable raw = GetRawTable(tableId);
            // A missing table still produces an empty, cached ModelTable, so later lookups give
            // null or an empty list without reloading.
            if (raw != null)
            {
                // Columns are resolved once per table; an unknown column leaves a null entry and
                // is then skipped in every row.
                MemberInfo[] members = new MemberInfo[raw.Header.Length];
                for (int c = 0; c < raw.Header.Length; c++)
                {
                    members[c] = FindMember(modelType, raw.Header[c]);
                    if (members[c] == null)
                    {
                        Debug.LogError("DataManager: table " + tableId + " column '" + raw.Header[c] + "' is no field of " + modelType.Name);
                    }
                }

                // If no ID member is found, rows are still listed but ById stays empty, so
                // GetModel returns null for every id.
                MemberInfo idMember = FindMember(modelType, "ID");
                foreach (string[] cells in raw.Rows)
                {
                    object row = Activator.CreateInstance(modelType);
                    // A row shorter than the header leaves its trailing members at their defaults,
                    // and cells beyond the header are ignored.
                    for (int c = 0; c < members.Length && c < cells.Length; c++)
                    {
                        if (members[c] != null)
                        {
                            SetMember(row, members[c], cells[c], tableId);
                        }
                    }
                    table.Rows.Add(row);
                    if (idMember != null)
                    {
                        // The ID is read back after all cells have been set, so it comes from the
                        // parsed ID column.
                        int id = Convert.ToInt32(GetMember(row, idMember));
                        if (table.ById.ContainsKey(id))
                        {
                            Debug.LogError("DataManager: table " + tableId + " has ID " + id + " twice");
                        }
                        else
                        {
                            table.ById.Add(id, row);
                        }
                    }
                }
            }
            m_dModelTables.Add(key, table);
            return table;
        }

        private RawTable GetRawTable(int tableId)
        {
            RawTable raw;
            if (m_dRawTables.TryGetValue(tableId, out raw))
            {
                return raw;
            }

            TextAsset text = Resources.Load<TextAsset>("Data/" + tableId);
            if (text == null)
            {
                Debug.LogError("DataManager: no table Data/" + tableId);
            }
            else
            {
                raw = new RawTable();
                // Carriage returns are removed so that CRLF and LF files split into the same
                // lines.
                string[] lines = text.text.Replace("\r", string.Empty).Split('\n');
                foreach (string line in lines)
                {
                    // Blank lines, including a trailing newline, are skipped both before and after
                    // the header.
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    string[] cells = line.Split('\t');
                    if (raw.Header == null)
                    {
                        for (int c = 0; c < cells.Length; c++)
                        {
                            cells[c] = cells[c].Trim();
                        }
                        raw.Header = cells;
                    }
                    else
                    {
                        raw.Rows.Add(cells);
                    }
                }
                if (raw.Header == null)
                {
                    raw.Header = new string[0];
                }
            }
            // 读不到的表也记下，不再重复去读
            m_dRawTables.Add(tableId, raw);
            return raw;
        }

        private static MemberInfo FindMember(Type type, string name)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            // An exact-case match is tried first, then a case-insensitive one, so a header "id"
            // still binds to ID.
            FieldInfo field = type.GetField(name, flags) ?? type.GetField(name, flags | BindingFlags.IgnoreCase);
            if (field != null)
            {
                return field;
            }
            PropertyInfo property = type.GetProperty(name, flags) ?? type.GetProperty(name, flags | BindingFlags.IgnoreCase);
            // Read-only properties are rejected, so SetMember only ever receives members it can
            // write.
            if (property != null && property.CanWrite)
            {
                return property;
            }
            return null;
        }

        private static object GetMember(object row, MemberInfo member)
        {
            FieldInfo field = member as FieldInfo;
            if (field != null)
            {
                return field.GetValue(row);
            }
            // FindMember returns only fields or properties, so anything that is not a field here
            // is a PropertyInfo.
            return ((PropertyInfo)member).GetValue(row, null);
        }

        private static void SetMember(object row, MemberInfo member, string cell, int tableId)
        {
            FieldInfo field = member as FieldInfo;
            Type type = field != null ? field.FieldType : ((PropertyInfo)member).PropertyType;
            object value;
            try
            {
                // A cell that fails to parse is logged and leaves the member at its default; the
                // rest of the row still loads.
                value = ParseValue(type, cell.Trim());
            }
            catch (Exception)
            {
                Debug.LogError("DataManager: table " + tableId + " column " + member.Name + ": bad value '" + cell + "'");
                return;
            }
            if (field != null)
            {
                field.SetValue(row, value);
            }
            else
            {
                ((PropertyInfo)member).SetValue(row, value, null);
            }
        }

        private static object ParseValue(Type type, string cell)
        {
            if (type == typeof(string))
            {
                return cell;
            }
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                // An empty cell gives a zero-length array rather than one empty element. For
                // example, "3; 5;7" for int[] gives {3,5,7}, with each part trimmed and parsed by
                // this same method.
                string[] parts = cell.Length == 0 ? new string[0] : cell.Split(';');
                Array array = Array.CreateInstance(elementType, parts.Length);
                for (int i = 0; i < parts.Length; i++)
                {
                    array.SetValue(ParseValue(elementType, parts[i].Trim()), i);
                }
                return array;
            }
            // An empty scalar cell gives the type's default, for example 0 for int and null for
            // reference types other than string.
            if (cell.Length == 0)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, cell);
            }
            if (type == typeof(bool))
            {
                // Only "1" or "true" (in any case) count as true; "0", "yes" and anything else are
                // false.
                return cell == "1" || cell.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            // The invariant culture makes "1.5" parse the same way whatever the device locale.
            return Convert.ChangeType(cell, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
