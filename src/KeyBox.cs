/*
 * Builds and holds the content of a flick-style keyboard as a table of KeyBoxElement entries
 * indexed by key (0–20), slot (0–4) and variant (0–3). The constructor allocates the table once
 * and calls SetKeyboardContent. That method empties every entry, then fills the table from one of
 * three layouts chosen by the case-sensitive Mode string of the CommonSetting passed in. Callers
 * read the table through KeyContent and can call SetKeyboardContent again to refill the same array
 * after the mode changes. PanelIndex and PopupIndex are only stored here; nothing in this class
 * reads them.
 */
namespace FlickKeyboard_WPF{
/// <summary>
/// Nothing in the class is static, so each instance owns its own table and rebuilds it
/// independently from the setting it was given.
/// </summary>
public class KeyBox{

	/// <summary>
	/// Read only in SetKeyboardContent, for its Mode string. The constructor does not check the
	/// argument, so a null setting fails there on the first read of Mode rather than at
	/// construction.
	/// </summary>
	CommonSetting mode;

	/// <summary>
	/// Starts at 0 and is not read, bounded or changed by any method here; only the PanelIndex
	/// property touches it, and a rebuild through SetKeyboardContent leaves it as it was.
	/// </summary>
	int panelIndex;
	/// <summary>
	/// Same rules as panelIndex: set to 0 by the constructor, touched afterwards only through
	/// PopupIndex, and unaffected by a rebuild.
	/// </summary>
	int popupIndex;

	/// <summary>
	/// The first index picks the key (0–20), the second one of five slots on that key, and the
	/// third a variant of that slot. In the layouts below, variant 0 holds the base entry and
	/// variant 1 holds the other letter case or the voiced kana (か→が). Variant 2 holds the p-row
	/// kana (は→ぱ) and variant 3 the small kana (あ→ぁ). Any position a layout does not assign stays
	/// null, so readers must test for null before using an entry.
	/// </summary>
	KeyBoxElement[,,] keyContent;


	public KeyBox( CommonSetting commonMode ){

		// Kept so that SetKeyboardContent can read Mode each time it runs, which lets a later call
		// load a different layout without a new KeyBox.
		mode = commonMode;

		// Both indices start at 0 here; SetKeyboardContent does not reset them, so they keep their
		// values across layout changes.
		panelIndex = 0;
		popupIndex = 0;

		// Allocated once; every later rebuild writes into this same array, so a reference taken
		// from KeyContent stays current after a mode change. The sizes 21, 5 and 4 are repeated as
		// the loop bounds in SetKeyboardContent and as the highest indices the layout methods
		// write (20, 4 and 3), so all of these must change together.
		keyContent = new KeyBoxElement[ 21, 5, 4 ];

		// Must come after the allocation above, because SetKeyboardContent writes into keyContent
		// and does not create it.
		SetKeyboardContent();
	}


	/// <summary>
	/// Public so the owner can rebuild the table after changing the mode. It returns nothing and
	/// gives no sign of which layout, if any, was loaded; callers can only inspect the table.
	/// </summary>
	public void SetKeyboardContent(){

		// Clearing first stops entries of the previous layout from surviving a switch. For
		// example, english sets [7,0,1] to "J" while the Japanese layout never writes [7,*,1].
		// Without this loop, a change from english to japanese would leave "J" as the variant of
		// な.
		for( int i = 0;i < 21;i++ ){
			for( int j = 0;j < 5;j++ ){
				for( int k = 0;k < 4;k++){
					keyContent[ i, j, k ] = null; 
				}
			}
		}

		// The comparisons are exact and case-sensitive, so "english" and "ENGLISH" select
		// different layouts. Any other value matches no branch and leaves all 420 entries (21 × 5
		// × 4) null.
		if( mode.Mode == "english" ){
			SetEnglishKeyboard();
		}
		else if( mode.Mode == "ENGLISH" ){
			SetENGLISHKeyboard();
		}
		else if( mode.Mode == "japanese" ){
			SetJapaneseKeyboard();
		}
	}



