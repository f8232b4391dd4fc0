namespace Elvitra.Workflow.Cassini {
/// <summary>
/// Utilty class to parse a byte array like a stream  
/// </summary>
internal class ByteParser {

    byte[]     _bytes;
	int		  _pos = 0;

    internal ByteParser(byte[] bytes) {
        _bytes = bytes;
        _pos = 0;
    }

    internal int CurrentOffset {
        get { return _pos; }
    }

    // Reads a line.  Returns a ByteString for the line read,
    // but doesn't include the newline.

    // For example:
    // input data:  char[] {'f', 'o', 'o', '\r', '\n', 'b', 'a', 'r', '\r', '\n'};
    // output:      "foo"
    // It leaves currentOffset right after the new line, ready for the next read
    internal ByteString ReadLine() {
        ByteString byteStr = null;

        // Scanning starts at _pos, so each call resumes right after the newline the previous call
        // consumed.
        for (int i=_pos; i < _bytes.Length; i++) {
            // if we found a \n, return the string we've found so far
            if (_bytes[i] == '\n') {
                int length = i-_pos;
                // don't include the \r if there is one
                if (length > 0 && _bytes[i-1] == '\r') {
                    length--;
                }                
                byteStr = new ByteString(_bytes, _pos, length);
                _pos = i+1;
                return byteStr;
            }
        }

        // if couldn't find an end of line, return rest of string
        if (_pos < _bytes.Length) {
            byteStr = new ByteString(_bytes, _pos, _bytes.Length - _pos);
        }

        // Moving to the end makes every later call return null.
        _pos = _bytes.Length;

        return byteStr;    
    }

    
}

}
