/*
 * Tests Baby's code check and its settings file, the real config.json beside the test executable;
 * tests that rewrite the file restore its shipped text in finally.
 */
using System.IO;
using System.Windows.Forms;
using FlowStudio;
using Xunit;

public class BabyTests
{
    static string filename = Application.StartupPath + "/enviroment/config.json";

    /// <summary>
    /// Empty codes, a 28-character serial, a 16-digit payed code, and full-length codes that are
    /// not a valid pair.
    /// </summary>
    [Theory]
    [InlineData("", "")]
    [InlineData("ABCDE-FGHIJ-KLMNO-PQRST-UVWX", "0123456789abcdef0123456789abcdef")]
    [InlineData("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", "0123456789abcdef")]
    [InlineData("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", "0123456789abcdef0123456789abcdef")]
    public void Verified_RefusesCodesThatDoNotMatch(string serial_code, string payed_code)
    {
        Baby.config = new _config_info { serial_code = serial_code, payed_code = payed_code };

        Assert.False(Baby.Verified());
    }

    [Fact]
    public void Load_ReadsTheSettingsFile()
    {
        string shipped = File.ReadAllText(filename);
        try
        {
            // The asserts expect Load to replace the missing folder with the startup path and set
            // release to the product version.
            File.WriteAllText(filename, "{ \"language\": \"german\", \"flow_path\": \"/no/such/folder\" }");
            Baby.Load();

            Assert.Equal("german", Baby.language);
            Assert.Equal(Application.ProductVersion, Baby.config.release);
            Assert.Equal(Application.StartupPath, Baby.config.flow_path);

            // An empty file keeps the language already loaded.
            File.WriteAllText(filename, "");
            Baby.Load();
            Assert.Equal("german", Baby.language);
        }
        finally
        {
            File.WriteAllText(filename, shipped);
        }
    }

    [Fact]
    public void Save_WritesIndentedJsonThatLoadReadsBack()
    {
        string shipped = File.ReadAllText(filename);
        try
        {
            Baby.config = new _config_info { language = "korean" };
            Baby.Save();
            // Cleared so the next asserts pass only if the value is read back from the file.
            Baby.config = new _config_info();

            // Four-space indentation and a trailing comma after language.
            Assert.Contains("\n    \"language\": \"korean\",", File.ReadAllText(filename));
            Baby.Load();
            Assert.Equal("korean", Baby.language);
        }
        finally
        {
            File.WriteAllText(filename, shipped);
        }
    }
}
