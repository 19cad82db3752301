/*
 * Serves the sales order endpoints through the database object of a PrinterInitializer.
 * BuildPayload decodes the salesorderjson value held by PayloadEncoder, reads the fields of the
 * salesorder array and writes each one into the parameter table by tag through SaveParameter.
 * ExportTable returns up to 100 sales_order rows as indented JSON. Both answer through
 * ResultFactory.GetStringResponse, with code 0 on success, -1 on failure and 2 when there is no
 * table.
 */
using System;
using System.Collections;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

internal sealed class ReportBuilder
{
    private ArrayList itemList;

    private PrinterInitializer initializer;

    private bool printZeroPrice;

    private string payload = string.Empty;

    private string salesOrderNo = string.Empty;

    private string salesOrderDate = string.Empty;

    private string dueDate = string.Empty;

    private string dueDateTime = string.Empty;

    private string customerPairing = string.Empty;

    private string branchId = string.Empty;

    private string departmentId = string.Empty;

    private string currency = string.Empty;

    private string note = string.Empty;

    public ReportBuilder()
    {
        this.Initialize();
    }

    /// <summary>
    /// Every instance gets its own PrinterInitializer, and the error text from the status query is
    /// not inspected.
    /// </summary>
    private void Initialize()
    {
        this.initializer = new PrinterInitializer();
        string error;
        this.initializer.QueryStatus(out error);
    }

    public string BuildPayload()
    {
        string message = string.Empty;
        // PayloadEncoder.Load must already have stored this value, as RequestRouter does before it
        // calls this method. The value arrives as base64url text.
        this.payload = PayloadEncoder.ReadText("salesorderjson");
        try
        {
            this.payload = UrlBase64Encoder.FromBase64Url(this.payload);
        }
        catch (Exception)
        {
            message = "Format AssyScanJson digenerate tidak valid";
            Logger.WriteLog("Convert to ja", message);
            return ResultFactory.GetStringResponse(-1, message, string.Empty);
        }

        if (this.payload == null || this.payload.Trim().Equals(string.Empty))
        {
            message = "Data AssyScanJson tidak valid";
            Logger.WriteLog("Convert to ja", message);
            return ResultFactory.GetStringResponse(-1, message, string.Empty);
        }

        this.itemList = new ArrayList();
        JArray jArray;
        // The short-circuit order matters: the count is read only after parsing succeeds, and an
        // array with no elements counts as a failure.
        if (JsonBuilder.ParseArray(this.payload, "salesorder", out jArray) != 0 || jArray.Count == 0)
        {
            message = "Deserialisasi ke objek JSON gagal";
            Logger.WriteLog("Convert to ja", message);
            return ResultFactory.GetStringResponse(-1, message, string.Empty);
        }

        // Every element overwrites the same fields, so only the last sales order's values are
        // stored. An empty array is refused above, so the stored settings stay.
        foreach (JObject item in jArray)
        {
            // The cast in the loop needs each element to be a JSON object. A missing key reaches
            // TokenToString as null.
            this.salesOrderNo = JsonTokenConverter.TokenToString(item["sales_order_no"]);
            this.salesOrderDate = JsonTokenConverter.TokenToString(item["sales_order_date"]);
            this.dueDate = JsonTokenConverter.TokenToString(item["due_date"]);
            this.dueDateTime = JsonTokenConverter.TokenToString(item["due_date_time"]);
            this.customerPairing = JsonTokenConverter.TokenToString(item["customer_pairing"]);
            this.branchId = JsonTokenConverter.TokenToString(item["branch_id"]);
            this.departmentId = JsonTokenConverter.TokenToString(item["department_id"]);
            this.printZeroPrice = JsonTokenConverter.TokenToBoolean(item["print_zero_price"]);
            this.currency = JsonTokenConverter.TokenToString(item["currency"]);
            this.note = JsonTokenConverter.TokenToString(item["note"]);
        }

        // Each save returns an empty string on success, so the concatenation stays empty only if
        // all ten writes succeed. Otherwise the joined messages become the error text.
        message += this.SaveParameter("customer_pairing", this.customerPairing);
        message += this.SaveParameter("branch_id", this.branchId);
        message += this.SaveParameter("due_date", this.dueDate);
        message += this.SaveParameter("due_date_time", this.dueDateTime);
        message += this.SaveParameter("department_id", this.departmentId);
        message += this.SaveParameter("sales_order_no", this.salesOrderNo);
        message += this.SaveParameter("sales_order_date", this.salesOrderDate);
        message += this.SaveParameter("currency", this.currency);
        message += this.SaveParameter("note", this.note);
        // The flag is stored as the text 1 or 0.
        if (this.printZeroPrice)
        {
            message += this.SaveParameter("print_zero_price", "1");
        }
        else
        {
            message += this.SaveParameter("print_zero_price", "0");
        }

        if (message == string.Empty)
        {
            return ResultFactory.GetStringResponse(0, string.Empty, string.Empty);
        }

        return ResultFactory.GetStringResponse(-1, message, string.Empty);
    }

    /// <summary>
    /// Reads at most 100 rows. With no ORDER BY, the database decides which rows are returned.
    /// </summary>
    public string ExportTable()
    {
        string message = string.Empty;
        string result = string.Empty;
        this.initializer.Database.SpBegin(".");
        DataTable dt = null;
        // A nonzero return from the query carries its error text in message.
        if (this.initializer.Database.sqliteProcQuery("SELECT * FROM sales_order LIMIT 100", ref dt, out message) != 0)
        {
            return ResultFactory.GetStringResponse(-1, message, string.Empty);
        }

        // A non-null table with zero rows still takes the success path below.
        if (dt == null)
        {
            return ResultFactory.GetStringResponse(2, "Data sales order kosong", string.Empty);
        }

        result = JsonConvert.SerializeObject(dt, Formatting.Indented);
        return ResultFactory.GetStringResponse(0, string.Empty, result);
    }

    /// <summary>
    /// Sets parameter.value to value on the row whose tag matches, and returns the save message.
    /// BuildPayload treats an empty message as success.
    /// </summary>
    private string SaveParameter(string tag, string value)
    {
        string result = string.Empty;
        this.initializer.Database.ClearQueue();
        this.initializer.Database.BeginCommand(ConfigFile.PCType.Update, "parameter");
        this.initializer.Database.AddQueue("value", value);
        this.initializer.Database.AddCondition("tag", "=", tag, string.Empty);
        this.initializer.Database.ExecQueue();
        this.initializer.Database.sqliteProcSave(out result);
        return result;
    }
}
