/// <summary>
/// Supplies an IValueSource on demand for callers that read values.
/// </summary>
internal interface IValueSourceProvider {
    IValueSource GetValueSource();
}
