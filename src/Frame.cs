/*
 * Plain data holder for a frame: an offset, a byte payload, a timestamp and a length, each read
 * through a property or getter and written through its own Set method. The setters never check one
 * value against another, so the stored length is not tied to payload.Length.
 */
using System.Runtime.Versioning;

using System.ServiceProcess;

#pragma warning disable 0169   // unused 무시

#pragma warning disable 0219

internal sealed class Frame : FrameBase
{
    int offset;

    byte[] payload;

    long timestamp;

    int length;

    public Frame()
    {

    }

    public int Offset
    {
        get { return offset; }
    }

    public void SetOffset(int _offset) { offset = _offset; }

    public byte[] Payload
    {
        get { return payload; }
    }

    public void SetPayload(byte[] _payload) { payload = _payload; }

    public long Timestamp
    {
        get { return timestamp; }
    }

    public void SetTimestamp(long _timestamp) { timestamp = _timestamp; }

    public int GetLength() { return length; }

    public void SetLength(int _length) { length = _length; }
}
