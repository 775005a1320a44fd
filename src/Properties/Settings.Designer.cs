using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace FlickKeyboard_WPF.Properties
{
	/// <summary>
	/// アプリケーション設定の取得設定、保存など
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
	public sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

		public static Settings Default => defaultInstance;

		/// <summary>
		/// /*   現在の入力モード */
		/// </summary>
		[DebuggerNonUserCode]
		[UserScopedSetting]
		[DefaultSettingValue("japanese")]
		public string mode
		{
			get
			{
				return (string)this["mode"];
			}
			set
			{
				this["mode"] = value;
			}
		}

		/// <summary>
		/// /*   前回の入力モード */
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("japanese")]
		public string preMode
		{
			get
			{
				return (string)this["preMode"];
			}
			set
			{
				this["preMode"] = value;
			}
		}

		/// <summary>
		/// /*   右フリック - 1文字目 */
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("ENT")]
		[DebuggerNonUserCode]
		public string rightClick0_keyString
		{
			get
			{
				return (string)this["rightClick0_keyString"];
			}
			set
			{
				this["rightClick0_keyString"] = value;
			}
		}

		/// <summary>
		/// /*   ボタンの左上座標 */
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("31")]
		public int startX
		{
			get
			{
				return (int)this["startX"];
			}
			set
			{
				this["startX"] = value;
			}
		}

		/// <summary>
		/// /*   ボタンの左上座標 */
		/// </summary>
		[DefaultSettingValue("95")]
		[DebuggerNonUserCode]
		[UserScopedSetting]
		public int startY
		{
			get
			{
				return (int)this["startY"];
			}
			set
			{
				this["startY"] = value;
			}
		}

		/// <summary>
		/// /*   ボタン全体サイズ */
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("39")]
		[DebuggerNonUserCode]
		public int size
		{
			get
			{
				return (int)this["size"];
			}
			set
			{
				this["size"] = value;
			}
		}

		/// <summary>
		/// /*   フリックの判定距離 */
		/// </summary>
		[DefaultSettingValue("11")]
		[UserScopedSetting]
		[DebuggerNonUserCode]
		public int flickSense
		{
			get
			{
				return (int)this["flickSense"];
			}
			set
			{
				this["flickSense"] = value;
			}
		}

		/// <summary>
		/// /*   クリック音のオンオフ */
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("True")]
		public bool clickSound
		{
			get
			{
				return (bool)this["clickSound"];
			}
			set
			{
				this["clickSound"] = value;
			}
		}

		/// <summary>
		/// /*   右フリック - 2文字目 */
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("BS")]
		[DebuggerNonUserCode]
		public string rightClick1_keyString
		{
			get
			{
				return (string)this["rightClick1_keyString"];
			}
			set
			{
				this["rightClick1_keyString"] = value;
			}
		}

		/// <summary>
		/// /*   右フリック - 3文字目 */
		/// </summary>
		[DefaultSettingValue("SP")]
		[DebuggerNonUserCode]
		[UserScopedSetting]
		public string rightClick2_keyString
		{
			get
			{
				return (string)this["rightClick2_keyString"];
			}
			set
			{
				this["rightClick2_keyString"] = value;
			}
		}

		/// <summary>
		/// /*   右フリック - 5文字目 */
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("半/全")]
		[DebuggerNonUserCode]
		public string rightClick4_keyString
		{
			get
			{
				return (string)this["rightClick4_keyString"];
			}
			set
			{
				this["rightClick4_keyString"] = value;
			}
		}

		/// <summary>
		/// /*   スタートアップに登録するか */
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool autoStart
		{
			get
			{
				return (bool)this["autoStart"];
			}
			set
			{
				this["autoStart"] = value;
			}
		}

		/// <summary>
		/// /*   右フリック - 4文字目 */
		/// </summary>
		[DefaultSettingValue("TAB")]
		[UserScopedSetting]
		[DebuggerNonUserCode]
		public string rightClick3_keyString
		{
			get
			{
				return (string)this["rightClick3_keyString"];
			}
			set
			{
				this["rightClick3_keyString"] = value;
			}
		}

		/// <summary>
		/// /*   左右フリック - 左1文字目 */
		/// </summary>
		[DebuggerNonUserCode]
		[UserScopedSetting]
		[DefaultSettingValue("゛゜小")]
		public string leftRightClick0_keyString
		{
			get
			{
				return (string)this["leftRightClick0_keyString"];
			}
			set
			{
				this["leftRightClick0_keyString"] = value;
			}
		}

		/// <summary>
		/// /*   左右フリック - 左2文字目 */
		/// </summary>
		[DefaultSettingValue("a⇔A")]
		[DebuggerNonUserCode]
		[UserScopedSetting]
		public string leftRightClick1_keyString
		{
			get
			{
				return (string)this["leftRightClick1_keyString"];
			}
			set
			{
				this["leftRightClick1_keyString"] = value;
			}
		}

		/// <summary>
		/// /*   左右フリック - 左3文字目 */
		/// </summary>
		[DefaultSettingValue("HOME")]
		[DebuggerNonUserCode]
		[UserScopedSetting]
		public string leftRightClick2_keyString
		{
			get
			{
				return (string)this["leftRightClick2_keyString"];
			}
			set
			{
				this["leftRightClick2_keyString"] = value;
			}
		}

		/// <summary>
		/// /*   左右フリック - 右1文字目 */
		/// </summary>
		[DefaultSettingValue(".")]
		[UserScopedSetting]
		[DebuggerNonUserCode]
		public string leftRightClick3_keyString
		{
			get
			{
				return (string)this["leftRightClick3_keyString"];
			}
			set
			{
				this["leftRightClick3_keyString"] = value;
			}
		}

		/// <summary>
		/// /*   左右フリック - 右2文字目 */
		/// </summary>
		[DefaultSettingValue("END")]
		[UserScopedSetting]
		[DebuggerNonUserCode]
		public string leftRightClick4_keyString
		{
			get
			{
				return (string)this["leftRightClick4_keyString"];
			}
			set
			{
				this["leftRightClick4_keyString"] = value;
			}
		}

		/// <summary>
		/// /*   ウィンドウサイズ */
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("349")]
		public int windowHeight
		{
			get
			{
				return (int)this["windowHeight"];
			}
			set
			{
				this["windowHeight"] = value;
			}
		}

		/// <summary>
		/// /*   ウィンドウサイズ */
		/// </summary>
		[DefaultSettingValue("282")]
		[UserScopedSetting]
		[DebuggerNonUserCode]
		public int windowWidth
		{
			get
			{
				return (int)this["windowWidth"];
			}
			set
			{
				this["windowWidth"] = value;
			}
		}

		/// <summary>
		/// /*   ウィンドウ背景。(green, red, ...) */
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("green")]
		public string colorTheme
		{
			get
			{
				return (string)this["colorTheme"];
			}
			set
			{
				this["colorTheme"] = value;
			}
		}

		/// <summary>
		/// /*   ウィンドウ不透明度 */
		/// </summary>
		[DebuggerNonUserCode]
		[UserScopedSetting]
		[DefaultSettingValue("0.8")]
		public double opacity
		{
			get
			{
				return (double)this["opacity"];
			}
			set
			{
				this["opacity"] = value;
			}
		}

		/// <summary>
		/// /*   タッチ位置の吹き出し画面移動オンオフ */
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("True")]
		public bool moveTouchPopup
		{
			get
			{
				return (bool)this["moveTouchPopup"];
			}
			set
			{
				this["moveTouchPopup"] = value;
			}
		}

		/// <summary>
		/// /*   吹き出し画面移動オンの時に、どの座標をベースにするか。 */
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("0")]
		public double moveTouchPosX
		{
			get
			{
				return (double)this["moveTouchPosX"];
			}
			set
			{
				this["moveTouchPosX"] = value;
			}
		}

		/// <summary>
		/// /*   吹き出し画面移動オンの時に、どの座標をべースにするか。 */
		/// </summary>
		[DebuggerNonUserCode]
		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public double moveTouchPosY
		{
			get
			{
				return (double)this["moveTouchPosY"];
			}
			set
			{
				this["moveTouchPosY"] = value;
			}
		}

		/// <summary>
		/// /*   常時不透明度オンオフ */
		/// </summary>
		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool isAlwaysOpacity
		{
			get
			{
				return (bool)this["isAlwaysOpacity"];
			}
			set
			{
				this["isAlwaysOpacity"] = value;
			}
		}
	}
}
