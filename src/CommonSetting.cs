/*
 * Holds the keyboard's settings and input mode for the whole program. The constructor reads every
 * value from Properties.Settings.Default and turns the five stored right-click and
 * left-right-click key strings into KeyBoxElement arrays through ChangeClickArray, so those arrays
 * are filled before any caller reads them. ChangeMode and ChangePreMode keep mode and preMode as a
 * pair, so the temporary size and position modes can return to the last input mode. CopyTo carries
 * the settings-window fields from one instance to another, which lets one instance keep a snapshot
 * that can be copied back.
 */
using System.Windows;

namespace FlickKeyboard_WPF{
//プログラム全体で共有する設定と状態
public class CommonSetting{

	/// <summary>
	/// Can hold a temporary mode (size, position) as well as an input mode; after construction only
	/// ChangeMode and ChangePreMode write it.
	/// </summary>
	string mode;
	string preMode;//size, position の前の入力モード

	int startX;
	int startY;
	int size;
	int flickSense;
	string colorTheme;
	bool clickSound;
	bool autoStart;
	bool moveTouchPopup;
	bool isAlwaysOpacity;
	double opacity;
	Point moveTouchPosition;

	/// <summary>
	/// Five slots each, indexed 0 to 4; the constructor and CopyTo depend on that length.
	/// ChangeClickArray replaces a whole slot and never edits an element in place.
	/// </summary>
	KeyBoxElement[] rightClick;
	KeyBoxElement[] leftRightClick;


	public CommonSetting(){

		// Default is the shared settings instance, so values written to it in memory before this
		// constructor runs are the ones read here, which the tests rely on.
		Properties.Settings setting = Properties.Settings.Default;

		mode = setting.mode;
		preMode = setting.preMode;
		startX = setting.startX;
		startY = setting.startY;
		size = setting.size;
		flickSense = setting.flickSense;
		colorTheme = setting.colorTheme;
		clickSound = setting.clickSound;
		autoStart = setting.autoStart;
		moveTouchPopup = setting.moveTouchPopup;
		isAlwaysOpacity = setting.isAlwaysOpacity;
		opacity = setting.opacity;
		// The position is stored as two separate numbers and combined here into one Point.
		moveTouchPosition = new Point( setting.moveTouchPosX, setting.moveTouchPosY );

		rightClick = new KeyBoxElement[ 5 ];
		leftRightClick = new KeyBoxElement[ 5 ];
		for( int i = 0;i < 5;i++ ){
			// The setting name is built from the slot number, e.g. i = 2 reads
			// "rightClick2_keyString"; the indexer returns object, hence the cast.
			ChangeClickArray( rightClick, i, (string)setting[ "rightClick" + i + "_keyString" ] );
			ChangeClickArray( leftRightClick, i, (string)setting[ "leftRightClick" + i + "_keyString" ] );
		}
	}


	//入力モード(japanese, english, ENGLISH)または一時的なモード(size, position)に切り替える
	public void ChangeMode( string newMode ){

		mode = newMode;
		// Entering size or position leaves preMode alone, so repeated calls such as size then
		// size, or size then position, still return to the input mode that was active before the
		// first of them.
		if( newMode != "size" && newMode != "position" ){
			preMode = newMode;
		}
	}

	//size, position から元の入力モードに戻す
	public void ChangePreMode(){

		// ChangeMode never stores size or position in preMode, so this lands on an input mode as
		// long as the preMode loaded from the settings was one.
		mode = preMode;
	}

	public void SetPosition( int x, int y ){

		startX = x;
		startY = y;
	}

