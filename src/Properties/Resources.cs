/*
 * Exposes the window icon from an embedded resource; every read of the property builds a new Icon.
 */
using System.Drawing;

namespace FlickKeyboard_WPF.Properties
{
	/// <summary>
	/// 埋め込みリソースの取得
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// /*   ウィンドウのアイコン */
		/// </summary>
		internal static Icon FlickKeyboard_ver5
		{
			get
			{
				return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("FlickKeyboard_ver5.ico"));
			}
		}
	}
}
