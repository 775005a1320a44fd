/*
 * Pairs a key label with the virtual key codes to send and whether Shift is held around them;
 * instances have no setters once built.
 */
namespace FlickKeyboard_WPF{
//キーひとつ分の文字列と、送信するキーコード
public class KeyBoxElement{

	string keyString;
	bool shift;
	KeyCodes[] keyCodes;


	public KeyBoxElement( string keyString ) : this( keyString, false ){
	}

	public KeyBoxElement( string keyString, bool shift, params KeyCodes[] keyCodes ){

		this.keyString = keyString;
		this.shift = shift;
		this.keyCodes = keyCodes;
	}


	public string KeyString{
		get{ return keyString; }
	}

	public bool Shift{
		get{ return shift; }
	}

	public KeyCodes[] KeyCodes{
		get{ return keyCodes; }
	}
}

}
