namespace Elvitra.Workflow.Cassini {
/// <summary>
/// A part of a byte array, as ByteParser reads it
/// </summary>
internal class ByteString {

    byte[]     _bytes;
    int        _offset;
    int        _length;

    internal ByteString(byte[] bytes, int offset, int length) {
        _bytes = bytes;
        _offset = offset;
        _length = length;
    }

    internal string GetString() {
        return System.Text.Encoding.UTF8.GetString(_bytes, _offset, _length);
    }
}

}
