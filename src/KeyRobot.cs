/*
 * Sends key presses to Windows through keybd_event and remembers the forms of the last flicked
 * character, so that a following modifier key can swap it. Both AutoInput overloads first let
 * ModifyLastCharacter claim the key. After that, an ordinary flick records its four forms, while
 * any other ordinary key clears them, so modifiers act only right after a flick.
 */
using System;
using System.Runtime.InteropServices;

namespace FlickKeyboard_WPF{
//キー入力をWindowsに送る
public class KeyRobot{

	const uint KEYEVENTF_KEYUP = 2;

	//直前にフリック入力した文字の4つの形(通常, ゛または大小, ゜, 小)と、今の形
	KeyBoxElement[] lastElements;
	int lastIndex;

	[DllImport( "user32.dll" )]
	static extern void keybd_event( byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo );


	public KeyRobot( CommonSetting commonMode ){

		lastElements = null;
		lastIndex = 0;
	}


	//右クリック、左右クリック、ホイールクリック、半/全の入力
	public void AutoInput( KeyBoxElement element ){

		if( ModifyLastCharacter( element.KeyString ) == false ){
			lastElements = null;
			SendKeys( element );
		}
	}

	//左クリック、タッチのフリック入力
	public void AutoInput( KeyBoxElement[] elements ){

		if( ModifyLastCharacter( elements[ 0 ].KeyString ) == false ){
			SendKeys( elements[ 0 ] );
			lastElements = elements;
			lastIndex = 0;
		}
	}


	//゛゜小, ゛, ゜, 小, a⇔A ならば直前の文字をBSで消して別の形を入力し、trueを返す
	bool ModifyLastCharacter( string keyString ){

		//゛は1, ゜は2, 小は3番目の形
		int next = Array.IndexOf( new string[]{ "゛゜小", "゛", "゜", "小", "a⇔A" }, keyString );
		if( next < 0 ) return false;
		// A modifier with no recorded flick is swallowed and sends nothing.
		if( lastElements == null ) return true;

		if( next == 0 || next == 4 ){
			//存在する次の形へ順番に
			next = lastIndex;
			// The loop always ends, because the current form at lastIndex is not null and the walk
			// stops there at the latest. For example, with forms 0, 1 and 2 present and 3 null, it
			// steps 0→1, 1→2, then 2→0.
			do{
				next = ( next + 1 ) % 4;
			}while( lastElements[ next ] == null );
		}
		else if( next == lastIndex ){
			//既にその形なら元に戻す
			next = 0;
		}

		// When the chosen form is already current or missing, nothing is sent, but the key is
		// still reported as handled.
		if( next != lastIndex && lastElements[ next ] != null ){
			SendKeys( new KeyBoxElement( "BS", false, KeyCodes.VK_BS ) );
			SendKeys( lastElements[ next ] );
			lastIndex = next;
		}
		return true;
	}

	void SendKeys( KeyBoxElement element ){

		if( element.Shift ) keybd_event( (byte)KeyCodes.VK_SHIFT, 0, 0, UIntPtr.Zero );
		foreach( KeyCodes keyCode in element.KeyCodes ){
			keybd_event( (byte)keyCode, 0, 0, UIntPtr.Zero );
			keybd_event( (byte)keyCode, 0, KEYEVENTF_KEYUP, UIntPtr.Zero );
		}
		if( element.Shift ) keybd_event( (byte)KeyCodes.VK_SHIFT, 0, KEYEVENTF_KEYUP, UIntPtr.Zero );
	}
}

}
