/*
 * Checks CommonSetting against the stored settings and KeyBox: key content following the input
 * mode, the return from size and position, loading and building right-click keys, and restoring a
 * snapshot with CopyTo. Several assertions depend on stored default values, such as Japanese mode
 * at the start, ENT in right-click slot 0 and a flick sense of 11.
 */
using FlickKeyboard_WPF;
using Xunit;

public class CommonSettingTests
{
    [Fact]
    public void KeyBoxFollowsTheInputMode()
    {
        CommonSetting mode = new CommonSetting();
        KeyBox keyBox = new KeyBox(mode);
        Assert.Equal("か", keyBox.KeyContent[2, 0, 0].KeyString);

        mode.ChangeMode("english");
        // KeyBox is refreshed by an explicit SetKeyboardContent call after each mode change; the
        // test does not expect it to follow ChangeMode alone.
        keyBox.SetKeyboardContent();
        Assert.Equal("a", keyBox.KeyContent[2, 0, 0].KeyString);
        Assert.False(keyBox.KeyContent[2, 0, 0].Shift);

        mode.ChangeMode("ENGLISH");
        keyBox.SetKeyboardContent();
        Assert.Equal("A", keyBox.KeyContent[2, 0, 0].KeyString);
        Assert.True(keyBox.KeyContent[2, 0, 0].Shift);
    }

    [Fact]
    public void SizeAndPositionReturnToTheLastInputMode()
    {
        CommonSetting mode = new CommonSetting();
        mode.ChangeMode("english");

        mode.ChangeMode("size");
        // Calling size twice checks that the second call does not overwrite preMode with size.
        mode.ChangeMode("size");
        Assert.Equal("english", mode.PreMode);
        mode.ChangePreMode();
        Assert.Equal("english", mode.Mode);

        mode.ChangeMode("size");
        mode.ChangeMode("position");
        mode.ChangePreMode();
        Assert.Equal("english", mode.Mode);
    }

    [Fact]
    public void SavedClickKeysComeBackWithTheirCodes()
    {
        try
        {
            // These changes exist only in memory; Reload in the finally block rereads the stored
            // values, so later tests and constructors see the originals.
            FlickKeyboard_WPF.Properties.Settings.Default.rightClick0_keyString = "?";
            FlickKeyboard_WPF.Properties.Settings.Default.leftRightClick4_keyString = "Del";
            CommonSetting mode = new CommonSetting();

            Assert.Equal("?", mode.RightClick[0].KeyString);
            Assert.True(mode.RightClick[0].Shift);
            Assert.Equal(new[] { KeyCodes.VK_SLASH }, mode.RightClick[0].KeyCodes);
            Assert.Equal(new[] { KeyCodes.VK_DEL }, mode.LeftRightClick[4].KeyCodes);
        }
        finally
        {
            FlickKeyboard_WPF.Properties.Settings.Default.Reload();
        }
    }

    [Fact]
    public void ChangeClickArrayGivesKeyBoxCodes()
    {
        CommonSetting mode = new CommonSetting();

        // The two cases share VK_SEMICOLON and differ only in the shift flag.
        mode.ChangeClickArray(mode.RightClick, 1, "+");
        Assert.True(mode.RightClick[1].Shift);
        Assert.Equal(new[] { KeyCodes.VK_SEMICOLON }, mode.RightClick[1].KeyCodes);

        mode.ChangeClickArray(mode.RightClick, 2, ";");
        Assert.False(mode.RightClick[2].Shift);
        Assert.Equal(new[] { KeyCodes.VK_SEMICOLON }, mode.RightClick[2].KeyCodes);

        mode.ChangeClickArray(mode.LeftRightClick, 3, "小");
        Assert.Equal("小", mode.LeftRightClick[3].KeyString);
        Assert.Empty(mode.LeftRightClick[3].KeyCodes);
    }

    [Fact]
    public void CancelInTheSettingsRestoresTheOldSettings()
    {
        CommonSetting mode = new CommonSetting();
        CommonSetting defaultMode = new CommonSetting();
        // defaultMode becomes the snapshot; copying it back undoes both the slot change and the
        // new flick sense.
        mode.CopyTo(defaultMode);

        mode.ChangeClickArray(mode.RightClick, 0, "BS");
        mode.FlickSense = 50;
        defaultMode.CopyTo(mode);

        Assert.Equal("ENT", mode.RightClick[0].KeyString);
        Assert.Equal(11, mode.FlickSense);
    }
}
