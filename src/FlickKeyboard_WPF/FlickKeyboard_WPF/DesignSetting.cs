/*
 * Holds the keyboard's brushes and font name. The fixed colors are set when the fields are
 * initialized, while the dark key brush and the pressed-key brush depend on a theme string. The
 * constructor applies the theme from a CommonSetting, and DesignSettingUpdate can be called later
 * to swap only those two brushes. Readers get the current brushes through the getters.
 */
using System.Windows.Media;

namespace FlickKeyboard_WPF
{
    /// <summary>
    /// キーボードの配色とフォント
    /// </summary>
    public class DesignSetting
    {
        private SolidColorBrush formBackColor = ToBrush("#3A3A3A");
        /// <summary>
        /// Stays null until DesignSettingUpdate matches a known theme, so an unrecognized name at
        /// construction leaves both this and keyDarkPushColor null.
        /// </summary>
        private SolidColorBrush keyDarkColor;
        private SolidColorBrush keyDarkPushColor;
        private SolidColorBrush keyLightColor = ToBrush("#F5F5F5");
        private SolidColorBrush lineColor = ToBrush("#A0A0A0");
        private SolidColorBrush fontDarkColor = ToBrush("#333333");
        private SolidColorBrush keyPopColor = ToBrush("#E8E8E8");
        private SolidColorBrush keyPopFocusColor = ToBrush("#FFD27F");

        public DesignSetting(CommonSetting mode)
        {
            DesignSettingUpdate(mode.ColorTheme);
        }

        //カラーテーマ(green, blue, orange, gray)の色に切り替える
        public void DesignSettingUpdate(string colorTheme)
        {
            // The match is exact and case-sensitive, so "Green" matches no branch and the previous
            // brushes are kept. colorTheme must not be null, because Equals is called on it.
            if (colorTheme.Equals("green"))
            {
                keyDarkColor = ToBrush(KeyDarkColorCodeGreen);
                keyDarkPushColor = ToBrush(KeyDarkPushColorCodeGreen);
            }
            else if (colorTheme.Equals("blue"))
            {
                keyDarkColor = ToBrush(KeyDarkColorCodeBlue);
                keyDarkPushColor = ToBrush(KeyDarkPushColorCodeBlue);
            }
            else if (colorTheme.Equals("orange"))
            {
                keyDarkColor = ToBrush(KeyDarkColorCodeOrange);
                keyDarkPushColor = ToBrush(KeyDarkPushColorCodeOrange);
            }
            else if (colorTheme.Equals("gray"))
            {
                keyDarkColor = ToBrush(KeyDarkColorCodeGray);
                keyDarkPushColor = ToBrush(KeyDarkPushColorCodeGray);
            }
        }

        private static SolidColorBrush ToBrush(string colorCode)
        {
            // Parses a hex code such as "#2E8B57" into a Color and wraps it in a new brush; an
            // invalid string makes ConvertFromString throw.
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(colorCode));
        }

        //ゲッター
        public SolidColorBrush FormBackColor { get { return formBackColor; } }
        /// <summary>
        /// Each theme update replaces the brush object rather than changing it, so a caller holding
        /// an earlier reference keeps the old color.
        /// </summary>
        public SolidColorBrush KeyDarkColor { get { return keyDarkColor; } }
        public SolidColorBrush KeyDarkPushColor { get { return keyDarkPushColor; } }
        public SolidColorBrush KeyLightColor { get { return keyLightColor; } }
        public SolidColorBrush LineColor { get { return lineColor; } }
        public SolidColorBrush FontDarkColor { get { return fontDarkColor; } }
        public SolidColorBrush KeyPopColor { get { return keyPopColor; } }
        public SolidColorBrush KeyPopFocusColor { get { return keyPopFocusColor; } }

        /// <summary>
        /// Paired hex codes that DesignSettingUpdate reads per theme; each pushed code is a darker
        /// shade of its key color.
        /// </summary>
        public string KeyDarkColorCodeGreen { get { return "#2E8B57"; } }
        public string KeyDarkPushColorCodeGreen { get { return "#1F6140"; } }
        public string KeyDarkColorCodeBlue { get { return "#1E6FB8"; } }
        public string KeyDarkPushColorCodeBlue { get { return "#154F84"; } }
        public string KeyDarkColorCodeOrange { get { return "#E8822A"; } }
        public string KeyDarkPushColorCodeOrange { get { return "#B0601A"; } }
        public string KeyDarkColorCodeGray { get { return "#6B6B6B"; } }
        public string KeyDarkPushColorCodeGray { get { return "#4A4A4A"; } }

        public string Font { get { return "Meiryo UI"; } }
    }
}
