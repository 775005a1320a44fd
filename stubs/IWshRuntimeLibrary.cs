// Stand-in for the IWshRuntimeLibrary COM reference (Windows Script Host, wshom.ocx), which this
// build cannot resolve: it declares only what SettingWindow's OK button calls to make the
// "start with Windows" shortcut. The declarations are real COM dispatch interfaces, so on Windows
// they call the Windows Script Host itself.
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    [ComImport]
    [Guid("41904400-BE18-11D3-A28B-00104BD35090")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [CoClass(typeof(WshShellClass))]
    public interface WshShell
    {
        [DispId(1002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateShortcut(string PathLink);
    }

    [ComImport]
    [Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")]
    public class WshShellClass
    {
    }

    [ComImport]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWshShortcut
    {
        [DispId(1001)]
        string Description { get; set; }

        [DispId(1005)]
        string TargetPath { get; set; }

        [DispId(2001)]
        void Save();
    }
}
