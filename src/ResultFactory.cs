/// <summary>
/// Builds the JSON reply of a route: error (the code), message and data.
/// </summary>
internal static class ResultFactory
{
    public static string GetStringResponse(int code, string message, string data)
    {
        ErrorInfo info = new ErrorInfo();
        info.Number = code;
        info.Message = message;
        info.Data = data;
        JsonBuilder json = new JsonBuilder();
        json.BeginArray("error");
        json.SetProperty(info.Number);
        json.BeginArray("message");
        json.SetProperty(info.Message);
        json.BeginArray("data");
        json.SetProperty(info.Data);
        return json.ToJson();
    }
}
