/*
 * Checks ByteParser's line splitting on CR LF and on a lone LF.
 */
using System.Text;
using Elvitra.Workflow.Cassini;
using Xunit;

public class ByteParserTests
{
    [Fact]
    public void ReadLine_GivesEachLineWithoutItsLineEnd()
    {
        ByteParser parser = new ByteParser(Encoding.UTF8.GetBytes("GET / HTTP/1.1\r\nHost: a\n\r\nlast"));

        Assert.Equal("GET / HTTP/1.1", parser.ReadLine().GetString());
        // 14 text bytes plus CR LF give 16; Host: a plus a lone LF adds 8.
        Assert.Equal(16, parser.CurrentOffset);
        Assert.Equal("Host: a", parser.ReadLine().GetString());
        Assert.Equal(24, parser.CurrentOffset);
        Assert.Equal("", parser.ReadLine().GetString());
        Assert.Equal(26, parser.CurrentOffset);
        // The unterminated last line is still returned; after it, ReadLine gives null.
        Assert.Equal("last", parser.ReadLine().GetString());
        Assert.Equal(30, parser.CurrentOffset);
        Assert.Null(parser.ReadLine());
    }
}
