/*
 * Dispatches one HTTP request by the last segment of its path. The query string and the full body
 * go to PayloadEncoder first. After that, assyscan returns a fixed test reply, assyscanlist prints
 * a receipt, and the picking-request routes either build the sales order parameters or list the
 * sales orders.
 */
using System.IO;
using System.Net;

internal sealed class RequestRouter
{
    public RequestRouter()
    {
    }

    public string HandleRequest(HttpListenerRequest req, string path)
    {
        string response = string.Empty;
        new ReportBuilder();
        string query = req.Url.Query;
        string body = string.Empty;
        using (StreamReader reader = new StreamReader(req.InputStream))
        {
            body = reader.ReadToEnd();
        }
        PayloadEncoder.Load(query, body);
        // Matching is case-sensitive on the last segment, so /api/picking-request selects
        // picking-request. A trailing slash yields an empty name and gets the fallback reply.
        string fileName = Path.GetFileName(path);
        if (fileName == "assyscan")
        {
            response = "{\"error\":null,\"message\":\"test\",\"data\":\"ok\"}";
        }
        else if (fileName == "assyscanlist")
        {
            ReceiptPrinter receiptPrinter = new ReceiptPrinter();
            response = receiptPrinter.PrintReceipt();
        }
        else if (fileName == "picking-request")
        {
            ReportBuilder reportBuilder = new ReportBuilder();
            response = reportBuilder.BuildPayload();
        }
        else if (fileName == "picking-request-list")
        {
            ReportBuilder reportBuilder = new ReportBuilder();
            response = reportBuilder.ExportTable();
        }
        else
        {
            response = "No handler for request '" + path + "'";
        }

        return response;
    }
}
