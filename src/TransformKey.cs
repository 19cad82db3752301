/// <summary>
/// An RSA key: the modulus and the public or private exponent.
/// </summary>
internal sealed class TransformKey {
    public readonly bool IsPrivate;
    public readonly DataBlock Modulus;
    public readonly DataBlock Exponent;

    public TransformKey(bool isPrivate, DataBlock modulus, DataBlock exponent) {
        this.IsPrivate = isPrivate;
        this.Modulus = modulus;
        this.Exponent = exponent;
    }
}
