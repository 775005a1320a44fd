/*
 * Edits a shared CommonSetting object live while the window is open, then keeps or rolls back
 * those edits when the window closes. The constructor snapshots the incoming settings into
 * defaultMode and fills the sliders, radio buttons, check boxes and ten key combo boxes from the
 * live object. Only after that does it attach most of the handlers. Each handler writes its
 * control's value straight into mode, and the theme and opacity handlers also push the change to
 * the main window at once so it can be previewed. The Closed handler always copies defaultMode
 * back into mode. button1 first refreshes that snapshot, so the edits survive, and it creates or
 * removes a startup shortcut; any other way of closing leaves the old snapshot in place, so the
 * edits are undone.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows.Shapes;
using System.IO;
using System.Reflection;

namespace FlickKeyboard_WPF
{
    /// <summary>
    /// SettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingWindow : Window
    {
        /// <summary>
        /// Live settings object shared with the caller; every handler writes into it directly, so a
        /// change takes effect before any button is pressed.
        /// </summary>
        private CommonSetting mode;
        /// <summary>
        /// Snapshot of mode, taken in the constructor and refreshed by button1_Click;
        /// SettingWindow_Closed copies it back into mode, which is how an unsaved session is
        /// discarded.
        /// </summary>
        private CommonSetting defaultMode;
        /// <summary>
        /// Receives live theme and opacity updates, and its ShowSettingWindow flag is cleared when
        /// this window closes.
        /// </summary>
        private MainWindow mainWindow;

        public SettingWindow(CommonSetting mode, MainWindow mainWindow)
        {
            this.mode = mode;
            // The snapshot is taken before any control or handler exists, so it holds the settings
            // exactly as they were when the window opened.
            defaultMode = new CommonSetting();
            mode.CopyTo(defaultMode);
            this.mainWindow = mainWindow;

            InitializeComponent();

            // The sensitivity slider is inverted: slider = 101 - FlickSense. FlickSense 20 shows
            // as 81, and the slider range 1..100 covers FlickSense 100 down to 1, so moving the
            // slider right lowers FlickSense.
            this.label1.Content = (-mode.FlickSense + 101).ToString();
            this.slider1.Value = -mode.FlickSense + 101;
            this.slider1.Maximum = 100;
            this.slider1.Minimum = 1;

            // Opacity is shown unrounded here, while slider2_ValueChanged rounds it to two
            // decimals; the slider keeps it between 0.1 and 1.0.
            this.label26.Content = mode.Opacity.ToString();
            this.slider2.Value = mode.Opacity;
            this.slider2.Maximum = 1.0;
            this.slider2.Minimum = 0.1;

            // The touch correction offsets are shown as whole numbers on labels and sliders;
            // touchRevisionCanvas_TouchDown can also set them, within ±50.
            this.touchRevisionLabel3.Content = "タッチ補正 X : " + mode.MoveTouchPosition.X;
            this.touchRevisionLabel4.Content = "タッチ補正 Y : " + mode.MoveTouchPosition.Y;
            this.touchRevisionSliderX.Value = mode.MoveTouchPosition.X;
            this.touchRevisionSliderY.Value = mode.MoveTouchPosition.Y;

            // Only these four theme strings select a radio button, so any other value leaves all
            // four unchecked. The Checked handlers are attached later, so these assignments do not
            // call ColorTheme_Update.
            if (mode.ColorTheme.Equals("green"))
            {
                this.radioButton1.IsChecked = true;
            }
            else if (mode.ColorTheme.Equals("blue"))
            {
                this.radioButton2.IsChecked = true;
            }
            else if (mode.ColorTheme.Equals("orange"))
            {
                this.radioButton3.IsChecked = true;
            }
            else if (mode.ColorTheme.Equals("gray"))
            {
                this.radioButton4.IsChecked = true;
            }

            // The check boxes mirror the four booleans. Their Checked and Unchecked handlers do
            // not exist yet, so nothing is written back to mode here.
            if (mode.ClickSound)
            {
                this.checkBox1.IsChecked = true;
            }
            else
            {
                this.checkBox1.IsChecked = false;
            }

            if (mode.AutoStart)
            {
                this.checkBox2.IsChecked = true;
            }
            else
            {
                this.checkBox2.IsChecked = false;
            }

            if (mode.MoveTouchPopup)
            {
                this.checkBox3.IsChecked = true;
            }
            else
            {
                this.checkBox3.IsChecked = false;
            }

            if (mode.IsAlwaysOpacity)
            {
                this.checkBox4.IsChecked = true;
            }
            else
            {
                this.checkBox4.IsChecked = false;
            }

            // Ten key combo boxes, paired by position with the ten labels below. Positions 0-4
            // edit RightClick[0..4] and positions 5-9 edit LeftRightClick[0..4];
            // comboBox_SelectionChanged relies on the same order.
            ComboBox[] comboBoxArray = new ComboBox[]{ this.comboBox1, this.comboBox2, this.comboBox3, this.comboBox4, this.comboBox5,
                                                   this.comboBox6, this.comboBox7, this.comboBox8, this.comboBox9, this.comboBox10 };

            Label[] comboBoxLabelArray = new Label[] { this.label16, this.label17, this.label18, this.label19, this.label20,
                                                   this.label21, this.label22, this.label23, this.label24, this.label25 };

            for (int i = 0; i < comboBoxArray.Length; i++)
            {
                // The order of these items is what the switch below depends on: each case's
                // SelectedIndex must equal the item's position in this list, so adding or
                // reordering an item means renumbering the cases. Items with a suffix, such as
                // "゛(濁点)" or ",(カンマ)", are stored in the settings as the bare character.
                comboBoxArray[i].Items.Add("BS");
                comboBoxArray[i].Items.Add("SP");
                comboBoxArray[i].Items.Add("TAB");
                comboBoxArray[i].Items.Add("ENT");
                comboBoxArray[i].Items.Add("Del");
                comboBoxArray[i].Items.Add("半/全");
                comboBoxArray[i].Items.Add("゛゜小");
                comboBoxArray[i].Items.Add("゛(濁点)");
                comboBoxArray[i].Items.Add("゜(半濁点)");
                comboBoxArray[i].Items.Add("小(あ⇔ぁ)");
                comboBoxArray[i].Items.Add("a⇔A");
                comboBoxArray[i].Items.Add("Esc");
                comboBoxArray[i].Items.Add("←");
                comboBoxArray[i].Items.Add("→");
                comboBoxArray[i].Items.Add("↑");
                comboBoxArray[i].Items.Add("↓");
                comboBoxArray[i].Items.Add("HOME");
                comboBoxArray[i].Items.Add("END");
                comboBoxArray[i].Items.Add("PUP");
                comboBoxArray[i].Items.Add("PDWN");
                comboBoxArray[i].Items.Add(",(カンマ)");
                comboBoxArray[i].Items.Add(".(ピリオド)");
                comboBoxArray[i].Items.Add(":");
                comboBoxArray[i].Items.Add(";");
                comboBoxArray[i].Items.Add("@");
                comboBoxArray[i].Items.Add("/");
                comboBoxArray[i].Items.Add("_");
                comboBoxArray[i].Items.Add("\"");
                comboBoxArray[i].Items.Add("#");
                comboBoxArray[i].Items.Add("$");
                comboBoxArray[i].Items.Add("%");
                comboBoxArray[i].Items.Add("&");
                comboBoxArray[i].Items.Add("|");
                comboBoxArray[i].Items.Add("'");
                comboBoxArray[i].Items.Add("(");
                comboBoxArray[i].Items.Add(")");
                comboBoxArray[i].Items.Add("{");
                comboBoxArray[i].Items.Add("}");
                comboBoxArray[i].Items.Add("-");
                comboBoxArray[i].Items.Add("+");
                comboBoxArray[i].Items.Add("*");
                comboBoxArray[i].Items.Add("=");
                comboBoxArray[i].Items.Add("?");
                comboBoxArray[i].Items.Add("!");
                comboBoxArray[i].Items.Add("App");
                // This handler is attached before SelectedIndex is set below, so the selection
                // made in the switch raises comboBox_SelectionChanged right away. That handler
                // maps the chosen item back to the same key string and writes it into the array it
                // came from.
                comboBoxArray[i].SelectionChanged += new SelectionChangedEventHandler(comboBox_SelectionChanged);

                // Example: i = 7 (comboBox8) goes to the else branch and reads LeftRightClick[2].
                int clickIndex = i;
                KeyBoxElement[] clickArray;

                if (i < 5)
                {
                    clickArray = mode.RightClick;
                }
                else
                {
                    clickArray = mode.LeftRightClick;
                    clickIndex = i - 5;
                }

                // Maps the stored key string to its item position and copies it onto the paired
                // label. Stored strings use bare characters, so "゛" selects item 7, "゛(濁点)", while
                // the label shows just "゛".
                switch (clickArray[clickIndex].KeyString)
                {
                    case "BS":
                        comboBoxArray[i].SelectedIndex = 0;
                        comboBoxLabelArray[i].Content = "BS";
                        break;
                    case "SP":
                        comboBoxArray[i].SelectedIndex = 1;
                        comboBoxLabelArray[i].Content = "SP";
                        break;
                    case "TAB":
                        comboBoxArray[i].SelectedIndex = 2;
                        comboBoxLabelArray[i].Content = "TAB";
                        break;
                    case "ENT":
                        comboBoxArray[i].SelectedIndex = 3;
                        comboBoxLabelArray[i].Content = "ENT";
                        break;
                    case "Del":
                        comboBoxArray[i].SelectedIndex = 4;
                        comboBoxLabelArray[i].Content = "Del";
                        break;
                    case "半/全":
                        comboBoxArray[i].SelectedIndex = 5;
                        comboBoxLabelArray[i].Content = "半/全";
                        break;
                    case "゛゜小":
                        comboBoxArray[i].SelectedIndex = 6;
                        comboBoxLabelArray[i].Content = "゛゜小";
                        break;
                    case "゛":
                        comboBoxArray[i].SelectedIndex = 7;
                        comboBoxLabelArray[i].Content = "゛";
                        break;
                    case "゜":
                        comboBoxArray[i].SelectedIndex = 8;
                        comboBoxLabelArray[i].Content = "゜";
                        break;
                    case "小":
                        comboBoxArray[i].SelectedIndex = 9;
                        comboBoxLabelArray[i].Content = "小";
                        break;
                    case "a⇔A":
                        comboBoxArray[i].SelectedIndex = 10;
                        comboBoxLabelArray[i].Content = "a⇔A";
                        break;
                    case "Esc":
                        comboBoxArray[i].SelectedIndex = 11;
                        comboBoxLabelArray[i].Content = "Esc";
                        break;
                    case "←":
                        comboBoxArray[i].SelectedIndex = 12;
                        comboBoxLabelArray[i].Content = "←";
                        break;
                    case "→":
                        comboBoxArray[i].SelectedIndex = 13;
                        comboBoxLabelArray[i].Content = "→";
                        break;
                    case "↑":
                        comboBoxArray[i].SelectedIndex = 14;
                        comboBoxLabelArray[i].Content = "↑";
                        break;
                    case "↓":
                        comboBoxArray[i].SelectedIndex = 15;
                        comboBoxLabelArray[i].Content = "↓";
                        break;
                    case "HOME":
                        comboBoxArray[i].SelectedIndex = 16;
                        comboBoxLabelArray[i].Content = "HOME";
                        break;
                    case "END":
                        comboBoxArray[i].SelectedIndex = 17;
                        comboBoxLabelArray[i].Content = "END";
                        break;
                    case "PUP":
                        comboBoxArray[i].SelectedIndex = 18;
                        comboBoxLabelArray[i].Content = "PUP";
                        break;
                    case "PDWN":
                        comboBoxArray[i].SelectedIndex = 19;
                        comboBoxLabelArray[i].Content = "PDWN";
                        break;
                    case ",":
                        comboBoxArray[i].SelectedIndex = 20;
                        comboBoxLabelArray[i].Content = ",";
                        break;
                    case ".":
                        comboBoxArray[i].SelectedIndex = 21;
                        comboBoxLabelArray[i].Content = ".";
                        break;
                    case ":":
                        comboBoxArray[i].SelectedIndex = 22;
                        comboBoxLabelArray[i].Content = ":";
                        break;
                    case ";":
                        comboBoxArray[i].SelectedIndex = 23;
                        comboBoxLabelArray[i].Content = ";";
                        break;
                    case "@":
                        comboBoxArray[i].SelectedIndex = 24;
                        comboBoxLabelArray[i].Content = "@";
                        break;
                    case "/":
                        comboBoxArray[i].SelectedIndex = 25;
                        comboBoxLabelArray[i].Content = "/";
                        break;
                    case "_":
                        comboBoxArray[i].SelectedIndex = 26;
                        comboBoxLabelArray[i].Content = "_";
                        break;
                    case "\"":
                        comboBoxArray[i].SelectedIndex = 27;
                        comboBoxLabelArray[i].Content = "\"";
                        break;
                    case "#":
                        comboBoxArray[i].SelectedIndex = 28;
                        comboBoxLabelArray[i].Content = "#";
                        break;
                    case "$":
                        comboBoxArray[i].SelectedIndex = 29;
                        comboBoxLabelArray[i].Content = "$";
                        break;
                    case "%":
                        comboBoxArray[i].SelectedIndex = 30;
                        comboBoxLabelArray[i].Content = "%";
                        break;
                    case "&":
                        comboBoxArray[i].SelectedIndex = 31;
                        comboBoxLabelArray[i].Content = "&";
                        break;
                    case "|":
                        comboBoxArray[i].SelectedIndex = 32;
                        comboBoxLabelArray[i].Content = "|";
                        break;
                    case "'":
                        comboBoxArray[i].SelectedIndex = 33;
                        comboBoxLabelArray[i].Content = "'";
                        break;
                    case "(":
                        comboBoxArray[i].SelectedIndex = 34;
                        comboBoxLabelArray[i].Content = "(";
                        break;
                    case ")":
                        comboBoxArray[i].SelectedIndex = 35;
                        comboBoxLabelArray[i].Content = ")";
                        break;
                    case "{":
                        comboBoxArray[i].SelectedIndex = 36;
                        comboBoxLabelArray[i].Content = "{";
                        break;
                    case "}":
                        comboBoxArray[i].SelectedIndex = 37;
                        comboBoxLabelArray[i].Content = "}";
                        break;
                    case "-":
                        comboBoxArray[i].SelectedIndex = 38;
                        comboBoxLabelArray[i].Content = "-";
                        break;
                    case "+":
                        comboBoxArray[i].SelectedIndex = 39;
                        comboBoxLabelArray[i].Content = "+";
                        break;
                    case "*":
                        comboBoxArray[i].SelectedIndex = 40;
                        comboBoxLabelArray[i].Content = "*";
                        break;
                    case "=":
                        comboBoxArray[i].SelectedIndex = 41;
                        comboBoxLabelArray[i].Content = "=";
                        break;
                    case "?":
                        comboBoxArray[i].SelectedIndex = 42;
                        comboBoxLabelArray[i].Content = "?";
                        break;
                    case "!":
                        comboBoxArray[i].SelectedIndex = 43;
                        comboBoxLabelArray[i].Content = "!";
                        break;
                    case "App":
                        comboBoxArray[i].SelectedIndex = 44;
                        comboBoxLabelArray[i].Content = "App";
                        break;
                    // A string that is not in the list leaves the combo box unselected and its
                    // label unchanged, and no selection event fires for that box.
                    default:
                        break;

                }
            }

             // The remaining handlers are attached only after every control holds its initial
             // value. The setup above therefore neither writes into mode nor calls the main
             // window; the combo boxes are the exception noted above.
             this.Closed += new EventHandler(SettingWindow_Closed);

            // Set the icon for the window
            this.Icon = Imaging.CreateBitmapSourceFromHIcon(
                Properties.Resources.FlickKeyboard_ver5.Handle,
                Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());

            // Attach any slider event handlers
            slider1.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slider1_ValueChanged);
            slider2.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slider2_ValueChanged);

            // Attach any radiobox event handlers
            radioButton1.Checked += new RoutedEventHandler(radioButton1_Checked);
            radioButton2.Checked += new RoutedEventHandler(radioButton2_Checked);
            radioButton3.Checked += new RoutedEventHandler(radioButton3_Checked);
            radioButton4.Checked += new RoutedEventHandler(radioButton4_Checked);

            //callbacks for Checkbox changes
            checkBox1.Checked += new RoutedEventHandler(checkBox1_Checked);
            // These handlers only flip flags in mode. The AutoStart shortcut is created or removed
            // only in button1_Click.
            checkBox1.Unchecked += new RoutedEventHandler(checkBox1_Unchecked);
            checkBox2.Checked += new RoutedEventHandler(checkBox2_Checked);
            checkBox2.Unchecked += new RoutedEventHandler(checkBox2_Unchecked);
            checkBox3.Checked += new RoutedEventHandler(checkBox3_Checked);
            checkBox3.Unchecked += new RoutedEventHandler(checkBox3_Unchecked);
            checkBox4.Checked += new RoutedEventHandler(checkBox4_Checked);
            checkBox4.Unchecked += new RoutedEventHandler(checkBox4_Unchecked);

            // slider movement handler 
            touchRevisionSliderX.ValueChanged += new RoutedPropertyChangedEventHandler<double>(touchRevisionSliderX_ValueChanged);
            // These handlers also run when touchRevisionCanvas_TouchDown assigns slider values, so
            // both ways of changing the offset end in the same update of mode.
            touchRevisionSliderY.ValueChanged += new RoutedPropertyChangedEventHandler<double>(touchRevisionSliderY_ValueChanged);

            // catch touchdown event
            touchRevisionCanvas.TouchDown += touchRevisionCanvas_TouchDown;
            // The target ellipse gets the same handler, so a touch that lands on the target itself
            // still sets an offset.
            targetEllipse.TouchDown += touchRevisionCanvas_TouchDown;

            // Buttons
            button1.Click += new RoutedEventHandler(button1_Click);
            // button1 keeps the edits and button2 discards them; see their handlers.
            button2.Click += new RoutedEventHandler(button2_Click);
        }

        /// <summary>
        /// Runs however the window is closed. It copies the snapshot back into mode, and then
        /// reapplies theme and opacity to the main window because those two were previewed there
        /// live.
        /// </summary>
        private void SettingWindow_Closed(object sender, EventArgs e)
        {
            //元の設定に戻す
            mainWindow.ShowSettingWindow = false;
            defaultMode.CopyTo(mode);
            mainWindow.ColorTheme_Update();
            mainWindow.Opacity = mode.Opacity;
        }

        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Example: slider 80.7 floors to 80, giving FlickSense = -80 + 101 = 21. The label
            // shows the slider number, 80, not FlickSense.
            mode.FlickSense = (int)(-(Math.Floor(slider1.Value)) + 101);
            this.label1.Content = Math.Floor(slider1.Value).ToString();
        }

        private void slider2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Rounds to two decimals, e.g. 0.456 to 0.46. The same value goes to mode, the label
            // and the main window, so the new opacity is visible at once.
            mode.Opacity = Math.Round(slider2.Value, 2);
            this.label26.Content = Math.Round(slider2.Value, 2).ToString();
            mainWindow.Opacity = Math.Round(slider2.Value, 2);
        }

        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // any change to a configuration
            ComboBox[] comboBoxArray = new ComboBox[]{ this.comboBox1, this.comboBox2, this.comboBox3, this.comboBox4, this.comboBox5,
                                                       this.comboBox6, this.comboBox7, this.comboBox8, this.comboBox9, this.comboBox10 };

            Label[] comboBoxLabelArray = new Label[] { this.label16, this.label17, this.label18, this.label19, this.label20,
                                                       this.label21, this.label22, this.label23, this.label24, this.label25 };

            // Finds which combo box raised the event by comparing e.Source with the array; that
            // position chooses both the settings array and the label.
            int comboBoxIndex = 0;
            for (; comboBoxIndex < comboBoxArray.Length; comboBoxIndex++)
            {
                if (e.Source == comboBoxArray[comboBoxIndex])
                {
                    break;
                }
            }

            KeyBoxElement[] clickArray;
            int clickIndex = comboBoxIndex;

            // Same split as in the constructor: positions 0-4 write RightClick at the same index,
            // and positions 5-9 write LeftRightClick at index - 5, e.g. comboBox10 (9) writes
            // LeftRightClick[4].
            if (comboBoxIndex < 5)
            {
                clickArray = mode.RightClick;
            }
            else
            {
                clickArray = mode.LeftRightClick;
                clickIndex = comboBoxIndex - 5;
            }

            // Items shown with a suffix are stored as the bare character; every other item is
            // stored as its display text. This must stay in step with the case strings in the
            // constructor's switch, or a saved key will not be reselected when the window reopens.
            if (((ComboBox)e.Source).SelectedItem.ToString().Equals("゛(濁点)"))
            {
                mode.ChangeClickArray(clickArray, clickIndex, "゛");
            }
            else if (((ComboBox)e.Source).SelectedItem.ToString().Equals("゜(半濁点)"))
            {
                mode.ChangeClickArray(clickArray, clickIndex, "゜");
            }
            else if (((ComboBox)e.Source).SelectedItem.ToString().Equals("小(あ⇔ぁ)"))
            {
                mode.ChangeClickArray(clickArray, clickIndex, "小");
            }
            else if (((ComboBox)e.Source).SelectedItem.ToString().Equals(",(カンマ)"))
            {
                mode.ChangeClickArray(clickArray, clickIndex, ",");
            }
            else if (((ComboBox)e.Source).SelectedItem.ToString().Equals(".(ピリオド)"))
            {
                mode.ChangeClickArray(clickArray, clickIndex, ".");
            }
            else
            {
                mode.ChangeClickArray(clickArray, clickIndex, ((ComboBox)e.Source).SelectedItem.ToString());
            }

            // The label reads back from the array after ChangeClickArray, so it shows the stored
            // form, e.g. "," rather than ",(カンマ)".
            comboBoxLabelArray[comboBoxIndex].Content = clickArray[clickIndex].KeyString;
        }

        /// <summary>
        /// Each theme button sets its theme name and repaints the main window at once. The change
        /// is reverted on close unless button1 saved it.
        /// </summary>
        private void radioButton1_Checked(object sender, RoutedEventArgs e)
        {
            mode.ColorTheme = "green";
            mainWindow.ColorTheme_Update();
        }

        private void radioButton2_Checked(object sender, RoutedEventArgs e)
        {
            mode.ColorTheme = "blue";
            mainWindow.ColorTheme_Update();
        }

        private void radioButton3_Checked(object sender, RoutedEventArgs e)
        {
            mode.ColorTheme = "orange";
            mainWindow.ColorTheme_Update();
        }

        private void radioButton4_Checked(object sender, RoutedEventArgs e)
        {
            mode.ColorTheme = "gray";
            mainWindow.ColorTheme_Update();
        }

        /// <summary>
        /// Each check box pair sets or clears one flag in mode. Nothing else reacts until the
        /// window is closed or saved.
        /// </summary>
        private void checkBox1_Checked(object sender, RoutedEventArgs e)
        {
            mode.ClickSound = true;
        }

        private void checkBox1_Unchecked(object sender, RoutedEventArgs e)
        {
            mode.ClickSound = false;
        }

        private void checkBox2_Checked(object sender, RoutedEventArgs e)
        {
            mode.AutoStart = true;
        }

        private void checkBox2_Unchecked(object sender, RoutedEventArgs e)
        {
            mode.AutoStart = false;
        }

        private void checkBox3_Checked(object sender, RoutedEventArgs e)
        {
            mode.MoveTouchPopup = true;
        }

        private void checkBox3_Unchecked(object sender, RoutedEventArgs e)
        {
            mode.MoveTouchPopup = false;
        }

        private void checkBox4_Checked(object sender, RoutedEventArgs e)
        {
            mode.IsAlwaysOpacity = true;
        }

        private void checkBox4_Unchecked(object sender, RoutedEventArgs e)
        {
            mode.IsAlwaysOpacity = false;
        }

        /// <summary>
        /// The slider value is truncated, e.g. 12.8 becomes 12. The Point is rebuilt with the
        /// current Y, also cast to int, because the offset is replaced as a whole value.
        /// </summary>
        private void touchRevisionSliderX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // change label
            this.touchRevisionLabel3.Content = "タッチ補正 X : " + (int)this.touchRevisionSliderX.Value;

            mode.MoveTouchPosition = new Point(
               (int)this.touchRevisionSliderX.Value, (int)mode.MoveTouchPosition.Y);
        }

        private void touchRevisionSliderY_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // change label
            this.touchRevisionLabel4.Content = "タッチ補正 Y : " + (int)this.touchRevisionSliderY.Value;

            // Mirror of the X handler: the current X is kept and the new Y is truncated, e.g. -3.6
            // becomes -3.
            mode.MoveTouchPosition = new Point(
               (int)mode.MoveTouchPosition.X, (int)this.touchRevisionSliderY.Value);

        }

        /// <summary>
        /// catch touch down events inside of canvas to change touch revision values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void touchRevisionCanvas_TouchDown(object sender, TouchEventArgs e)
        {
            // set new touch revision values according to ellipse position.
            // distance is expressed in (ellipse center - touch position)
            int x, y;

            // Offset is the ellipse center minus the touch point, with Margin used as the
            // ellipse's position on the canvas. Example: Margin.Left 100 and Width 20 give a
            // center at 110; a touch at X 130 gives x = -20.
            x = (int)((this.targetEllipse.Margin.Left + (this.targetEllipse.Width / 2)) -
                       e.GetTouchPoint(this.touchRevisionCanvas).Position.X);
            y = (int)((this.targetEllipse.Margin.Top + (this.targetEllipse.Height / 2)) -
                       e.GetTouchPoint(this.touchRevisionCanvas).Position.Y);

            // Each axis is clamped to -50..50, so a result of -73 is stored as -50.
            if (x < -50)
            {
                x = -50;
            }
            if (x > 50)
            {
                x = 50;
            }
            if (y < -50)
            {
                y = -50;
            }
            if (y > 50)
            {
                y = 50;
            }

            // Assigning the sliders raises their ValueChanged handlers, which update mode and the
            // labels. If a value equals the slider's current value, no event is raised.
            this.touchRevisionSliderX.Value = x;
            this.touchRevisionSliderY.Value = y;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // The snapshot is refreshed first, so that SettingWindow_Closed copies the edited
            // values back and they are kept. When AutoStart is off the startup link is deleted
            // instead; File.Delete does not throw if the file is already absent.
            mode.CopyTo(defaultMode);

            //スタートアップ登録用のショートカットの絶対パス
            string shortcutFilePath = System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Startup),
                "FlickKeyboard.lnk");

            //ショートカット作成処理
            if (mode.AutoStart)
            {
                //対象のEXEファイル
                string targetExeFilePath = Assembly.GetEntryAssembly().Location;

                //ショートカットの説明項目
                string description = "FlickKeyboard.exe - ショートカット";

                //Wshショートカットオブジェクトの作成
                IWshRuntimeLibrary.WshShell shell =
                    new IWshRuntimeLibrary.WshShell();
                // The shortcut in the user's Startup folder points at the entry assembly's
                // location, so the program is launched at sign-in.
                IWshRuntimeLibrary.IWshShortcut shortcut =
                    (IWshRuntimeLibrary.IWshShortcut)
                    shell.CreateShortcut(shortcutFilePath);

                //取得した各種情報をセット
                shortcut.TargetPath = targetExeFilePath;
                shortcut.Description = description;

                //ショートカットの作成
                shortcut.Save();
            }
            else
            {
                //ショートカットの削除
                File.Delete(shortcutFilePath);
            }

            // Close raises Closed, whose handler restores the just-refreshed snapshot, reapplies
            // theme and opacity, and clears ShowSettingWindow; the next line sets that flag again.
            this.Close();
            mainWindow.ShowSettingWindow = false;
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Close already runs SettingWindow_Closed, which restores the opening snapshot and
            // reapplies theme and opacity; the copy below repeats that restore.
            this.Close();
            mainWindow.ShowSettingWindow = false;
            // defaultに戻す
            defaultMode.CopyTo(mode);
        }
    }
}
