/*
 * Names the Windows virtual key codes that KeyRobot sends, each cast to a byte, so every value
 * must stay within 0 to 0xFF.
 */
namespace FlickKeyboard_WPF{
//日本語(JIS)キーボードの仮想キーコード
public enum KeyCodes{

	VK_BS = 0x08,
	VK_TAB = 0x09,
	VK_ENTER = 0x0D,
	VK_SHIFT = 0x10,
	VK_IME = 0x19,
	VK_ESCAPE = 0x1B,
	VK_SPACE = 0x20,
	VK_PGUP = 0x21,
	VK_PGDOWN = 0x22,
	VK_END = 0x23,
	VK_HOME = 0x24,
	VK_LEFT = 0x25,
	VK_UP = 0x26,
	VK_RIGHT = 0x27,
	VK_DOWN = 0x28,
	VK_DEL = 0x2E,

	/// <summary>
	/// Values after the first are implicit, so VK_1 is 0x31 and VK_9 is 0x39; the letters run the
	/// same way from VK_A at 0x41 to VK_Z at 0x5A.
	/// </summary>
	VK_0 = 0x30, VK_1, VK_2, VK_3, VK_4, VK_5, VK_6, VK_7, VK_8, VK_9,

	VK_A = 0x41, VK_B, VK_C, VK_D, VK_E, VK_F, VK_G, VK_H, VK_I, VK_J, VK_K, VK_L, VK_M,
	VK_N, VK_O, VK_P, VK_Q, VK_R, VK_S, VK_T, VK_U, VK_V, VK_W, VK_X, VK_Y, VK_Z,

	VK_APP = 0x5D,
	VK_COLON = 0xBA,	// : *
	VK_SEMICOLON = 0xBB,	// ; +
	VK_COMMA = 0xBC,
	VK_MINUS = 0xBD,	// - =
	VK_PERIOD = 0xBE,
	VK_SLASH = 0xBF,	// / ?
	VK_ATMARK = 0xC0,	// @
	VK_OPEN = 0xDB,	// [ {
	VK_YEN = 0xDC,	// ¥ |
	VK_CLOSE = 0xDD,	// ] }
	VK_BACKSLASH = 0xE2	// \ _
}

}