	/// <summary>
	/// Lower-case Latin layout: each letter puts the small letter at variant 0 with false and its
	/// capital at variant 1 with true. Throughout the table the bool is true on the entries whose
	/// label is the shifted glyph of the given key code on a Japanese (JIS) key layout. Examples
	/// are "A" with VK_A, "\"" with VK_2, "_" with VK_BACKSLASH and "|" with VK_YEN.
	/// </summary>
	void SetEnglishKeyboard(){

		// On keys 0, 5 and 20, slots 1 to 4 hold ←, ↑, → and ↓ in that order. Here slot 0 repeats
		// the left arrow of slot 1.
		keyContent[ 0, 0, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 0, 1, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 0, 2, 0 ] = new KeyBoxElement( "↑", false, KeyCodes.VK_UP );
		keyContent[ 0, 3, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 0, 4, 0 ] = new KeyBoxElement( "↓", false, KeyCodes.VK_DOWN );

		// Digits sit in slot 4: 1–3 on keys 1–3, 4–6 on keys 6–8, 7–9 on keys 11–13 and 0 on key
		// 17. Read five keys to a row, this places them in phone-keypad order.
		keyContent[ 1, 0, 0 ] = new KeyBoxElement( ":", false, KeyCodes.VK_COLON );
		keyContent[ 1, 1, 0 ] = new KeyBoxElement( "@", false, KeyCodes.VK_ATMARK );
		keyContent[ 1, 2, 0 ] = new KeyBoxElement( "/", false, KeyCodes.VK_SLASH );
		keyContent[ 1, 3, 0 ] = new KeyBoxElement( "_", true, KeyCodes.VK_BACKSLASH );
		keyContent[ 1, 4, 0 ] = new KeyBoxElement( "1", false, KeyCodes.VK_1 );

		// Letter keys hold three letters in slots 0–2, a shifted symbol in slot 3 and the digit in
		// slot 4. Keys 11 and 13 carry four letters and so have no symbol slot.
		keyContent[ 2, 0, 0 ] = new KeyBoxElement( "a", false, KeyCodes.VK_A );
		keyContent[ 2, 0, 1 ] = new KeyBoxElement( "A", true, KeyCodes.VK_A );
		keyContent[ 2, 1, 0 ] = new KeyBoxElement( "b", false, KeyCodes.VK_B );
		keyContent[ 2, 1, 1 ] = new KeyBoxElement( "B", true, KeyCodes.VK_B );
		keyContent[ 2, 2, 0 ] = new KeyBoxElement( "c", false, KeyCodes.VK_C );
		keyContent[ 2, 2, 1 ] = new KeyBoxElement( "C", true, KeyCodes.VK_C );
		keyContent[ 2, 3, 0 ] = new KeyBoxElement( "\"", true, KeyCodes.VK_2 );
		keyContent[ 2, 4, 0 ] = new KeyBoxElement( "2", false, KeyCodes.VK_2 );

		keyContent[ 3, 0, 0 ] = new KeyBoxElement( "d", false, KeyCodes.VK_D );
		keyContent[ 3, 0, 1 ] = new KeyBoxElement( "D", true, KeyCodes.VK_D );
		keyContent[ 3, 1, 0 ] = new KeyBoxElement( "e", false, KeyCodes.VK_E );
		keyContent[ 3, 1, 1 ] = new KeyBoxElement( "E", true, KeyCodes.VK_E );
		keyContent[ 3, 2, 0 ] = new KeyBoxElement( "f", false, KeyCodes.VK_F );
		keyContent[ 3, 2, 1 ] = new KeyBoxElement( "F", true, KeyCodes.VK_F );
		keyContent[ 3, 3, 0 ] = new KeyBoxElement( "#", true, KeyCodes.VK_3 );
		keyContent[ 3, 4, 0 ] = new KeyBoxElement( "3", false, KeyCodes.VK_3 );

		// Keys 0, 4, 5, 9, 14, 19 and 20 are written identically by all three layout methods, so
		// an edit to one of them must be repeated in each method.
		keyContent[ 4, 0, 0 ] = new KeyBoxElement( "BS", false, KeyCodes.VK_BS );
		keyContent[ 4, 1, 0 ] = new KeyBoxElement( "Del", false, KeyCodes.VK_DEL );
		keyContent[ 4, 2, 0 ] = new KeyBoxElement( "半/全", false, KeyCodes.VK_IME );
		keyContent[ 4, 3, 0 ] = new KeyBoxElement( "Esc", false, KeyCodes.VK_ESCAPE );
		keyContent[ 4, 4, 0 ] = new KeyBoxElement( "App", false, KeyCodes.VK_APP );

		// Unlike key 0, the slot 0 entry here is the right arrow; slots 1 to 4 follow the same
		// arrow order.
		keyContent[ 5, 0, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 5, 1, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 5, 2, 0 ] = new KeyBoxElement( "↑", false, KeyCodes.VK_UP );
		keyContent[ 5, 3, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 5, 4, 0 ] = new KeyBoxElement( "↓", false, KeyCodes.VK_DOWN );	

		keyContent[ 6, 0, 0 ] = new KeyBoxElement( "g", false, KeyCodes.VK_G );
		keyContent[ 6, 0, 1 ] = new KeyBoxElement( "G", true, KeyCodes.VK_G );
		keyContent[ 6, 1, 0 ] = new KeyBoxElement( "h", false, KeyCodes.VK_H );
		keyContent[ 6, 1, 1 ] = new KeyBoxElement( "H", true, KeyCodes.VK_H );
		keyContent[ 6, 2, 0 ] = new KeyBoxElement( "i", false, KeyCodes.VK_I );
		keyContent[ 6, 2, 1 ] = new KeyBoxElement( "I", true, KeyCodes.VK_I );
		keyContent[ 6, 3, 0 ] = new KeyBoxElement( "$", true, KeyCodes.VK_4 );
		keyContent[ 6, 4, 0 ] = new KeyBoxElement( "4", false, KeyCodes.VK_4 );

		keyContent[ 7, 0, 0 ] = new KeyBoxElement( "j", false, KeyCodes.VK_J );
		keyContent[ 7, 0, 1 ] = new KeyBoxElement( "J", true, KeyCodes.VK_J );
		keyContent[ 7, 1, 0 ] = new KeyBoxElement( "k", false, KeyCodes.VK_K );
		keyContent[ 7, 1, 1 ] = new KeyBoxElement( "K", true, KeyCodes.VK_K );
		keyContent[ 7, 2, 0 ] = new KeyBoxElement( "l", false, KeyCodes.VK_L );
		keyContent[ 7, 2, 1 ] = new KeyBoxElement( "L", true, KeyCodes.VK_L );
		keyContent[ 7, 3, 0 ] = new KeyBoxElement( "%", true, KeyCodes.VK_5 );
		keyContent[ 7, 4, 0 ] = new KeyBoxElement( "5", false, KeyCodes.VK_5 );

		keyContent[ 8, 0, 0 ] = new KeyBoxElement( "m", false, KeyCodes.VK_M );
		keyContent[ 8, 0, 1 ] = new KeyBoxElement( "M", true, KeyCodes.VK_M );
		keyContent[ 8, 1, 0 ] = new KeyBoxElement( "n", false, KeyCodes.VK_N );
		keyContent[ 8, 1, 1 ] = new KeyBoxElement( "N", true, KeyCodes.VK_N );
		keyContent[ 8, 2, 0 ] = new KeyBoxElement( "o", false, KeyCodes.VK_O );
		keyContent[ 8, 2, 1 ] = new KeyBoxElement( "O", true, KeyCodes.VK_O );
		keyContent[ 8, 3, 0 ] = new KeyBoxElement( "&", true, KeyCodes.VK_6 );
		keyContent[ 8, 4, 0 ] = new KeyBoxElement( "6", false, KeyCodes.VK_6 );

		// The space here is a real key code labelled "SP". The " " entry at key 20 slot 0 is a
		// label with no key code.
		keyContent[ 9, 0, 0 ] = new KeyBoxElement( "SP", false, KeyCodes.VK_SPACE );
		keyContent[ 9, 1, 0 ] = new KeyBoxElement( "HOME", false, KeyCodes.VK_HOME );
		keyContent[ 9, 2, 0 ] = new KeyBoxElement( "PUP", false, KeyCodes.VK_PGUP );
		keyContent[ 9, 3, 0 ] = new KeyBoxElement( "END", false, KeyCodes.VK_END );
		keyContent[ 9, 4, 0 ] = new KeyBoxElement( "PDWN", false, KeyCodes.VK_PGDOWN );

		// Entries built from a label alone carry no key codes. In this layout they are the centers
		// of keys 10, 15 and 16, the " " at key 20, and the empty labels in slots 1–4 of keys 10,
		// 14, 15 and 19. An empty-label entry is still a non-null element, unlike an unassigned
		// slot.
		keyContent[ 10, 0, 0 ] = new KeyBoxElement( "A/あ" );
		keyContent[ 10, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 10, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 10, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 10, 4, 0 ] = new KeyBoxElement( "" );


		// Key 11 uses all four letter slots (p, q, r, s), so slot 3 is a letter with its capital
		// variant instead of a symbol; key 13 does the same with w, x, y, z.
		keyContent[ 11, 0, 0 ] = new KeyBoxElement( "p", false, KeyCodes.VK_P );
		keyContent[ 11, 0, 1 ] = new KeyBoxElement( "P", true, KeyCodes.VK_P );
		keyContent[ 11, 1, 0 ] = new KeyBoxElement( "q", false, KeyCodes.VK_Q );
		keyContent[ 11, 1, 1 ] = new KeyBoxElement( "Q", true, KeyCodes.VK_Q );
		keyContent[ 11, 2, 0 ] = new KeyBoxElement( "r", false, KeyCodes.VK_R );
		keyContent[ 11, 2, 1 ] = new KeyBoxElement( "R", true, KeyCodes.VK_R );
		keyContent[ 11, 3, 0 ] = new KeyBoxElement( "s", false, KeyCodes.VK_S );
		keyContent[ 11, 3, 1 ] = new KeyBoxElement( "S", true, KeyCodes.VK_S );
		keyContent[ 11, 4, 0 ] = new KeyBoxElement( "7", false, KeyCodes.VK_7 );

		keyContent[ 12, 0, 0 ] = new KeyBoxElement( "t", false, KeyCodes.VK_T );
		keyContent[ 12, 0, 1 ] = new KeyBoxElement( "T", true, KeyCodes.VK_T );
		keyContent[ 12, 1, 0 ] = new KeyBoxElement( "u", false, KeyCodes.VK_U );
		keyContent[ 12, 1, 1 ] = new KeyBoxElement( "U", true, KeyCodes.VK_U );
		keyContent[ 12, 2, 0 ] = new KeyBoxElement( "v", false, KeyCodes.VK_V );
		keyContent[ 12, 2, 1 ] = new KeyBoxElement( "V", true, KeyCodes.VK_V );
		// "|" comes from VK_YEN with true, following the JIS shift pair for that key.
		keyContent[ 12, 3, 0 ] = new KeyBoxElement( "|", true, KeyCodes.VK_YEN );
		keyContent[ 12, 4, 0 ] = new KeyBoxElement( "8", false, KeyCodes.VK_8 );

		keyContent[ 13, 0, 0 ] = new KeyBoxElement( "w", false, KeyCodes.VK_W );
		keyContent[ 13, 0, 1 ] = new KeyBoxElement( "W", true, KeyCodes.VK_W );
		keyContent[ 13, 1, 0 ] = new KeyBoxElement( "x", false, KeyCodes.VK_X );
		keyContent[ 13, 1, 1 ] = new KeyBoxElement( "X", true, KeyCodes.VK_X );
		keyContent[ 13, 2, 0 ] = new KeyBoxElement( "y", false, KeyCodes.VK_Y );
		keyContent[ 13, 2, 1 ] = new KeyBoxElement( "Y", true, KeyCodes.VK_Y );
		keyContent[ 13, 3, 0 ] = new KeyBoxElement( "z", false, KeyCodes.VK_Z );
		keyContent[ 13, 3, 1 ] = new KeyBoxElement( "Z", true, KeyCodes.VK_Z );
		keyContent[ 13, 4, 0 ] = new KeyBoxElement( "9", false, KeyCodes.VK_9 );

		// Only slot 0 of this key sends a code; the other four slots are empty labels.
		keyContent[ 14, 0, 0 ] = new KeyBoxElement( "TAB", false, KeyCodes.VK_TAB );
		keyContent[ 14, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 14, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 14, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 14, 4, 0 ] = new KeyBoxElement( "" );


		// The labels of keys 10 and 15 differ per layout: "A/あ" and "A/a" here, "a/あ" and "a/A" in
		// the upper-case layout, and "あ/a" and "あ/A" in the Japanese one.
		keyContent[ 15, 0, 0 ] = new KeyBoxElement( "A/a" );
		keyContent[ 15, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 15, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 15, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 15, 4, 0 ] = new KeyBoxElement( "" );

		// Key 16 has a label-only center "a⇔A" with brackets around it. "(" and ")" reuse VK_8 and
		// VK_9 with true, the same codes that give the digits 8 and 9 with false. "{" and "}" come
		// from VK_OPEN and VK_CLOSE with true.
		keyContent[ 16, 0, 0 ] = new KeyBoxElement( "a⇔A" );
		keyContent[ 16, 1, 0 ] = new KeyBoxElement( "(", true, KeyCodes.VK_8 );
		keyContent[ 16, 2, 0 ] = new KeyBoxElement( "{", true, KeyCodes.VK_OPEN);
		keyContent[ 16, 3, 0 ] = new KeyBoxElement( ")", true, KeyCodes.VK_9 );
		keyContent[ 16, 4, 0 ] = new KeyBoxElement( "}", true, KeyCodes.VK_CLOSE);

		// "+", "*" and "=" are the true forms of VK_SEMICOLON, VK_COLON and VK_MINUS. The same
		// codes with false give ":" at key 1 and "-" at slot 0 here.
		keyContent[ 17, 0, 0 ] = new KeyBoxElement( "-", false, KeyCodes.VK_MINUS );
		keyContent[ 17, 1, 0 ] = new KeyBoxElement( "+", true, KeyCodes.VK_SEMICOLON );
		keyContent[ 17, 2, 0 ] = new KeyBoxElement( "*", true, KeyCodes.VK_COLON );
		keyContent[ 17, 3, 0 ] = new KeyBoxElement( "=", true, KeyCodes.VK_MINUS );
		keyContent[ 17, 4, 0 ] = new KeyBoxElement( "0", false, KeyCodes.VK_0 );

		// "." and "," are sent unshifted; "?", "!" and "'" are the true forms of VK_SLASH, VK_1
		// and VK_7, whose false forms appear elsewhere as "/", "1" and "7".
		keyContent[ 18, 0, 0 ] = new KeyBoxElement( ".", false, KeyCodes.VK_PERIOD );
		keyContent[ 18, 1, 0 ] = new KeyBoxElement( ",", false, KeyCodes.VK_COMMA );
		keyContent[ 18, 2, 0 ] = new KeyBoxElement( "?", true, KeyCodes.VK_SLASH );
		keyContent[ 18, 3, 0 ] = new KeyBoxElement( "!", true, KeyCodes.VK_1 );
		keyContent[ 18, 4, 0 ] = new KeyBoxElement( "'", true, KeyCodes.VK_7 );


		// Only slot 0 of the Enter key sends a code; the other slots are empty labels.
		keyContent[ 19, 0, 0 ] = new KeyBoxElement( "ENT", false, KeyCodes.VK_ENTER );
		keyContent[ 19, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 19, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 19, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 19, 4, 0 ] = new KeyBoxElement( "" );


		// The center of key 20 is a one-space label with no key code, while its four slots send
		// the arrow keys.
		keyContent[ 20, 0, 0 ] = new KeyBoxElement( " " );
		keyContent[ 20, 1, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 20, 2, 0 ] = new KeyBoxElement( "↑", false, KeyCodes.VK_UP );
		keyContent[ 20, 3, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 20, 4, 0 ] = new KeyBoxElement( "↓", false, KeyCodes.VK_DOWN );
	}

