/*
 * Drives KeyRobot with KeyBox content and reads back what keybd_event logged, as hexadecimal key
 * codes followed by down or up. Each test gets a fresh log file named through KEYBD_EVENT_LOG.
 * Sent clears the log after reading it, so each assertion covers only the keys sent since the
 * previous Sent call. The cases trace flicks, Shift, and the modifier keys that replace the last
 * character.
 */
using System;
using System.IO;
using FlickKeyboard_WPF;
using Xunit;

// stubs/user32.c の keybd_event が書くログで、送られたキーを確かめる
public class KeyRobotTests : IDisposable
{
    private readonly string log = Path.GetTempFileName();
    private readonly CommonSetting mode = new CommonSetting();
    private readonly KeyBox keyBox;
    private readonly KeyRobot robot;

    public KeyRobotTests()
    {
        Environment.SetEnvironmentVariable("KEYBD_EVENT_LOG", log);
        keyBox = new KeyBox(mode);
        robot = new KeyRobot(mode);
    }

    public void Dispose()
    {
        File.Delete(log);
    }

    // MainWindow の左クリックを離した時と同じ
    private void Flick(int panel, int popup)
    {
        // Passes all four forms of one popup, which is the shape that AutoInput(KeyBoxElement[])
        // remembers for later modifiers.
        robot.AutoInput(new[] { keyBox.KeyContent[panel, popup, 0], keyBox.KeyContent[panel, popup, 1],
                                keyBox.KeyContent[panel, popup, 2], keyBox.KeyContent[panel, popup, 3] });
    }

    private string Sent()
    {
        string sent = string.Join(",", File.ReadAllLines(log));
        File.WriteAllText(log, "");
        return sent;
    }

    [Fact]
    public void JapaneseFlickSendsRomaji()
    {
        Flick(2, 1);
        Assert.Equal("4B down,4B up,49 down,49 up", Sent());
    }

    [Fact]
    public void EnglishCapitalIsSentWithShift()
    {
        mode.ChangeMode("ENGLISH");
        keyBox.SetKeyboardContent();
        Flick(3, 1);
        Assert.Equal("10 down,45 down,45 up,10 up", Sent());
    }

    [Fact]
    public void DakutenAndSmallReplaceTheLastCharacter()
    {
        Flick(2, 0);
        // Discards the first character's keys so that the assertion sees only the replacement.
        Sent();
        Flick(16, 1);
        Assert.Equal("08 down,08 up,47 down,47 up,41 down,41 up", Sent());
        // The same modifier again, on a character already in that form, returns it to form 0, so K
        // A follows the BS.
        Flick(16, 1);
        Assert.Equal("08 down,08 up,4B down,4B up,41 down,41 up", Sent());

        Flick(6, 2);
        Sent();
        mode.ChangeClickArray(mode.RightClick, 1, "小");
        // The single-element overload also reaches ModifyLastCharacter without clearing the
        // remembered forms, so 小 picks form 3 of the previous flick.
        robot.AutoInput(mode.RightClick[1]);
        Assert.Equal("08 down,08 up,4C down,4C up,54 down,54 up,55 down,55 up", Sent());
    }

    [Fact]
    public void DakutenHandakutenSmallCyclesThroughTheFormsThatExist()
    {
        Flick(8, 0);
        Sent();
        Flick(16, 0);
        Assert.Equal("08 down,08 up,42 down,42 up,41 down,41 up", Sent());
        Flick(16, 0);
        Assert.Equal("08 down,08 up,50 down,50 up,41 down,41 up", Sent());
        // Form 3 does not exist here, so the cycle wraps from 2 back to 0.
        Flick(16, 0);
        Assert.Equal("08 down,08 up,48 down,48 up,41 down,41 up", Sent());
    }

    [Fact]
    public void ModifyKeySendsNothingWithoutSuchAForm()
    {
        Flick(7, 0);
        Sent();
        Flick(16, 1);
        Assert.Equal("", Sent());

        Flick(2, 0);
        // When this slot holds an ordinary key, sending it clears the remembered forms, so the
        // next modifier has nothing to change.
        robot.AutoInput(mode.RightClick[1]);
        Sent();
        Flick(16, 1);
        Assert.Equal("", Sent());
    }

    [Fact]
    public void CaseKeySwitchesTheLastLetter()
    {
        mode.ChangeMode("english");
        keyBox.SetKeyboardContent();
        Flick(2, 0);
        Sent();
        Flick(16, 0);
        Assert.Equal("08 down,08 up,10 down,41 down,41 up,10 up", Sent());
    }

    [Fact]
    public void RightClickKeyFromTheSettingsIsSent()
    {
        robot.AutoInput(mode.RightClick[0]);
        Assert.Equal("0D down,0D up", Sent());
    }

    [Fact]
    public void ImeKeyIsSent()
    {
        robot.AutoInput(new KeyBoxElement("半/全", false, new KeyCodes[] { KeyCodes.VK_IME }));
        Assert.Equal("19 down,19 up", Sent());
    }
}
