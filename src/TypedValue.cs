using System;

/// <summary>
/// Holds a value tagged with an integer type code, plus an optional source type that stays null
/// until set.
/// </summary>
internal abstract class TypedValue : OpaqueValue {
    private System.Type sourceType;

    public abstract object GetValue();

    public abstract void SetValue(object value);

    public abstract bool IsCompatible(TypedValue other);

    public TypedValue(int typeCode) : 
            base(typeCode) {
    }
    
    public System.Type SourceType() {
        return this.sourceType;
    }
    
    public void SourceType(System.Type type) {
        this.sourceType = type;
    }
}
