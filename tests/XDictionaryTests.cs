/*
 * Tests word translation with _X and page localisation with _L under the chinese, english and
 * japanese settings; xUnit runs the constructor before each test, so the dictionary is loaded each
 * time.
 */
using FlowStudio;
using Xunit;

public class XDictionaryTests
{
    public XDictionaryTests()
    {
        XDictionary.Load();
    }

    [Fact]
    public void X_TranslatesWordsOfEachFormOfTheDictionary()
    {
        Baby.language = "chinese";
        // With true, chinese keeps the word and adds the English in brackets; false or an unknown
        // word gives the input back.
        Assert.Equal("流程(Flow)", XDictionary._X("流程", true));
        Assert.Equal("流程", XDictionary._X("流程", false));
        Assert.Equal("未知", XDictionary._X("未知", true));

        Baby.language = "english";
        Assert.Equal("Flow", XDictionary._X("流程", true));
        Assert.Equal("Save", XDictionary._X("保存", true));
        Assert.Equal("End", XDictionary._X("结束", true));

        Baby.language = "japanese";
        Assert.Equal("保存する(Save)", XDictionary._X("保存", true));
        Assert.Equal("終了(End)", XDictionary._X("结束", true));
    }

    [Fact]
    public void L_LocalisesAPage()
    {
        string page = "<option>流程</option><b>开始</b><input value=\"保存\"/><i>未知</i>";

        Baby.language = "chinese";
        // In chinese only the option text gains the bracketed English.
        Assert.Equal("<option>流程(Flow)</option><b>开始</b><input value=\"保存\"/><i>未知</i>", XDictionary._L(page));

        Baby.language = "english";
        Assert.Equal("<option>Flow</option><b>Start</b><input value=\"Save\"/><i>未知</i>", XDictionary._L(page));
    }
}