	/// <summary>
	/// Identical to SetEnglishKeyboard except in two ways. The letter variants are swapped: capital
	/// at variant 0 with true, small letter at variant 1 with false. The labels of keys 10 and 15
	/// also start with a small letter. Every other entry is written again as is, so a change to a
	/// shared key must be made here too.
	/// </summary>
	void SetENGLISHKeyboard(){

		keyContent[ 0, 0, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 0, 1, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 0, 2, 0 ] = new KeyBoxElement( "↑", false, KeyCodes.VK_UP );
		keyContent[ 0, 3, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 0, 4, 0 ] = new KeyBoxElement( "↓", false, KeyCodes.VK_DOWN );

		keyContent[ 1, 0, 0 ] = new KeyBoxElement( ":", false, KeyCodes.VK_COLON );
		keyContent[ 1, 1, 0 ] = new KeyBoxElement( "@", false, KeyCodes.VK_ATMARK );
		keyContent[ 1, 2, 0 ] = new KeyBoxElement( "/", false, KeyCodes.VK_SLASH );
		keyContent[ 1, 3, 0 ] = new KeyBoxElement( "_", true, KeyCodes.VK_BACKSLASH );
		keyContent[ 1, 4, 0 ] = new KeyBoxElement( "1", false, KeyCodes.VK_1 );

		// Variant 0 now holds the capital, so the default entry of a letter slot is "A" and its
		// variant 1 is "a", the reverse of the lower-case layout.
		keyContent[ 2, 0, 0 ] = new KeyBoxElement( "A", true, KeyCodes.VK_A );
		keyContent[ 2, 0, 1 ] = new KeyBoxElement( "a", false, KeyCodes.VK_A );
		keyContent[ 2, 1, 0 ] = new KeyBoxElement( "B", true, KeyCodes.VK_B );
		keyContent[ 2, 1, 1 ] = new KeyBoxElement( "b", false, KeyCodes.VK_B );
		keyContent[ 2, 2, 0 ] = new KeyBoxElement( "C", true, KeyCodes.VK_C );
		keyContent[ 2, 2, 1 ] = new KeyBoxElement( "c", false, KeyCodes.VK_C );
		keyContent[ 2, 3, 0 ] = new KeyBoxElement( "\"", true, KeyCodes.VK_2 );
		keyContent[ 2, 4, 0 ] = new KeyBoxElement( "2", false, KeyCodes.VK_2 );

		keyContent[ 3, 0, 0 ] = new KeyBoxElement( "D", true, KeyCodes.VK_D );
		keyContent[ 3, 0, 1 ] = new KeyBoxElement( "d", false, KeyCodes.VK_D );
		keyContent[ 3, 1, 0 ] = new KeyBoxElement( "E", true, KeyCodes.VK_E );
		keyContent[ 3, 1, 1 ] = new KeyBoxElement( "e", false, KeyCodes.VK_E );
		keyContent[ 3, 2, 0 ] = new KeyBoxElement( "F", true, KeyCodes.VK_F );
		keyContent[ 3, 2, 1 ] = new KeyBoxElement( "f", false, KeyCodes.VK_F );
		keyContent[ 3, 3, 0 ] = new KeyBoxElement( "#", true, KeyCodes.VK_3 );
		keyContent[ 3, 4, 0 ] = new KeyBoxElement( "3", false, KeyCodes.VK_3 );

		keyContent[ 4, 0, 0 ] = new KeyBoxElement( "BS", false, KeyCodes.VK_BS );
		keyContent[ 4, 1, 0 ] = new KeyBoxElement( "Del", false, KeyCodes.VK_DEL );
		keyContent[ 4, 2, 0 ] = new KeyBoxElement( "半/全", false, KeyCodes.VK_IME );
		keyContent[ 4, 3, 0 ] = new KeyBoxElement( "Esc", false, KeyCodes.VK_ESCAPE );
		keyContent[ 4, 4, 0 ] = new KeyBoxElement( "App", false, KeyCodes.VK_APP );

		keyContent[ 5, 0, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 5, 1, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 5, 2, 0 ] = new KeyBoxElement( "↑", false, KeyCodes.VK_UP );
		keyContent[ 5, 3, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 5, 4, 0 ] = new KeyBoxElement( "↓", false, KeyCodes.VK_DOWN );	

		keyContent[ 6, 0, 0 ] = new KeyBoxElement( "G", true, KeyCodes.VK_G );
		keyContent[ 6, 0, 1 ] = new KeyBoxElement( "g", false, KeyCodes.VK_G );
		keyContent[ 6, 1, 0 ] = new KeyBoxElement( "H", true, KeyCodes.VK_H );
		keyContent[ 6, 1, 1 ] = new KeyBoxElement( "h", false, KeyCodes.VK_H );
		keyContent[ 6, 2, 0 ] = new KeyBoxElement( "I", true, KeyCodes.VK_I );
		keyContent[ 6, 2, 1 ] = new KeyBoxElement( "i", false, KeyCodes.VK_I );
		keyContent[ 6, 3, 0 ] = new KeyBoxElement( "$", true, KeyCodes.VK_4 );
		keyContent[ 6, 4, 0 ] = new KeyBoxElement( "4", false, KeyCodes.VK_4 );

		keyContent[ 7, 0, 0 ] = new KeyBoxElement( "J", true, KeyCodes.VK_J );
		keyContent[ 7, 0, 1 ] = new KeyBoxElement( "j", false, KeyCodes.VK_J );
		keyContent[ 7, 1, 0 ] = new KeyBoxElement( "K", true, KeyCodes.VK_K );
		keyContent[ 7, 1, 1 ] = new KeyBoxElement( "k", false, KeyCodes.VK_K );
		keyContent[ 7, 2, 0 ] = new KeyBoxElement( "L", true, KeyCodes.VK_L );
		keyContent[ 7, 2, 1 ] = new KeyBoxElement( "l", false, KeyCodes.VK_L );
		keyContent[ 7, 3, 0 ] = new KeyBoxElement( "%", true, KeyCodes.VK_5 );
		keyContent[ 7, 4, 0 ] = new KeyBoxElement( "5", false, KeyCodes.VK_5 );

		keyContent[ 8, 0, 0 ] = new KeyBoxElement( "M", true, KeyCodes.VK_M );
		keyContent[ 8, 0, 1 ] = new KeyBoxElement( "m", false, KeyCodes.VK_M );
		keyContent[ 8, 1, 0 ] = new KeyBoxElement( "N", true, KeyCodes.VK_N );
		keyContent[ 8, 1, 1 ] = new KeyBoxElement( "n", false, KeyCodes.VK_N );
		keyContent[ 8, 2, 0 ] = new KeyBoxElement( "O", true, KeyCodes.VK_O );
		keyContent[ 8, 2, 1 ] = new KeyBoxElement( "o", false, KeyCodes.VK_O );
		keyContent[ 8, 3, 0 ] = new KeyBoxElement( "&", true, KeyCodes.VK_6 );
		keyContent[ 8, 4, 0 ] = new KeyBoxElement( "6", false, KeyCodes.VK_6 );

		keyContent[ 9, 0, 0 ] = new KeyBoxElement( "SP", false, KeyCodes.VK_SPACE );
		keyContent[ 9, 1, 0 ] = new KeyBoxElement( "HOME", false, KeyCodes.VK_HOME );
		keyContent[ 9, 2, 0 ] = new KeyBoxElement( "PUP", false, KeyCodes.VK_PGUP );
		keyContent[ 9, 3, 0 ] = new KeyBoxElement( "END", false, KeyCodes.VK_END );
		keyContent[ 9, 4, 0 ] = new KeyBoxElement( "PDWN", false, KeyCodes.VK_PGDOWN );

		// Only the labels of keys 10 and 15 differ from the lower-case layout among the label-only
		// entries; key 16 keeps "a⇔A".
		keyContent[ 10, 0, 0 ] = new KeyBoxElement( "a/あ" );
		keyContent[ 10, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 10, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 10, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 10, 4, 0 ] = new KeyBoxElement( "" );


		// Key 11 again uses all four letter slots, each with a swapped small-letter variant, and
		// the digit stays in slot 4.
		keyContent[ 11, 0, 0 ] = new KeyBoxElement( "P", true, KeyCodes.VK_P );
		keyContent[ 11, 0, 1 ] = new KeyBoxElement( "p", false, KeyCodes.VK_P );
		keyContent[ 11, 1, 0 ] = new KeyBoxElement( "Q", true, KeyCodes.VK_Q );
		keyContent[ 11, 1, 1 ] = new KeyBoxElement( "q", false, KeyCodes.VK_Q );
		keyContent[ 11, 2, 0 ] = new KeyBoxElement( "R", true, KeyCodes.VK_R );
		keyContent[ 11, 2, 1 ] = new KeyBoxElement( "r", false, KeyCodes.VK_R );
		keyContent[ 11, 3, 0 ] = new KeyBoxElement( "S", true, KeyCodes.VK_S );
		keyContent[ 11, 3, 1 ] = new KeyBoxElement( "s", false, KeyCodes.VK_S );
		keyContent[ 11, 4, 0 ] = new KeyBoxElement( "7", false, KeyCodes.VK_7 );

		keyContent[ 12, 0, 0 ] = new KeyBoxElement( "T", true, KeyCodes.VK_T );
		keyContent[ 12, 0, 1 ] = new KeyBoxElement( "t", false, KeyCodes.VK_T );
		keyContent[ 12, 1, 0 ] = new KeyBoxElement( "U", true, KeyCodes.VK_U );
		keyContent[ 12, 1, 1 ] = new KeyBoxElement( "u", false, KeyCodes.VK_U );
		keyContent[ 12, 2, 0 ] = new KeyBoxElement( "V", true, KeyCodes.VK_V );
		keyContent[ 12, 2, 1 ] = new KeyBoxElement( "v", false, KeyCodes.VK_V );
		keyContent[ 12, 3, 0 ] = new KeyBoxElement( "|", true, KeyCodes.VK_YEN );
		keyContent[ 12, 4, 0 ] = new KeyBoxElement( "8", false, KeyCodes.VK_8 );

		keyContent[ 13, 0, 0 ] = new KeyBoxElement( "W", true, KeyCodes.VK_W );
		keyContent[ 13, 0, 1 ] = new KeyBoxElement( "w", false, KeyCodes.VK_W );
		keyContent[ 13, 1, 0 ] = new KeyBoxElement( "X", true, KeyCodes.VK_X );
		keyContent[ 13, 1, 1 ] = new KeyBoxElement( "x", false, KeyCodes.VK_X );
		keyContent[ 13, 2, 0 ] = new KeyBoxElement( "Y", true, KeyCodes.VK_Y );
		keyContent[ 13, 2, 1 ] = new KeyBoxElement( "y", false, KeyCodes.VK_Y );
		keyContent[ 13, 3, 0 ] = new KeyBoxElement( "Z", true, KeyCodes.VK_Z );
		keyContent[ 13, 3, 1 ] = new KeyBoxElement( "z", false, KeyCodes.VK_Z );
		keyContent[ 13, 4, 0 ] = new KeyBoxElement( "9", false, KeyCodes.VK_9 );

		keyContent[ 14, 0, 0 ] = new KeyBoxElement( "TAB", false, KeyCodes.VK_TAB );
		keyContent[ 14, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 14, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 14, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 14, 4, 0 ] = new KeyBoxElement( "" );


		keyContent[ 15, 0, 0 ] = new KeyBoxElement( "a/A" );
		keyContent[ 15, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 15, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 15, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 15, 4, 0 ] = new KeyBoxElement( "" );

		keyContent[ 16, 0, 0 ] = new KeyBoxElement( "a⇔A" );
		keyContent[ 16, 1, 0 ] = new KeyBoxElement( "(", true, KeyCodes.VK_8 );
		keyContent[ 16, 2, 0 ] = new KeyBoxElement( "{", true, KeyCodes.VK_OPEN);
		keyContent[ 16, 3, 0 ] = new KeyBoxElement( ")", true, KeyCodes.VK_9 );
		keyContent[ 16, 4, 0 ] = new KeyBoxElement( "}", true, KeyCodes.VK_CLOSE);

		keyContent[ 17, 0, 0 ] = new KeyBoxElement( "-", false, KeyCodes.VK_MINUS );
		keyContent[ 17, 1, 0 ] = new KeyBoxElement( "+", true, KeyCodes.VK_SEMICOLON );
		keyContent[ 17, 2, 0 ] = new KeyBoxElement( "*", true, KeyCodes.VK_COLON );
		keyContent[ 17, 3, 0 ] = new KeyBoxElement( "=", true, KeyCodes.VK_MINUS );
		keyContent[ 17, 4, 0 ] = new KeyBoxElement( "0", false, KeyCodes.VK_0 );

		keyContent[ 18, 0, 0 ] = new KeyBoxElement( ".", false, KeyCodes.VK_PERIOD );
		keyContent[ 18, 1, 0 ] = new KeyBoxElement( ",", false, KeyCodes.VK_COMMA );
		keyContent[ 18, 2, 0 ] = new KeyBoxElement( "?", true, KeyCodes.VK_SLASH );
		keyContent[ 18, 3, 0 ] = new KeyBoxElement( "!", true, KeyCodes.VK_1 );
		keyContent[ 18, 4, 0 ] = new KeyBoxElement( "'", true, KeyCodes.VK_7 );


		keyContent[ 19, 0, 0 ] = new KeyBoxElement( "ENT", false, KeyCodes.VK_ENTER );
		keyContent[ 19, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 19, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 19, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 19, 4, 0 ] = new KeyBoxElement( "" );


		keyContent[ 20, 0, 0 ] = new KeyBoxElement( " " );
		keyContent[ 20, 1, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 20, 2, 0 ] = new KeyBoxElement( "↑", false, KeyCodes.VK_UP );
		keyContent[ 20, 3, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 20, 4, 0 ] = new KeyBoxElement( "↓", false, KeyCodes.VK_DOWN );
	}