	//右クリック、左右クリックのフリックに割り当てるキーを設定画面の文字列から作る
	public void ChangeClickArray( KeyBoxElement[] array, int index, string keyString ){

		// Each named key becomes one virtual key code plus a shift flag. Symbols that a JIS
		// keyboard types with Shift reuse the unshifted key's code with shift true, e.g. "+" is
		// Shift plus VK_SEMICOLON, while ";" is the same code without Shift.
		switch( keyString ){
			case "BS": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_BS ); break;
			case "SP": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_SPACE ); break;
			case "TAB": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_TAB ); break;
			case "ENT": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_ENTER ); break;
			case "Del": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_DEL ); break;
			case "半/全": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_IME ); break;
			case "Esc": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_ESCAPE ); break;
			case "←": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_LEFT ); break;
			case "→": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_RIGHT ); break;
			case "↑": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_UP ); break;
			case "↓": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_DOWN ); break;
			case "HOME": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_HOME ); break;
			case "END": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_END ); break;
			case "PUP": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_PGUP ); break;
			case "PDWN": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_PGDOWN ); break;
			case ",": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_COMMA ); break;
			case ".": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_PERIOD ); break;
			case ":": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_COLON ); break;
			case ";": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_SEMICOLON ); break;
			case "@": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_ATMARK ); break;
			case "/": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_SLASH ); break;
			// From here on the shifted symbols follow the legends noted on KeyCodes, e.g. "_" is
			// Shift with VK_BACKSLASH and "!" is Shift with VK_1.
			case "_": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_BACKSLASH ); break;
			case "\"": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_2 ); break;
			case "#": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_3 ); break;
			case "$": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_4 ); break;
			case "%": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_5 ); break;
			case "&": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_6 ); break;
			case "|": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_YEN ); break;
			case "'": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_7 ); break;
			case "(": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_8 ); break;
			case ")": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_9 ); break;
			case "{": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_OPEN ); break;
			case "}": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_CLOSE ); break;
			case "-": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_MINUS ); break;
			case "+": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_SEMICOLON ); break;
			case "*": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_COLON ); break;
			case "=": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_MINUS ); break;
			case "?": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_SLASH ); break;
			case "!": array[ index ] = new KeyBoxElement( keyString, true, KeyCodes.VK_1 ); break;
			case "App": array[ index ] = new KeyBoxElement( keyString, false, KeyCodes.VK_APP ); break;
			//゛゜小, ゛, ゜, 小, a⇔A はKeyRobotが直前の文字を変換する
			default: array[ index ] = new KeyBoxElement( keyString ); break;
		}
	}

	//設定画面で変更できる項目を other にコピーする
	public void CopyTo( CommonSetting other ){

		// Mode, preMode, startX, startY and size are not copied; only the values listed here are
		// carried over.
		other.flickSense = flickSense;
		other.opacity = opacity;
		other.moveTouchPosition = moveTouchPosition;
		other.colorTheme = colorTheme;
		other.clickSound = clickSound;
		other.autoStart = autoStart;
		other.moveTouchPopup = moveTouchPopup;
		other.isAlwaysOpacity = isAlwaysOpacity;
		// Copies element references into other's existing arrays instead of sharing the arrays, so
		// a later ChangeClickArray on one instance leaves the other unchanged; both destination
		// arrays need at least five slots.
		rightClick.CopyTo( other.rightClick, 0 );
		leftRightClick.CopyTo( other.leftRightClick, 0 );
	}


	/// <summary>
	/// Mode and PreMode are read-only; change them through ChangeMode and ChangePreMode so the pair
	/// stays consistent.
	/// </summary>
	public string Mode{
		get{ return mode; }
	}

	public string PreMode{
		get{ return preMode; }
	}

	/// <summary>
	/// StartX and StartY change only through SetPosition, which sets both together.
	/// </summary>
	public int StartX{
		get{ return startX; }
	}

	public int StartY{
		get{ return startY; }
	}

	public int Size{
		get{ return size; }
		set{ size = value; }
	}

	public int FlickSense{
		get{ return flickSense; }
		set{ flickSense = value; }
	}

	public string ColorTheme{
		get{ return colorTheme; }
		set{ colorTheme = value; }
	}

	public bool ClickSound{
		get{ return clickSound; }
		set{ clickSound = value; }
	}

	public bool AutoStart{
		get{ return autoStart; }
		set{ autoStart = value; }
	}

	public bool MoveTouchPopup{
		get{ return moveTouchPopup; }
		set{ moveTouchPopup = value; }
	}

	public bool IsAlwaysOpacity{
		get{ return isAlwaysOpacity; }
		set{ isAlwaysOpacity = value; }
	}

	public double Opacity{
		get{ return opacity; }
		set{ opacity = value; }
	}

	public Point MoveTouchPosition{
		get{ return moveTouchPosition; }
		set{ moveTouchPosition = value; }
	}

	/// <summary>
	/// Returns the live array, so callers such as the tests pass it straight to ChangeClickArray to
	/// replace a slot.
	/// </summary>
	public KeyBoxElement[] RightClick{
		get{ return rightClick; }
	}

	public KeyBoxElement[] LeftRightClick{
		get{ return leftRightClick; }
	}
}

}
