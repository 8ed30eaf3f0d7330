using Xunit;
using static MainPageTests;

// The translation page, opened from MainPage's app bar as the user opens it.
public class StcTests
{
    [Fact]
    public void TranslateButtonOnMainPageOpensStcEnglishToChinese( )
    {
        string printed = Run("bar 翻译\nshow\n");
        Assert.Contains("== 有道词典.Stc", printed);
        Assert.Contains("rectangle3: Rectangle, opacity 1\n", printed);
        Assert.Contains("rectangle4: Rectangle, opacity 0\n", printed);
    }

    [Fact]
    public void TranslateShowsTheServiceAnswer( )
    {
        UseStandInWeb( );
        string printed = Run("bar 翻译\ntype txtInput hello\ntap btnTranslate\nshow\n");
        Assert.Contains("txtOutput: TextBox, opacity 1, \"[zh-chs] hello\"", printed);
        Assert.Contains("image3: Image, opacity 0.4", printed);
    }

    [Fact]
    public void DirectionGoesEitherWay( )
    {
        UseStandInWeb( );
        string printed = Run("bar 翻译\ntap CHtoEN\ntype txtInput 你好\ntap btnTranslate\nshow\n");
        Assert.Contains("txtOutput: TextBox, opacity 1, \"[en] 你好\"", printed);
        Assert.Contains("rectangle3: Rectangle, opacity 0\n", printed);
        Assert.Contains("rectangle4: Rectangle, opacity 1\n", printed);
        printed = Run("bar 翻译\ntap CHtoEN\ntap ENtoCH\ntype txtInput hello\ntap btnTranslate\nshow\n");
        Assert.Contains("txtOutput: TextBox, opacity 1, \"[zh-chs] hello\"", printed);
        Assert.Contains("rectangle3: Rectangle, opacity 1\n", printed);
        Assert.Contains("rectangle4: Rectangle, opacity 0\n", printed);
    }

    [Fact]
    public void SwapExchangesTheTexts( )
    {
        // Traced: after the first swap the input is empty and the output is a; typing b and
        // swapping again gives input a and output b.
        string printed = Run("bar 翻译\ntype txtInput a\ntap btToggle\ntype txtInput b\ntap btToggle\nshow\n");
        Assert.Contains("txtInput: TextBox, opacity 1, \"a\"", printed);
        Assert.Contains("txtOutput: TextBox, opacity 1, \"b\"", printed);
    }

    [Fact]
    public void ClearEmptiesTheInputAndDimsItsIcon( )
    {
        string printed = Run("bar 翻译\ntype txtInput a\nshow\ntap image2\nshow\n");
        Assert.Contains("image2: Image, opacity 0.4", printed);
        Assert.Contains("txtInput: TextBox, opacity 1, \"\"\n  image2: Image, opacity 0.1", printed);
    }

    [Fact]
    public void CopyPutsTheOutputOnTheClipboard( )
    {
        string printed = Run("bar 翻译\ntype txtInput a\ntap btToggle\ntap image3\nshow\n");
        Assert.Contains("image3: Image, opacity 0.1", printed);
        Assert.Contains("clipboard: \"a\"", printed);
    }

    [Fact]
    public void DictionaryButtonShowsMainPageAndBackReturnsToTheSameStc( )
    {
        string printed = Run("bar 翻译\ntype txtInput kept\nbar 查词\nback\nshow\n");
        // The third header shows the back key brought back the kept Stc page rather than building
        // a new one, which the kept text confirms.
        Assert.Contains("== 有道词典.Stc\n== 有道词典.MainPage\n== 有道词典.Stc\n", printed);
        Assert.Contains("txtInput: TextBox, opacity 1, \"kept\"", printed);
    }

    [Fact]
    public void BackOnStcClosesTheAppNormally( )
    {
        // The frame closes the app only when the back stack is empty, so the three navigations
        // before this back key must leave no entry behind.
        Assert.EndsWith("The app closed: the back key on its first page.\n", Run("bar 翻译\nbar 查词\nbar 翻译\nback\n"));
    }
}
