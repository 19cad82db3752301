/// <summary>
/// Reads values when available and releases held resources through Release.
/// </summary>
internal interface IValueSource {
    bool IsAvailable();
    
    object ReadValue();
    
    void Release();
}