	/// <summary>
	/// Kana layout: each kana entry lists, with false, the key codes that spell its romaji, such as
	/// か as K, A, which a romaji-input IME composes into the kana. Small kana use an L prefix (ぁ as
	/// L, A; っ as L, T, U) and ん is N, N. Variants 1, 2 and 3 hold the voiced, p-row and small
	/// forms only where a kana has one; every other variant stays null.
	/// </summary>
	void SetJapaneseKeyboard(){

		keyContent[ 0, 0, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 0, 1, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 0, 2, 0 ] = new KeyBoxElement( "↑", false, KeyCodes.VK_UP );
		keyContent[ 0, 3, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 0, 4, 0 ] = new KeyBoxElement( "↓", false, KeyCodes.VK_DOWN );

		// The vowel key has only small forms, at variant 3; variants 1 and 2 of every slot stay
		// null.
		keyContent[ 1, 0, 0 ] = new KeyBoxElement( "あ", false, KeyCodes.VK_A );
		keyContent[ 1, 0, 3 ] = new KeyBoxElement( "ぁ", false, KeyCodes.VK_L, KeyCodes.VK_A );
		keyContent[ 1, 1, 0 ] = new KeyBoxElement( "い", false, KeyCodes.VK_I );
		keyContent[ 1, 1, 3 ] = new KeyBoxElement( "ぃ", false, KeyCodes.VK_L, KeyCodes.VK_I );
		keyContent[ 1, 2, 0 ] = new KeyBoxElement( "う", false, KeyCodes.VK_U );
		keyContent[ 1, 2, 3 ] = new KeyBoxElement( "ぅ", false, KeyCodes.VK_L, KeyCodes.VK_U );
		keyContent[ 1, 3, 0 ] = new KeyBoxElement( "え", false, KeyCodes.VK_E );
		keyContent[ 1, 3, 3 ] = new KeyBoxElement( "ぇ", false, KeyCodes.VK_L, KeyCodes.VK_E );
		keyContent[ 1, 4, 0 ] = new KeyBoxElement( "お", false, KeyCodes.VK_O );
		keyContent[ 1, 4, 3 ] = new KeyBoxElement( "ぉ", false, KeyCodes.VK_L, KeyCodes.VK_O );

		// Voiced forms at variant 1 swap the consonant code, K becoming G, and keep the vowel
		// code.
		keyContent[ 2, 0, 0 ] = new KeyBoxElement( "か", false, KeyCodes.VK_K, KeyCodes.VK_A );
		keyContent[ 2, 0, 1 ] = new KeyBoxElement( "が", false, KeyCodes.VK_G, KeyCodes.VK_A );
		keyContent[ 2, 1, 0 ] = new KeyBoxElement( "き", false, KeyCodes.VK_K, KeyCodes.VK_I );
		keyContent[ 2, 1, 1 ] = new KeyBoxElement( "ぎ", false, KeyCodes.VK_G, KeyCodes.VK_I );
		keyContent[ 2, 2, 0 ] = new KeyBoxElement( "く", false, KeyCodes.VK_K, KeyCodes.VK_U );
		keyContent[ 2, 2, 1 ] = new KeyBoxElement( "ぐ", false, KeyCodes.VK_G, KeyCodes.VK_U );
		keyContent[ 2, 3, 0 ] = new KeyBoxElement( "け", false, KeyCodes.VK_K, KeyCodes.VK_E );
		keyContent[ 2, 3, 1 ] = new KeyBoxElement( "げ", false, KeyCodes.VK_G, KeyCodes.VK_E );
		keyContent[ 2, 4, 0 ] = new KeyBoxElement( "こ", false, KeyCodes.VK_K, KeyCodes.VK_O );
		keyContent[ 2, 4, 1 ] = new KeyBoxElement( "ご", false, KeyCodes.VK_G, KeyCodes.VK_O );

		keyContent[ 3, 0, 0 ] = new KeyBoxElement( "さ", false, KeyCodes.VK_S, KeyCodes.VK_A );
		keyContent[ 3, 0, 1 ] = new KeyBoxElement( "ざ", false, KeyCodes.VK_Z, KeyCodes.VK_A );
		keyContent[ 3, 1, 0 ] = new KeyBoxElement( "し", false, KeyCodes.VK_S, KeyCodes.VK_I );
		keyContent[ 3, 1, 1 ] = new KeyBoxElement( "じ", false, KeyCodes.VK_J, KeyCodes.VK_I );
		keyContent[ 3, 2, 0 ] = new KeyBoxElement( "す", false, KeyCodes.VK_S, KeyCodes.VK_U );
		keyContent[ 3, 2, 1 ] = new KeyBoxElement( "ず", false, KeyCodes.VK_Z, KeyCodes.VK_U );
		keyContent[ 3, 3, 0 ] = new KeyBoxElement( "せ", false, KeyCodes.VK_S, KeyCodes.VK_E );
		keyContent[ 3, 3, 1 ] = new KeyBoxElement( "ぜ", false, KeyCodes.VK_Z, KeyCodes.VK_E );
		keyContent[ 3, 4, 0 ] = new KeyBoxElement( "そ", false, KeyCodes.VK_S, KeyCodes.VK_O );
		keyContent[ 3, 4, 1 ] = new KeyBoxElement( "ぞ", false, KeyCodes.VK_Z, KeyCodes.VK_O );

		keyContent[ 4, 0, 0 ] = new KeyBoxElement( "BS", false, KeyCodes.VK_BS );
		keyContent[ 4, 1, 0 ] = new KeyBoxElement( "Del", false, KeyCodes.VK_DEL );
		keyContent[ 4, 2, 0 ] = new KeyBoxElement( "半/全", false, KeyCodes.VK_IME );
		keyContent[ 4, 3, 0 ] = new KeyBoxElement( "Esc", false, KeyCodes.VK_ESCAPE );
		keyContent[ 4, 4, 0 ] = new KeyBoxElement( "App", false, KeyCodes.VK_APP );

		keyContent[ 5, 0, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 5, 1, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 5, 2, 0 ] = new KeyBoxElement( "↑", false, KeyCodes.VK_UP );
		keyContent[ 5, 3, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 5, 4, 0 ] = new KeyBoxElement( "↓", false, KeyCodes.VK_DOWN );	

		// Slot 2 of this key is the only slot with both a voiced variant (づ at 1) and a small
		// variant (っ at 3). っ takes three codes, L, T, U.
		keyContent[ 6, 0, 0 ] = new KeyBoxElement( "た", false, KeyCodes.VK_T, KeyCodes.VK_A );
		keyContent[ 6, 0, 1 ] = new KeyBoxElement( "だ", false, KeyCodes.VK_D, KeyCodes.VK_A );
		keyContent[ 6, 1, 0 ] = new KeyBoxElement( "ち", false, KeyCodes.VK_T, KeyCodes.VK_I );
		keyContent[ 6, 1, 1 ] = new KeyBoxElement( "ぢ", false, KeyCodes.VK_D, KeyCodes.VK_I );
		keyContent[ 6, 2, 0 ] = new KeyBoxElement( "つ", false, KeyCodes.VK_T, KeyCodes.VK_U );
		keyContent[ 6, 2, 1 ] = new KeyBoxElement( "づ", false, KeyCodes.VK_D, KeyCodes.VK_U );
		keyContent[ 6, 2, 3 ] = new KeyBoxElement( "っ", false, KeyCodes.VK_L, KeyCodes.VK_T, KeyCodes.VK_U );
		keyContent[ 6, 3, 0 ] = new KeyBoxElement( "て", false, KeyCodes.VK_T, KeyCodes.VK_E );
		keyContent[ 6, 3, 1 ] = new KeyBoxElement( "で", false, KeyCodes.VK_D, KeyCodes.VK_E );
		keyContent[ 6, 4, 0 ] = new KeyBoxElement( "と", false, KeyCodes.VK_T, KeyCodes.VK_O );
		keyContent[ 6, 4, 1 ] = new KeyBoxElement( "ど", false, KeyCodes.VK_D, KeyCodes.VK_O );

		// Keys 7, 11 and 13 have no variants at all, so every variant 1–3 on them stays null.
		keyContent[ 7, 0, 0 ] = new KeyBoxElement( "な", false, KeyCodes.VK_N, KeyCodes.VK_A );
		keyContent[ 7, 1, 0 ] = new KeyBoxElement( "に", false, KeyCodes.VK_N, KeyCodes.VK_I );
		keyContent[ 7, 2, 0 ] = new KeyBoxElement( "ぬ", false, KeyCodes.VK_N, KeyCodes.VK_U );
		keyContent[ 7, 3, 0 ] = new KeyBoxElement( "ね", false, KeyCodes.VK_N, KeyCodes.VK_E );
		keyContent[ 7, 4, 0 ] = new KeyBoxElement( "の", false, KeyCodes.VK_N, KeyCodes.VK_O );
		
		// This is the only key using variant 2, for the p-row forms, alongside the voiced forms at
		// variant 1.
		keyContent[ 8, 0, 0 ] = new KeyBoxElement( "は", false, KeyCodes.VK_H, KeyCodes.VK_A );
		keyContent[ 8, 0, 1 ] = new KeyBoxElement( "ば", false, KeyCodes.VK_B, KeyCodes.VK_A );
		keyContent[ 8, 0, 2 ] = new KeyBoxElement( "ぱ", false, KeyCodes.VK_P, KeyCodes.VK_A );
		keyContent[ 8, 1, 0 ] = new KeyBoxElement( "ひ", false, KeyCodes.VK_H, KeyCodes.VK_I );
		keyContent[ 8, 1, 1 ] = new KeyBoxElement( "び", false, KeyCodes.VK_B, KeyCodes.VK_I );
		keyContent[ 8, 1, 2 ] = new KeyBoxElement( "ぴ", false, KeyCodes.VK_P, KeyCodes.VK_I );
		keyContent[ 8, 2, 0 ] = new KeyBoxElement( "ふ", false, KeyCodes.VK_H, KeyCodes.VK_U );
		keyContent[ 8, 2, 1 ] = new KeyBoxElement( "ぶ", false, KeyCodes.VK_B, KeyCodes.VK_U );
		keyContent[ 8, 2, 2 ] = new KeyBoxElement( "ぷ", false, KeyCodes.VK_P, KeyCodes.VK_U );
		keyContent[ 8, 3, 0 ] = new KeyBoxElement( "へ", false, KeyCodes.VK_H, KeyCodes.VK_E );
		keyContent[ 8, 3, 1 ] = new KeyBoxElement( "べ", false, KeyCodes.VK_B, KeyCodes.VK_E );
		keyContent[ 8, 3, 2 ] = new KeyBoxElement( "ぺ", false, KeyCodes.VK_P, KeyCodes.VK_E );
		keyContent[ 8, 4, 0 ] = new KeyBoxElement( "ほ", false, KeyCodes.VK_H, KeyCodes.VK_O );
		keyContent[ 8, 4, 1 ] = new KeyBoxElement( "ぼ", false, KeyCodes.VK_B, KeyCodes.VK_O );
		keyContent[ 8, 4, 2 ] = new KeyBoxElement( "ぽ", false, KeyCodes.VK_P, KeyCodes.VK_O );

		keyContent[ 9, 0, 0 ] = new KeyBoxElement( "SP", false, KeyCodes.VK_SPACE );
		keyContent[ 9, 1, 0 ] = new KeyBoxElement( "HOME", false, KeyCodes.VK_HOME );
		keyContent[ 9, 2, 0 ] = new KeyBoxElement( "PUP", false, KeyCodes.VK_PGUP );
		keyContent[ 9, 3, 0 ] = new KeyBoxElement( "END", false, KeyCodes.VK_END );
		keyContent[ 9, 4, 0 ] = new KeyBoxElement( "PDWN", false, KeyCodes.VK_PGDOWN );

		// The mode-label entries carry no key codes; here they read "あ/a" and, on key 15, "あ/A".
		keyContent[ 10, 0, 0 ] = new KeyBoxElement( "あ/a" );
		keyContent[ 10, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 10, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 10, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 10, 4, 0 ] = new KeyBoxElement( "" );

		// Each slot sends M followed by the vowel code, with no variants.
		keyContent[ 11, 0, 0 ] = new KeyBoxElement( "ま", false, KeyCodes.VK_M, KeyCodes.VK_A );
		keyContent[ 11, 1, 0 ] = new KeyBoxElement( "み", false, KeyCodes.VK_M, KeyCodes.VK_I );
		keyContent[ 11, 2, 0 ] = new KeyBoxElement( "む", false, KeyCodes.VK_M, KeyCodes.VK_U );
		keyContent[ 11, 3, 0 ] = new KeyBoxElement( "め", false, KeyCodes.VK_M, KeyCodes.VK_E );
		keyContent[ 11, 4, 0 ] = new KeyBoxElement( "も", false, KeyCodes.VK_M, KeyCodes.VK_O );

		// Slots 1 and 3 hold "(" and ")" as the true forms of VK_8 and VK_9, between や, ゆ and よ.
		// Those three kana carry small forms at variant 3, spelled with three codes each (L, Y,
		// vowel).
		keyContent[ 12, 0, 0 ] = new KeyBoxElement( "や", false, KeyCodes.VK_Y, KeyCodes.VK_A );
		keyContent[ 12, 0, 3 ] = new KeyBoxElement( "ゃ", false, KeyCodes.VK_L, KeyCodes.VK_Y, KeyCodes.VK_A );
		keyContent[ 12, 1, 0 ] = new KeyBoxElement( "(", true, KeyCodes.VK_8 );
		keyContent[ 12, 2, 0 ] = new KeyBoxElement( "ゆ", false, KeyCodes.VK_Y, KeyCodes.VK_U );
		keyContent[ 12, 2, 3 ] = new KeyBoxElement( "ゅ", false, KeyCodes.VK_L, KeyCodes.VK_Y, KeyCodes.VK_U );
		keyContent[ 12, 3, 0 ] = new KeyBoxElement( ")", true, KeyCodes.VK_9 );
		keyContent[ 12, 4, 0 ] = new KeyBoxElement( "よ", false, KeyCodes.VK_Y, KeyCodes.VK_O );
		keyContent[ 12, 4, 3 ] = new KeyBoxElement( "ょ", false, KeyCodes.VK_L, KeyCodes.VK_Y, KeyCodes.VK_O );

		keyContent[ 13, 0, 0 ] = new KeyBoxElement( "ら", false, KeyCodes.VK_R, KeyCodes.VK_A );
		keyContent[ 13, 1, 0 ] = new KeyBoxElement( "り", false, KeyCodes.VK_R, KeyCodes.VK_I );
		keyContent[ 13, 2, 0 ] = new KeyBoxElement( "る", false, KeyCodes.VK_R, KeyCodes.VK_U );
		keyContent[ 13, 3, 0 ] = new KeyBoxElement( "れ", false, KeyCodes.VK_R, KeyCodes.VK_E );
		keyContent[ 13, 4, 0 ] = new KeyBoxElement( "ろ", false, KeyCodes.VK_R, KeyCodes.VK_O );

		keyContent[ 14, 0, 0 ] = new KeyBoxElement( "TAB", false, KeyCodes.VK_TAB );
		keyContent[ 14, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 14, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 14, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 14, 4, 0 ] = new KeyBoxElement( "" );


		keyContent[ 15, 0, 0 ] = new KeyBoxElement( "あ/A" );
		keyContent[ 15, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 15, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 15, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 15, 4, 0 ] = new KeyBoxElement( "" );

		// Every entry of this key is a label with no key code. The voiced, p-row and small forms
		// exist in this table only as variants 1–3 of the other kana keys.
		keyContent[ 16, 0, 0 ] = new KeyBoxElement( "゛゜小" );
		keyContent[ 16, 1, 0 ] = new KeyBoxElement( "゛" );
		keyContent[ 16, 2, 0 ] = new KeyBoxElement( "゜" );
		keyContent[ 16, 3, 0 ] = new KeyBoxElement( "小" );
		keyContent[ 16, 4, 0 ] = new KeyBoxElement( "" );

		// を is W, O and ん is N, N; ー is sent with VK_MINUS and false. Slot 4 is an empty label, as
		// are slot 4 of keys 16 and 18.
		keyContent[ 17, 0, 0 ] = new KeyBoxElement( "わ", false, KeyCodes.VK_W, KeyCodes.VK_A );
		keyContent[ 17, 1, 0 ] = new KeyBoxElement( "を", false, KeyCodes.VK_W, KeyCodes.VK_O );
		keyContent[ 17, 2, 0 ] = new KeyBoxElement( "ん", false, KeyCodes.VK_N, KeyCodes.VK_N );
		keyContent[ 17, 3, 0 ] = new KeyBoxElement( "ー", false, KeyCodes.VK_MINUS );
		keyContent[ 17, 4, 0 ] = new KeyBoxElement( "" );

		// 。 and 、 use the same unshifted codes as "." and "," in the Latin layouts. The full-width
		// ？ and ！ send the same true VK_SLASH and VK_1 as "?" and "!"; only the labels differ.
		keyContent[ 18, 0, 0 ] = new KeyBoxElement( "。", false, KeyCodes.VK_PERIOD );
		keyContent[ 18, 1, 0 ] = new KeyBoxElement( "、", false, KeyCodes.VK_COMMA );
		keyContent[ 18, 2, 0 ] = new KeyBoxElement( "？", true, KeyCodes.VK_SLASH );
		keyContent[ 18, 3, 0 ] = new KeyBoxElement( "！", true, KeyCodes.VK_1 );
		keyContent[ 18, 4, 0 ] = new KeyBoxElement( "" );

		keyContent[ 19, 0, 0 ] = new KeyBoxElement( "ENT", false, KeyCodes.VK_ENTER );
		keyContent[ 19, 1, 0 ] = new KeyBoxElement( "" );
		keyContent[ 19, 2, 0 ] = new KeyBoxElement( "" );
		keyContent[ 19, 3, 0 ] = new KeyBoxElement( "" );
		keyContent[ 19, 4, 0 ] = new KeyBoxElement( "" );


		keyContent[ 20, 0, 0 ] = new KeyBoxElement( " " );
		keyContent[ 20, 1, 0 ] = new KeyBoxElement( "←", false, KeyCodes.VK_LEFT );
		keyContent[ 20, 2, 0 ] = new KeyBoxElement( "↑", false, KeyCodes.VK_UP );
		keyContent[ 20, 3, 0 ] = new KeyBoxElement( "→", false, KeyCodes.VK_RIGHT );
		keyContent[ 20, 4, 0 ] = new KeyBoxElement( "↓", false, KeyCodes.VK_DOWN );
	}


	/// <summary>
	/// Returns the live array, not a copy, so callers can overwrite entries. Such changes last
	/// until the next SetKeyboardContent call clears and refills the table.
	/// </summary>
	public KeyBoxElement[,,] KeyContent{
		get{ return keyContent; }
	}

	/// <summary>
	/// Accepts any int with no check against the table's 21 keys or 5 slots; keeping it in range is
	/// up to the callers that set and use it.
	/// </summary>
	public int PanelIndex{
		get{ return panelIndex; }
		set{ panelIndex = value; }
	}

	/// <summary>
	/// Like PanelIndex, stores any value unchecked; nothing in this class reads it, so its meaning
	/// and range depend entirely on its callers.
	/// </summary>
	public int PopupIndex{
		get{ return popupIndex; }
		set{ popupIndex = value; }
	}
}

}
