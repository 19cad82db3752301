/*
 * Builds a JSON object step by step through shared cursor state. BeginArray picks a key and starts
 * a new array. AddProperty fills a pending object that EndObject appends to that array, and
 * AddItem appends plain values. SetPropertyArray stores the array under the key in the root, while
 * SetProperty stores a single value there instead. ToJson renders the root. Two static helpers,
 * one that pulls an array out of JSON text and one that turns a DataSet into an object of row
 * arrays, report their outcome as an int code.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;

//-----------------------------------------

public sealed class JsonBuilder
{
    private JObject root;
    private JObject currentItem;
    /// <summary>
    /// Null until BeginArray runs, so EndObject and AddItem throw if called before it.
    /// </summary>
    private JArray currentArray;
    /// <summary>
    /// Cleared after each SetProperty or SetPropertyArray, so each top-level entry needs its own
    /// BeginArray call first.
    /// </summary>
    private string currentKey = string.Empty;


    public JsonBuilder()
    {
        root = new JObject();
        currentItem = new JObject();
    }

    //-----------------------------------------

    public void BeginArray(string key)
    {
        currentKey = key;
        currentArray = new JArray();
    }

    //-----------------------------------------

    public void AddProperty(string key, JToken value)
    {
        currentItem[key] = value;
    }
    //-----------------------------------------

    public void EndObject()
    {
        // A fresh pending object replaces the appended one, so later AddProperty calls start a new
        // item.
        currentArray.Add(currentItem);
        currentItem = new JObject();
    }

    //-----------------------------------------

    public void AddItem(object value)
    {
        currentArray.Add(JToken.FromObject(value));
        // Also discards any properties added to the pending object since the last EndObject.
        currentItem = new JObject();
    }

    //-----------------------------------------

    public void SetProperty(object value)
    {
        root[currentKey] = JToken.FromObject(value);
        currentKey = string.Empty;
    }


    //-----------------------------------------

    public void SetPropertyArray()
    {
        // Stores this array object under the key; a later BeginArray starts a new array and does
        // not change the one stored here.
        root[currentKey] = currentArray;
        currentKey = string.Empty;
    }

    //-----------------------------------------

    public string ToJson()
    {
        return root.ToString();
    }

    //-----------------------------------------

    public static int ParseArray(string json, string key, out JArray array)
    {
        // Return codes: 0 when the key holds an array, 1 when parsing throws (for example on text
        // that is not a JSON object), and 2 when the key is missing or holds something other than
        // an array. For {"a":5} and key a, the as-cast yields null and the result is 2. array is
        // non-null only when the result is 0.
        int rc = -1;
        array = null;
        JArray found = null;
        try
        {
            found = JObject.Parse(json)[key] as JArray;
            rc = 0;
        }
        catch (Exception ex)
        {
            rc = 1;
        }

        if (rc == 0 && found == null)
        {
            rc = 2;
        }

        array = found;
        return rc;
    }

    //-----------------------------------------

    public static int DataSetToJson(DataSet dataSet, out string toJson)
    {
        // Returns 0 with one property per table name, each holding that table's rows. Any
        // exception, such as a null dataSet, returns 1 and leaves toJson empty, because toJson is
        // assigned only after every table has converted.
        int rc = -1;
        toJson = string.Empty;
        var tables = new JObject();

        try
        {
            foreach (DataTable table in dataSet.Tables)
            {
                TableToJsonArray(table, out var rows);
                tables[table.TableName] = rows;
            }
            rc = 0;
            toJson = tables.ToString();
        }
        catch (Exception ex)
        {
            rc = 1;
        }

        return rc;
    }

    //-----------------------------------------

    private static void TableToJsonArray(DataTable table, out JArray rows)
    {
        rows = new JArray();

        foreach (DataRow row in table.Rows)
        {
            var jobj = new JObject();

            foreach (DataColumn col in table.Columns)
            {
                // DBNull must be handled first: Convert.ToString would turn it into an empty
                // string, and the numeric and date conversions below would throw.
                if (row[col.ColumnName] == DBNull.Value)
                {
                    jobj[col.ColumnName] = null;
                    continue;
                }

                if (col.DataType == typeof(string))
                {
                    jobj[col.ColumnName] = Convert.ToString(row[col.ColumnName]);
                
                }
                else if (col.DataType == typeof(decimal))
                {
                    jobj[col.ColumnName] = Convert.ToDecimal(row[col.ColumnName]);

                }
                else if (col.DataType == typeof(float))
                {
                    jobj[col.ColumnName] = Convert.ToSingle(row[col.ColumnName]);
                   
                }
                else if (col.DataType == typeof(Int16))
                {
                    jobj[col.ColumnName] = Convert.ToInt16(row[col.ColumnName]);
                   
                }
                else if (col.DataType == typeof(int))
                {
                    jobj[col.ColumnName] = Convert.ToInt32(row[col.ColumnName]);
                   
                }
                else if (col.DataType == typeof(long))
                {
                    jobj[col.ColumnName] = Convert.ToInt64(row[col.ColumnName]);
                   
                }
                else if (col.DataType == typeof(DateTime))
                {
                    jobj[col.ColumnName] = Convert.ToDateTime(row[col.ColumnName]);
                  
                }
                else
                {
                    // Every other column type, such as bool, is written as its string form, so
                    // true becomes "True".
                    jobj[col.ColumnName] = Convert.ToString(row[col.ColumnName]);
            
                }
            }
            rows.Add(jobj);
        }
    }
}
