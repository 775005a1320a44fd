using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media;


namespace FlickKeyboard_WPF
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Managed mirror of the Win32 GUITHREADINFO structure that GetGUIThreadInfo fills in; a C#
        /// struct uses sequential layout by default, so the field order here is the order the
        /// native call writes, and ChangeImeState sets cbSize to the marshaled size before the
        /// call, as the Win32 API requires for this structure.
        /// </summary>
        public struct GUITHREADINFO
        {
            public int cbSize;
            public int flags;
            public IntPtr hwndActive;
            public IntPtr hwndFocus;
            public IntPtr hwndCapture;
            public IntPtr hwndMenuOwner;
            public IntPtr hwndMoveSize;
            public IntPtr hwndCaret;
            public System.Drawing.Rectangle rcCaret;
        }

        //各クラスのインスタンスを宣言
        private CommonSetting mode;
        /// <summary>
        /// Supplies every brush and the font name the painters use; ColorTheme_Update refreshes it
        /// from mode.ColorTheme before repainting, so the painters always read the current theme.
        /// </summary>
        private DesignSetting designSetting;
        /// <summary>
        /// Holds PanelIndex (the grid cell pressed, -1 outside the grid, 20 for a middle-button
        /// press), PopupIndex (0 centre, 1 left, 2 up, 3 right, 4 down) and the KeyContent table,
        /// indexed as [panel, direction, component].
        /// </summary>
        private KeyBox keyBox;
        /// <summary>
        /// Receives every key element this window sends: on release, during a middle-button drag,
        /// on the mode-switch keys, and from ChangeImeState.
        /// </summary>
        private KeyRobot autoInputRobot;
        //効果音再生
        private Thread threadClickSound;
        //設定画面
        private SettingWindow settingWindow;
        //保存クリック座標
        private int clickedX;
        /// <summary>
        /// clickedX/clickedY hold the press point in keyboard canvas coordinates; they are the
        /// origin of the flick-direction tests and the centre of the popup, and for a touch press
        /// they already include mode.MoveTouchPosition.
        /// </summary>
        private int clickedY;
        /// <summary>
        /// Extra offset added to the drawn popup centre only when the press is a touch and
        /// mode.MoveTouchPopup is on; the constructor is the only place that assigns them, to (0,
        /// -120), which draws the popup 120 units above the touch point.
        /// </summary>
        private int movePopupX, movePopupY;//スマートフォンの指ポップアップ座標調整
        /// <summary>
        /// Radius of the centre zone for middle-button drags; it starts at mode.FlickSense on each
        /// middle press and then follows the farthest distance reached, see Keyboard_MouseMove.
        /// </summary>
        private int middleFlickSense;//マウスホイールクリック時、フリック最大感度

        /// <summary>
        /// isPopup decides whether PaintPopup runs; the three has*Clicked flags record which
        /// buttons belong to the current press, and isTouch is true only between Keyboard_TouchDown
        /// and Keyboard_TouchUp so the mouse press and release handlers can skip that gesture.
        /// </summary>
        private bool isPopup, hasLeftClicked, hasRightClicked, hasMiddleClicked, isTouch;
        //後で初期化

        //タスクトレイに入れた時の設定画面のON/OFF判別
        private bool showSettingWindow;
        //日本語入力変換用
        //IMEシステムキー処理
        [DllImport("Imm32.dll")]
        static extern IntPtr ImmGetContext(IntPtr hWnd);
        [DllImport("Imm32.dll")]
        static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);
        [DllImport("Imm32.dll")]
        static extern bool ImmGetOpenStatus(IntPtr hIMC);
        [DllImport("Imm32.dll")]
        static extern bool ImmSetOpenStatus(IntPtr hIMC, bool fOpen);
        [DllImport("Imm32.dll", CharSet = CharSet.Auto)]
        static extern bool ImmGetConversionStatus(IntPtr hIMC, ref int fdwConversion, ref int fdwSentence);
        [DllImport("Imm32.dll", CharSet = CharSet.Auto)]
        static extern bool ImmSetConversionStatus(IntPtr hIMC, int fdwConversion, int fdwSentence);
        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        static extern int GetWindowText(IntPtr hWnd, System.Text.StringBuilder text, int length);
        /// <summary>
        /// Called with thread id 0, which in Win32 selects the foreground thread, so ChangeImeState
        /// reads the focus window of whichever application is in the foreground.
        /// </summary>
        [DllImport("user32.dll")]
        static extern uint GetGUIThreadInfo(uint dwthreadid, ref GUITHREADINFO lpguithreadinfo);
        /// <summary>
        /// Gives the default IME window belonging to a window handle; ChangeImeState sends its
        /// query message to this window rather than to the focused control itself.
        /// </summary>
        [DllImport("imm32.dll")]
        static extern IntPtr ImmGetDefaultIMEWnd(IntPtr hWnd);
        [DllImport("User32.dll")]
        static extern int SendMessage(IntPtr hWnd, uint Msg, uint wParam, int lParam);


        #region  form表示
        /// <summary>
        /// The three helpers are built first because designSetting, keyBox and autoInputRobot all
        /// take the same mode instance and so share one view of the settings. DataContext is
        /// assigned before InitializeComponent so XAML bindings to height, width, colours and font
        /// resolve when the elements are created; ColorTheme_Update and the keyboard event hookups
        /// must come after InitializeComponent because they use sizeButton, positionButton,
        /// settingButton and keyboard, which it creates.
        /// </summary>
        public MainWindow()
        {
            mode = new CommonSetting();
            designSetting = new DesignSetting(mode);
            keyBox = new KeyBox(mode);
            autoInputRobot = new KeyRobot(mode);
            clickedX = 0;
            clickedY = 0;
            movePopupX = 0;
            movePopupY = -120;
            // All press flags start cleared, so the first Keyboard_Update draws no popup and no
            // pushed key.
            isPopup = false;
            hasLeftClicked = false;
            hasRightClicked = false;
            hasMiddleClicked = false;
            isTouch = false;
            showSettingWindow = false;
            //前回終了時点の縦横の長さをもってくる
            int height = Properties.Settings.Default.windowHeight;
            // Window size written by MainWindow_Closed on the previous run; here it is handed to
            // the window only through the DataContext object below.
            int width = Properties.Settings.Default.windowWidth;

            //DataContextにバインドするために匿名型を使う
            this.DataContext = new
            {
                height = height,
                width = width,
                backColor = designSetting.FormBackColor,
                darkColor = designSetting.KeyDarkColor,
                darkPushColor = designSetting.KeyDarkPushColor,
                darkCodeGreen = designSetting.KeyDarkColorCodeGreen,
                darkCodeGreenPush = designSetting.KeyDarkPushColorCodeGreen,
                darkCodeBlue = designSetting.KeyDarkColorCodeBlue,
                darkCodeBluePush = designSetting.KeyDarkPushColorCodeBlue,
                darkCodeOrange = designSetting.KeyDarkColorCodeOrange,
                darkCodeOrangePush = designSetting.KeyDarkPushColorCodeOrange,
                darkCodeGray = designSetting.KeyDarkColorCodeGray,
                darkCodeGrayPush = designSetting.KeyDarkPushColorCodeGray,
                font = designSetting.Font
            };

            // Creates the named elements, keyboard and the three mode buttons, that every later
            // line of the constructor touches.
            InitializeComponent();
            // Applies the theme button styles and performs the window's first Keyboard_Update, so
            // the grid is visible before any input arrives.
            ColorTheme_Update();

            Topmost = true;
            // Converts the icon resource's native HICON handle into a WPF BitmapSource, since
            // Window.Icon takes an ImageSource rather than a Drawing icon.
            Icon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(Properties.Resources.FlickKeyboard_ver5.Handle,
                                                            System.Windows.Int32Rect.Empty,
                                                            System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            //イベント登録
            Loaded += new System.Windows.RoutedEventHandler(this.MainWindow_Loaded);
            Closed += new System.EventHandler(this.MainWindow_Closed);
            MouseEnter += new System.Windows.Input.MouseEventHandler(this.MainWindow_MouseEnter);
            MouseLeave += new System.Windows.Input.MouseEventHandler(this.MainWindow_MouseLeave);
            TouchEnter += new System.EventHandler<System.Windows.Input.TouchEventArgs>(this.MainWindow_TouchEnter);
            TouchLeave += new System.EventHandler<System.Windows.Input.TouchEventArgs>(this.MainWindow_TouchLeave);
            SizeChanged += new System.Windows.SizeChangedEventHandler(this.MainWindow_SizeChanged);
            // The canvas handles presses on empty areas itself; shapes and text added by
            // Keyboard_Update get the same press and release handlers one by one, while MouseMove
            // is attached only to the canvas, so all drags are tracked at canvas level.
            keyboard.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.Keyboard_MouseDown);
            keyboard.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.Keyboard_MouseUp);
            keyboard.MouseMove += new System.Windows.Input.MouseEventHandler(this.Keyboard_MouseMove);
            keyboard.TouchDown += new System.EventHandler<System.Windows.Input.TouchEventArgs>(this.Keyboard_TouchDown);
            keyboard.TouchUp += new System.EventHandler<System.Windows.Input.TouchEventArgs>(this.Keyboard_TouchUp);
        }

        //クリックしてもアクティブにならないウィンドウにする
        protected void MainWindow_Loaded(object sender, System.EventArgs e)
        {
            // HwndSource.FromVisual finds a native window only after the WPF window has been
            // created on screen, which is why this runs in Loaded and not in the constructor.
            System.Windows.Interop.HwndSource source = (System.Windows.Interop.HwndSource)System.Windows.Interop.HwndSource.FromVisual(this);
            IntPtr hwnd = source.Handle;
            NotActiveWindow.SetNotActiveWindow(hwnd);
        }
        //画面が閉じられるときの処理
        protected void MainWindow_Closed(object sender, EventArgs e)
        {
            //Size or Position変更中ならば終了時、変更前のモードに戻しておく
            if (mode.Mode == "size" || mode.Mode == "position")
            {
                // size and position are temporary modes entered from the buttons; restoring
                // PreMode keeps them from being saved as the startup mode.
                mode.ChangePreMode();
            }
            //Setting画面を最小化中であったら、設定画面を終了
            if (showSettingWindow == true)
            {
                // Closes the companion settings window too, so it does not stay open after the
                // keyboard is gone.
                showSettingWindow = false;
                settingWindow.Close();
            }
            //プログラム異常時の対応条件
            if (Height < 300) { Height = 300; }
            // Clamps a very small window to at least 300 high and 200 wide, so the size saved
            // below and read back by the constructor on the next start is usable.
            if (Width < 200) { Width = 200; }

            //プログラムを閉じる際の情報をプロパティに保存する
            Properties.Settings.Default.mode = mode.Mode;
            Properties.Settings.Default.preMode = mode.PreMode;
            Properties.Settings.Default.colorTheme = mode.ColorTheme;
            Properties.Settings.Default.startX = mode.StartX;
            Properties.Settings.Default.startY = mode.StartY;
            Properties.Settings.Default.size = mode.Size;
            Properties.Settings.Default.flickSense = mode.FlickSense;
            Properties.Settings.Default.clickSound = mode.ClickSound;
            Properties.Settings.Default.autoStart = mode.AutoStart;
            Properties.Settings.Default.moveTouchPopup = mode.MoveTouchPopup;
            Properties.Settings.Default.isAlwaysOpacity = mode.IsAlwaysOpacity;
            Properties.Settings.Default.rightClick0_keyString = mode.RightClick[0].KeyString;
            Properties.Settings.Default.rightClick1_keyString = mode.RightClick[1].KeyString;
            Properties.Settings.Default.rightClick2_keyString = mode.RightClick[2].KeyString;
            Properties.Settings.Default.rightClick3_keyString = mode.RightClick[3].KeyString;
            Properties.Settings.Default.rightClick4_keyString = mode.RightClick[4].KeyString;
            Properties.Settings.Default.leftRightClick0_keyString = mode.LeftRightClick[0].KeyString;
            Properties.Settings.Default.leftRightClick1_keyString = mode.LeftRightClick[1].KeyString;
            Properties.Settings.Default.leftRightClick2_keyString = mode.LeftRightClick[2].KeyString;
            Properties.Settings.Default.leftRightClick3_keyString = mode.LeftRightClick[3].KeyString;
            Properties.Settings.Default.leftRightClick4_keyString = mode.LeftRightClick[4].KeyString;
            // Height and Width are stored as ints, so any fractional size is truncated.
            Properties.Settings.Default.windowHeight = (int)Height;
            Properties.Settings.Default.windowWidth = (int)Width;
            Properties.Settings.Default.opacity = mode.Opacity;
            Properties.Settings.Default.moveTouchPosX = mode.MoveTouchPosition.X;
            Properties.Settings.Default.moveTouchPosY = mode.MoveTouchPosition.Y;
            // Save persists the values assigned above; without it they would last only for this
            // process.
            Properties.Settings.Default.Save();
        }

        //不透過が必要な場面の時の処理
        protected void MainWindow_MouseEnter(object sender, EventArgs e)
        {
            // While the pointer is over the window it is drawn fully opaque unless IsAlwaysOpacity
            // asks to keep mode.Opacity at all times.
            if (mode.IsAlwaysOpacity == true) { Opacity = mode.Opacity; }
            else { Opacity = 1.0; }
            // Runs the IME check on every entry, before any key on the keyboard can be pressed.
            ChangeImeState();
        }

        //不透過が不要な場面の時の処理
        protected void MainWindow_MouseLeave(object sender, EventArgs e)
        {
            // Leaving always returns to mode.Opacity, whatever IsAlwaysOpacity says.
            Opacity = mode.Opacity;
        }
        /// <summary>
        /// Touch counterpart of MainWindow_MouseEnter with the same opacity rule and IME check.
        /// </summary>
        protected void MainWindow_TouchEnter(object sender, TouchEventArgs e)
        {
            if (mode.IsAlwaysOpacity == true) { Opacity = mode.Opacity; }
            else { Opacity = 1.0; }
            ChangeImeState();
        }

        protected void MainWindow_TouchLeave(object sender, TouchEventArgs e)
        {
            Opacity = mode.Opacity;
        }

        //onSizeChangedイベント利用してキーボードサイズを調整する
        protected void MainWindow_SizeChanged(object sender, EventArgs e)
        {
            // Ignores sizes below 100 in either dimension, so the subtractions below stay
            // positive; for example a render size of 500 wide by 300 high gives a canvas of 480 by
            // 249.
            if (Height < 100 || Width < 100) { return; }
            keyboard.Height = RenderSize.Height - 51;
            keyboard.Width = RenderSize.Width - 20;
        }
        #endregion form表示

        #region 小さい、閉じるボタン
        //最小化ボタン
        protected void MiniButton_Click(object sender, RoutedEventArgs e)
        {
            //最小化
            WindowState = WindowState.Minimized;
        }
        //最大化ボタン
        protected void MaxButton_Click(object sender, RoutedEventArgs e)
        {
            //最大化
            if (WindowState.Equals(WindowState.Normal))
            {
                // Toggles between Normal and Maximized; a Minimized state matches neither branch
                // and is left unchanged.
                WindowState = WindowState.Maximized;
            }
            //元の大きさ
            else if (WindowState.Equals(WindowState.Maximized))
            {
                WindowState = WindowState.Normal;
            }
        }

        //閉じるボタンをクリックした際の処理
        protected void CloseButton_Click(System.Object sender, RoutedEventArgs e)
        {
            // Close raises Closed, where the settings are saved and the settings window is shut.
            Close();
        }

        //sizeボタン
        protected void SizeButton_Click(System.Object sender, RoutedEventArgs e)
        {
            // Enters the temporary size mode; the next press and drag on the canvas resizes the
            // cells, and Keyboard_MouseUp or Keyboard_TouchUp leaves it again through
            // mode.ChangePreMode.
            mode.ChangeMode("size");
            Keyboard_Update();
        }

        //positionボタン
        protected void PositionButton_Click(System.Object sender, RoutedEventArgs e)
        {
            // Enters the temporary position mode; dragging then moves the grid origin, and the
            // release restores the previous mode.
            mode.ChangeMode("position");
            Keyboard_Update();
        }

        //settingボタン
        protected void SettingButton_Click(System.Object sender, RoutedEventArgs e)
        {
            // Only one SettingWindow is created at a time: a new one is built only while
            // showSettingWindow is false, and the public ShowSettingWindow property lets other
            // code clear the flag again. Activate runs in both cases, so a freshly created window
            // is also brought forward.
            if (showSettingWindow == false)
            {
                //設定画面を開く
                settingWindow = new SettingWindow(mode, this);
                settingWindow.Show();
                this.showSettingWindow = true;
            }
            //以前から設定画面を開いてたらウィンドウを前面に持ってくる
            settingWindow.Activate();
        }

        #endregion 小さい、閉じるボタン

        #region キーボード描画
        //キーボード描画の大元をセット
        protected void Keyboard_Update()
        {
            //キーボードをクリア
            keyboard.Children.Clear();
            //背景を描画
            PaintKeyboardBackGround();
            //線を描画
            PaintKeyboardLine();
            //mode内容によって描画を指定しキーボードを描画
            PaintKeyboardByMode();
            //ポップアップを描画
            if (isPopup == true) PaintPopup();
            //イベントハンドラを設定
            foreach (object obj in keyboard.Children)
            {
                // Handlers are attached here because the children were just recreated, so no
                // element is subscribed twice. GetType() compares exact types, and Line objects
                // get no handlers, so presses on grid lines reach only the canvas handler. A
                // Canvas draws later children on top, which is why the paint calls above run
                // background, lines, labels, popup in that order. TextBlocks also receive
                // designSetting.Font here, so the painters never set a font themselves.
                if (obj.GetType() == typeof(Ellipse))
                {
                    ((Shape)obj).MouseDown += new MouseButtonEventHandler(Keyboard_MouseDown);
                    ((Shape)obj).MouseUp += new MouseButtonEventHandler(Keyboard_MouseUp);
                    ((Shape)obj).TouchDown += new EventHandler<TouchEventArgs>(Keyboard_TouchDown);
                    ((Shape)obj).TouchUp += new EventHandler<TouchEventArgs>(Keyboard_TouchUp);
                }
                else if (obj.GetType() == typeof(Rectangle))
                {
                    ((Shape)obj).MouseDown += new MouseButtonEventHandler(Keyboard_MouseDown);
                    ((Shape)obj).MouseUp += new MouseButtonEventHandler(Keyboard_MouseUp);
                    ((Shape)obj).TouchDown += new EventHandler<TouchEventArgs>(Keyboard_TouchDown);
                    ((Shape)obj).TouchUp += new EventHandler<TouchEventArgs>(Keyboard_TouchUp);
                }
                else if (obj.GetType() == typeof(TextBlock))
                {
                    ((TextBlock)obj).FontFamily = new FontFamily(designSetting.Font);
                    ((TextBlock)obj).MouseDown += new MouseButtonEventHandler(Keyboard_MouseDown);
                    ((TextBlock)obj).MouseUp += new MouseButtonEventHandler(Keyboard_MouseUp);
                    ((TextBlock)obj).TouchDown += new EventHandler<TouchEventArgs>(Keyboard_TouchDown);
                    ((TextBlock)obj).TouchUp += new EventHandler<TouchEventArgs>(Keyboard_TouchUp);
                }
            }
        }

        //キーボードの色をDesignSettingにあわせて変更
        public void ColorTheme_Update()
        {
            // Refreshes the brushes for the theme first, because the repaint at the end reads
            // them.
            designSetting.DesignSettingUpdate(mode.ColorTheme);
            if (mode.ColorTheme.Equals("green"))
            {
                // Each known theme name selects one style from this window's Resources and applies
                // it to all three mode buttons; a theme other than green, blue, orange or gray
                // leaves the button styles as they were but still repaints.
                sizeButton.Style = (Style)this.Resources["ButtonStyleGreen"];
                positionButton.Style = (Style)this.Resources["ButtonStyleGreen"];
                settingButton.Style = (Style)this.Resources["ButtonStyleGreen"];
            }
            else if (mode.ColorTheme.Equals("blue"))
            {
                sizeButton.Style = (Style)this.Resources["ButtonStyleBlue"];
                positionButton.Style = (Style)this.Resources["ButtonStyleBlue"];
                settingButton.Style = (Style)this.Resources["ButtonStyleBlue"];
            }
            else if (mode.ColorTheme.Equals("orange"))
            {
                sizeButton.Style = (Style)this.Resources["ButtonStyleOrange"];
                positionButton.Style = (Style)this.Resources["ButtonStyleOrange"];
                settingButton.Style = (Style)this.Resources["ButtonStyleOrange"];
            }
            else if (mode.ColorTheme.Equals("gray"))
            {
                sizeButton.Style = (Style)this.Resources["ButtonStyleGray"];
                positionButton.Style = (Style)this.Resources["ButtonStyleGray"];
                settingButton.Style = (Style)this.Resources["ButtonStyleGray"];
            }

            // Repaints so the new brushes appear on every key, line and label.
            Keyboard_Update();
        }

        //キーボードクリックした際の処理
        protected void Keyboard_MouseDown(System.Object sender, MouseButtonEventArgs e)
        {
            // Skips the mouse event while a touch press is active, so a gesture started by
            // Keyboard_TouchDown is not processed again here.
            if (isTouch == true) return;

            //どこをクリックしたか保存
            clickedX = (int)e.GetPosition(keyboard).X;
            // The position is taken relative to the keyboard canvas, the same space the painters
            // and WhichPanelPressed use, whichever child raised the event.
            clickedY = (int)e.GetPosition(keyboard).Y;
            //クリック検知の重なり防止
            if (sender.GetType() == typeof(Ellipse) || sender.GetType() == typeof(Rectangle)
            || sender.GetType() == typeof(TextBlock))
            {
                // Shapes and text carry their own copy of this handler and the routed event then
                // bubbles to the canvas, which has it as well; marking it handled stops the second
                // run for the same press.
                e.Handled = true;
            }
            //sizeまたはposition中だったら
            if (mode.Mode == "size" || mode.Mode == "position")
            {
                // In size or position mode a press only records the start point and repaints; the
                // return skips mouse capture and all popup and input handling below.
                Keyboard_Update();
                return;
            }
            // Capturing the mouse keeps MouseMove and MouseUp arriving at the canvas when the drag
            // leaves a key or the window, until Keyboard_MouseUp releases it.
            keyboard.CaptureMouse();
            //処理判別
            if (hasRightClicked == true && e.LeftButton == MouseButtonState.Pressed)
            {
                // Chord: the right button was already down and the left is pressed now. Both chord
                // tests come before the single-button tests, because during a second press the
                // first button still reports Pressed and would otherwise match a single-button
                // branch. The popup then shows mode.LeftRightClick labels.
                isPopup = true;
                hasLeftClicked = true;
                keyBox.PopupIndex = 0;
                Keyboard_Update();
            }
            else if (hasLeftClicked == true && e.RightButton == MouseButtonState.Pressed)
            {
                // Mirror case: a left press is active and the right button goes down.
                // clickedX/clickedY were already replaced by this second press, so the chord popup
                // and its direction tests are centred where the second button went down.
                isPopup = true;
                hasRightClicked = true;
                keyBox.PopupIndex = 0;
                Keyboard_Update();
            }
            else if (e.MiddleButton == MouseButtonState.Pressed)
            {
                // A middle press opens a popup wherever the pointer is, without WhichPanelPressed,
                // and resets the centre-zone radius to mode.FlickSense.
                isPopup = true;
                hasMiddleClicked = true;
                middleFlickSense = mode.FlickSense;//マウスホイール押した時の基準点として、middleFlickSenseにmode.FlickSenseの初期値をいれる
                keyBox.PopupIndex = 0;
                // Panel 20 lies outside the 0-19 grid and is used only for middle-button presses
                // in this class; the drag code and PaintPopup read KeyContent at this index, so
                // that entry must exist.
                keyBox.PanelIndex = 20;
                Keyboard_Update();
            }
            else if (e.RightButton == MouseButtonState.Pressed)
            {
                // A right press alone shows the RightClick popup anywhere on the canvas and plays
                // the click sound; its choice is sent on release.
                isPopup = true;
                hasRightClicked = true;
                //効果音再生
                if (mode.ClickSound == true)
                {
                    // A new sound thread starts only when none exists or the last one has
                    // finished, so rapid presses do not start overlapping sound threads.
                    if (threadClickSound == null || threadClickSound.IsAlive == false)
                    {
                        threadClickSound = new Thread(new ThreadStart(ClickSound.PlaySound));
                        // The sound runs on its own thread, so the press handler returns without
                        // waiting for playback.
                        threadClickSound.Start();
                    }
                }
                keyBox.PopupIndex = 0;
                Keyboard_Update();
            }
            else
            {
                // Plain left press: WhichPanelPressed sets PanelIndex and isPopup from
                // clickedX/clickedY, and for panels 10 and 15 also switches the mode before this
                // press is drawn.
                hasLeftClicked = true;
                //どの場所クリックしたかをIndex化
                WhichPanelPressed();
                //効果音再生
                if (mode.ClickSound == true && (keyBox.PanelIndex >= 0 && keyBox.PanelIndex <= 19))
                {
                    // The sound plays only for presses inside the grid, PanelIndex 0-19, not for
                    // the outside value -1.
                    if (threadClickSound == null || threadClickSound.IsAlive == false)
                    {
                        threadClickSound = new Thread(new ThreadStart(ClickSound.PlaySound));
                        threadClickSound.Start();
                    }
                }
                // Every press starts at the centre direction; Keyboard_MouseMove changes
                // PopupIndex only once the pointer leaves the centre zone.
                keyBox.PopupIndex = 0;
                Keyboard_Update();
            }
        }

        //キーボードドラッグした際の処理
        protected void Keyboard_MouseMove(System.Object sender, MouseEventArgs e)
        {
            //クリックされた座標
            int x, y;
            // Reads the pointer in canvas coordinates, the same space as clickedX/clickedY, so
            // differences between them give the drag vector.
            x = (int)e.GetPosition(keyboard).X;
            y = (int)e.GetPosition(keyboard).Y;
            // startX/startY are local copies; in position mode the new origin is written back only
            // through mode.SetPosition.
            int startX = mode.StartX;
            int startY = mode.StartY;
            //mode.FlickSenseにより現在のキーボードサイズを除いた下限値
            int flickSense = mode.FlickSense;
            // Smallest raw cell size accepted in size mode; because tempSize must exceed 30 and 2
            // is added, the stored Size is at least 33.
            int lowLimit = 30;

            if (mode.Mode == "size")
            {
                //sizeをカーソル座標によって変更させる
                if (x > y)
                {
                    // The larger canvas coordinate picks the axis: when x > y the grid width
                    // follows the pointer, otherwise the height. The grid is 5 cells wide and 4
                    // tall, hence division by 5 here and by 4 below. Example: StartX 10, pointer
                    // at (260, 100): (260 - 10) / 5 = 50, above 30, so Size becomes 52.
                    if (x > startX)
                    {
                        //5分の1なのは横の長さがkeyboardの横の長さ分あるから
                        int tempSize = (x - startX) / 5;
                        if ((tempSize) > lowLimit) mode.Size = tempSize + 2;
                    }
                }
                else
                {
                    // Example: StartY 10, pointer at (100, 210): y is larger, (210 - 10) / 4 = 50,
                    // Size 52; a pointer at y = 120 gives 27, not above 30, so Size stays
                    // unchanged.
                    if (y > startY)
                    {
                        //4分の1なのは横の長さがkeyboardの横の長さ分あるから
                        int tempSize = (y - startY) / 4;
                        if ((tempSize) > lowLimit) mode.Size = tempSize + 2;
                    }
                }
                // Repaints on every move so the grid follows the pointer while resizing.
                Keyboard_Update();
            }
            else if (mode.Mode == "position")
            {
                //keyboardのstartX,startY情報へ座標情報を反映
                startX = x;
                startY = y;
                // SetPosition stores the new origin, which every painter and WhichPanelPressed
                // read on their next call.
                mode.SetPosition(startX, startY);
                Keyboard_Update();
            }
            else if (isPopup == true)
            {
                //どのパネルをドラッグしているか調べる
                if (hasRightClicked == true)
                {
                    // Right-button or chord popup: inside a circle of radius FlickSense around the
                    // press point the choice stays at the centre (0). Squared distances are
                    // compared, so no square root is needed.
                    if ((x - clickedX) * (x - clickedX) + (y - clickedY) * (y - clickedY) <= flickSense * flickSense)
                    {
                        keyBox.PopupIndex = 0;
                    }
                    else if (x + y <= clickedX + clickedY && y - x >= clickedY - clickedX)
                    {
                        // Outside that circle the two diagonals through the press point split the
                        // plane into four wedges. With dx = x - clickedX and dy = y - clickedY,
                        // left means dx + dy <= 0 and dy - dx >= 0, i.e. dx <= -|dy|. Example:
                        // FlickSense 30, press (100, 100), pointer (60, 110): dx -40, dy 10, 1700
                        // > 900, dx + dy = -30, dy - dx = 50, so left.
                        keyBox.PopupIndex = 1;//左
                    }
                    else if (x + y >= clickedX + clickedY && y - x <= clickedY - clickedX)
                    {
                        // Right means dx >= |dy|. On an exact diagonal two neighbouring tests both
                        // hold and the earlier test in this chain wins, e.g. dx = dy = -10 gives
                        // left, not up.
                        keyBox.PopupIndex = 3;//右
                    }
                    else if (x + y <= clickedX + clickedY && y - x <= clickedY - clickedX)
                    {
                        // Up means dy <= -|dx|; canvas y grows downward, so up is a smaller y.
                        keyBox.PopupIndex = 2;//上
                    }
                    else if (x + y >= clickedX + clickedY && y - x >= clickedY - clickedX)
                    {
                        // Down means dy >= |dx|.
                        keyBox.PopupIndex = 4;//下
                    }
                    else
                    {
                        keyBox.PopupIndex = 0;//基本0で4方向をドラッグした際もパネルが小さくならない
                    }
                    // Repainting on each move moves the highlighted circle in the popup to the
                    // current direction.
                    Keyboard_Update();
                }
                else if (hasLeftClicked == true)
                {
                    // The left-press popup uses the same wedges, but a direction is taken only
                    // when KeyContent[PanelIndex, direction, 0].KeyString is not empty; otherwise
                    // the chain continues, and away from a diagonal none of the later tests hold,
                    // so dragging toward an unlabelled direction keeps the centre selected.
                    if ((x - clickedX) * (x - clickedX) + (y - clickedY) * (y - clickedY) <= flickSense * flickSense)
                    {
                        keyBox.PopupIndex = 0;
                    }
                    else if (x + y <= clickedX + clickedY && y - x >= clickedY - clickedX
                    && keyBox.KeyContent[keyBox.PanelIndex, 1, 0].KeyString != "")
                    {
                        keyBox.PopupIndex = 1;//左
                    }
                    else if (x + y >= clickedX + clickedY && y - x <= clickedY - clickedX
                    && keyBox.KeyContent[keyBox.PanelIndex, 3, 0].KeyString != "")
                    {
                        keyBox.PopupIndex = 3;//右
                    }
                    else if (x + y <= clickedX + clickedY && y - x <= clickedY - clickedX
                    && keyBox.KeyContent[keyBox.PanelIndex, 2, 0].KeyString != "")
                    {
                        keyBox.PopupIndex = 2;//上
                    }
                    else if (x + y >= clickedX + clickedY && y - x >= clickedY - clickedX
                    && keyBox.KeyContent[keyBox.PanelIndex, 4, 0].KeyString != "")
                    {
                        keyBox.PopupIndex = 4;//下
                    }
                    else
                    {
                        keyBox.PopupIndex = 0;//基本0で4方向をドラッグした際もパネルが小さくならない
                    } Keyboard_Update();//2回球判定
                }
                else if (hasMiddleClicked == true)
                {
                    // Middle-button popup: the centre zone uses middleFlickSense instead of
                    // mode.FlickSense, and each direction also needs a non-empty label in that
                    // slot of panel 20.
                    if ((x - clickedX) * (x - clickedX) + (y - clickedY) * (y - clickedY)
                        <= middleFlickSense * middleFlickSense)
                    {
                        keyBox.PopupIndex = 0;
                    }
                    else if (x + y <= clickedX + clickedY && y - x >= clickedY - clickedX
                    && keyBox.KeyContent[keyBox.PanelIndex, 1, 0].KeyString != "")
                    {
                        keyBox.PopupIndex = 1;//左
                    }
                    else if (x + y >= clickedX + clickedY && y - x <= clickedY - clickedX
                    && keyBox.KeyContent[keyBox.PanelIndex, 3, 0].KeyString != "")
                    {
                        keyBox.PopupIndex = 3;//右
                    }
                    else if (x + y <= clickedX + clickedY && y - x <= clickedY - clickedX
                    && keyBox.KeyContent[keyBox.PanelIndex, 2, 0].KeyString != "")
                    {
                        keyBox.PopupIndex = 2;//上
                    }
                    else if (x + y >= clickedX + clickedY && y - x >= clickedY - clickedX
                    && keyBox.KeyContent[keyBox.PanelIndex, 4, 0].KeyString != "")
                    {
                        keyBox.PopupIndex = 4;//下
                    }
                    else
                    {
                        keyBox.PopupIndex = 0;//基本0で4方向をドラッグした際もパネルが小さくならない
                    }
                    Keyboard_Update();//2回球判定
                    if ((x + y) % 2 == 0)
                    {
                        // On moves whose x + y is even, the element in the current direction,
                        // component 0 only, is passed to AutoInput at once, so a middle drag keeps
                        // producing input while it continues and the release sends nothing.
                        autoInputRobot.AutoInput(keyBox.KeyContent[keyBox.PanelIndex, keyBox.PopupIndex, 0]);
                        //マウスホイールのみ感度調整
                        int the_length = (int)Math.Sqrt((x - clickedX) * (x - clickedX) + (y - clickedY) * (y - clickedY));
                        //マウスホイール押し込み後の最大感度の更新
                        if (the_length > middleFlickSense)
                        {
                            // middleFlickSense follows the farthest distance reached and drops to
                            // 20 once the pointer comes back within 20. Example: FlickSense 30,
                            // drag out to 45 gives radius 45, so at 40 the choice is the centre
                            // again; back at 10 the radius becomes 20. The new radius applies from
                            // the next move, since this move was already classified.
                            middleFlickSense = the_length;
                        }
                        //感度下線が20以下にならないように
                        else if (the_length < 20)
                        {
                            middleFlickSense = 20;
                        }
                    }
                }
            }
        }

        //離した際の処理
        protected void Keyboard_MouseUp(System.Object sender, MouseButtonEventArgs e)
        {
            // Skipped during touch for the same reason as in Keyboard_MouseDown.
            if (isTouch == true) return;
            //sizeまたはposition中だったら
            if (mode.Mode == "size" || mode.Mode == "position")
            {
                // Releasing ends size or position mode and restores the mode that was active
                // before it.
                mode.ChangePreMode();
                Keyboard_Update();
            }
            else
            {
                // Releases the capture taken on press before any input is sent.
                keyboard.ReleaseMouseCapture();
                if (hasRightClicked == true && hasLeftClicked == true)
                {
                    // Chord release sends LeftRightClick[PopupIndex], index 0-4. Both button flags
                    // are cleared together, so when the other button comes up later no branch
                    // matches and nothing more is sent.
                    isPopup = false; hasRightClicked = false; hasLeftClicked = false;
                    autoInputRobot.AutoInput(mode.LeftRightClick[keyBox.PopupIndex]);
                    Keyboard_Update();
                }
                else if (hasMiddleClicked == true)
                {
                    // A middle release only closes the popup; its input was already sent during
                    // the drag.
                    isPopup = false; hasMiddleClicked = false;
                    Keyboard_Update();
                }
                else if (hasRightClicked == true)
                {
                    isPopup = false; hasRightClicked = false;
                    // A right release sends RightClick[PopupIndex]; a release without dragging out
                    // of the centre zone sends entry 0.
                    autoInputRobot.AutoInput(mode.RightClick[keyBox.PopupIndex]);
                    Keyboard_Update();
                }
                else if (hasLeftClicked == true)
                {
                    // For panels without a flick popup (isPopup false: 10, 14, 15, 19) the
                    // direction is forced to the centre; otherwise the popup is closed here.
                    if (isPopup == false)
                    {
                        keyBox.PopupIndex = 0;
                    }
                    else
                    {
                        isPopup = false;
                    }
                    hasLeftClicked = false;
                    // A press outside the grid, PanelIndex -1, sends nothing and only repaints to
                    // clear the pressed look.
                    if (keyBox.PanelIndex < 0 || keyBox.PanelIndex > 19)
                    {
                        Keyboard_Update();
                    }
                    else
                    {
                        // Passes all four components stored for the selected panel and direction,
                        // KeyContent[panel, direction, 0..3], in one AutoInput call.
                        KeyBoxElement[] keyElements = new KeyBoxElement[4];
                        keyElements[0] = keyBox.KeyContent[keyBox.PanelIndex, keyBox.PopupIndex, 0];
                        keyElements[1] = keyBox.KeyContent[keyBox.PanelIndex, keyBox.PopupIndex, 1];
                        keyElements[2] = keyBox.KeyContent[keyBox.PanelIndex, keyBox.PopupIndex, 2];
                        keyElements[3] = keyBox.KeyContent[keyBox.PanelIndex, keyBox.PopupIndex, 3];
                        autoInputRobot.AutoInput(keyElements);
                        Keyboard_Update();
                    }
                }
            }
        }
        //keyboardTouchDown用処理
        protected void Keyboard_TouchDown(System.Object sender, TouchEventArgs e)
        {
            // Set first so the mouse press and release handlers skip this gesture until
            // Keyboard_TouchUp clears the flag.
            isTouch = true;

            //どこをクリックしたか保存
            //spポップアップ高さ調整のMoveTouchPositionプロパティは定数値にクリック位置を足し合わせてからClickedX, Yに格納
            clickedX = (int)e.GetTouchPoint(keyboard).Position.X + (int)mode.MoveTouchPosition.X;
            clickedY = (int)e.GetTouchPoint(keyboard).Position.Y + (int)mode.MoveTouchPosition.Y;
            //クリック検知の重なり防止
            if (sender.GetType() == typeof(Ellipse) || sender.GetType() == typeof(Rectangle)
            || sender.GetType() == typeof(TextBlock))
            {
                // Same bubbling guard as in Keyboard_MouseDown, so a touch on a key is handled
                // once.
                e.Handled = true;
            }
            //sizeまたはposition中だったら
            if (mode.Mode == "size" || mode.Mode == "position")
            {
                // Size and position modes only record the point and repaint here; the return skips
                // the left-press path below.
                Keyboard_Update();
                return;
            }
            // The mouse is captured for touch as well, and Keyboard_TouchUp releases it.
            keyboard.CaptureMouse();
            {
                // A touch always follows the plain left-press path; there is no chord, right or
                // middle equivalent for touch.
                hasLeftClicked = true;
                //どの場所クリックしたかをIndex化
                WhichPanelPressed();
                //効果音再生
                if (mode.ClickSound == true && (keyBox.PanelIndex >= 0 && keyBox.PanelIndex <= 19))
                {
                    if (threadClickSound == null || threadClickSound.IsAlive == false)
                    {
                        // Same single sound-thread rule as for mouse presses.
                        threadClickSound = new Thread(new ThreadStart(ClickSound.PlaySound));
                        threadClickSound.Start();
                    }
                }
                // Touch presses also start at the centre direction.
                keyBox.PopupIndex = 0;
                Keyboard_Update();
            }
        }

        //離した際の処理
        protected void Keyboard_TouchUp(System.Object sender, TouchEventArgs e)
        {
            // Cleared at the start, so the mouse handlers accept input again once this touch ends;
            // the rest repeats the left-press part of Keyboard_MouseUp.
            isTouch = false;
            //sizeまたはposition中だったら
            if (mode.Mode == "size" || mode.Mode == "position")
            {
                // Ends size or position mode exactly as a mouse release does.
                mode.ChangePreMode();
                Keyboard_Update();
            }
            else
            {
                // Releases the capture taken in Keyboard_TouchDown.
                keyboard.ReleaseMouseCapture();
                if (hasLeftClicked == true)
                {
                    if (isPopup == false)
                    {
                        keyBox.PopupIndex = 0;
                    }
                    else
                    {
                        isPopup = false;
                    }
                    hasLeftClicked = false;
                    // A touch outside the grid sends nothing and only repaints.
                    if (keyBox.PanelIndex < 0 || keyBox.PanelIndex > 19)
                    {
                        Keyboard_Update();
                    }
                    else
                    {
                        // Sends the four components of the chosen panel and direction, as on a
                        // left mouse release.
                        KeyBoxElement[] keyElements = new KeyBoxElement[4];
                        keyElements[0] = keyBox.KeyContent[keyBox.PanelIndex, keyBox.PopupIndex, 0];
                        keyElements[1] = keyBox.KeyContent[keyBox.PanelIndex, keyBox.PopupIndex, 1];
                        keyElements[2] = keyBox.KeyContent[keyBox.PanelIndex, keyBox.PopupIndex, 2];
                        keyElements[3] = keyBox.KeyContent[keyBox.PanelIndex, keyBox.PopupIndex, 3];
                        autoInputRobot.AutoInput(keyElements);
                        Keyboard_Update();
                    }
                }
            }
        }
        #endregion キーボード描画

        /// <summary>
        /// Finds the window with keyboard focus in the foreground application, sends a message to
        /// that window's default IME window and compares the reply with this keyboard's mode. A
        /// reply of 1 while the mode is english or ENGLISH, or any other reply while the mode is
        /// japanese, sends one 半/全 element through AutoInput; every other combination does nothing.
        /// </summary>
        private void ChangeImeState()
        {
            GUITHREADINFO gui_info = new GUITHREADINFO();
            // cbSize must hold the marshaled size of the structure before GetGUIThreadInfo is
            // called.
            gui_info.cbSize = Marshal.SizeOf(gui_info);
            GetGUIThreadInfo(0, ref gui_info);
            IntPtr hWndDefaultIme = ImmGetDefaultIMEWnd(gui_info.hwndFocus);

            // The message number, wParam 5 and lParam 0 go to the default IME window; only whether
            // the reply equals 1 is used below.
            int flg = SendMessage(hWndDefaultIme, 0x0283, 0x0005, 0);

            if (flg == 1)
            {
                // Both English layouts trigger the key only on a reply of 1.
                if (mode.Mode == "english" || mode.Mode == "ENGLISH")
                {
                    //テキストフィールドにフォーカスが当たってる時は半角英数モードにする。
                    autoInputRobot.AutoInput(new KeyBoxElement("半/全", false, KeyCodes.VK_IME));

                }
            }
            else
            {
                // The Japanese layout triggers the key on any reply other than 1.
                if (mode.Mode == "japanese")
                {
                    //spe日本語入力を入力画面で使用するとき、フォーカスが当たってない時は、入力状態を日本語入力のままにする
                    autoInputRobot.AutoInput(new KeyBoxElement("半/全", false, KeyCodes.VK_IME));
                }
            }
        }

        //キーボードの背景を描画
        private void PaintKeyboardBackGround()
        {
            int startX = mode.StartX;
            int startY = mode.StartY;
            int size = mode.Size;
            SolidColorBrush brush;
            // Draws 5 columns (i from StartX to StartX + 4*size) by 4 rows (j from StartY to
            // StartY + 3*size), 20 square cells; the loops use <= so the last column and row are
            // included. Example: StartX 10, size 60 gives column edges at 10, 70, 130, 190 and
            // 250.
            for (int i = startX; i <= startX + size * 4; i += size)
            {
                for (int j = startY; j <= startY + size * 3; j += size)
                {
                    Rectangle rectangle = new Rectangle();
                    rectangle.Height = size;
                    rectangle.Width = size;
                    Canvas.SetLeft(rectangle, i);
                    Canvas.SetTop(rectangle, j);
                    // The first and last columns are the dark control keys and the three middle
                    // columns are light. Only the dark cells of panels 0, 5, 10, 14, 15 and 19
                    // switch to the push colour, and only during a plain left press
                    // (hasLeftClicked without hasRightClicked); each test pairs the panel index
                    // with that panel's cell position.
                    if (i == startX || i == startX + size * 4)
                    {
                        //キーボード黒背景部分
                        if (hasLeftClicked == true && hasRightClicked == false && keyBox.PanelIndex == 0
                        && i == startX && j == startY)
                        {
                            brush = designSetting.KeyDarkPushColor;
                        }
                        else if (hasLeftClicked == true && hasRightClicked == false && keyBox.PanelIndex == 5
                        && i == startX && j == startY + size)
                        {
                            brush = designSetting.KeyDarkPushColor;
                        }
                        else if (hasLeftClicked == true && hasRightClicked == false && keyBox.PanelIndex == 10
                        && i == startX && j == startY + size * 2)
                        {
                            brush = designSetting.KeyDarkPushColor;
                        }
                        else if (hasLeftClicked == true && hasRightClicked == false && keyBox.PanelIndex == 14
                        && i == startX + size * 4 && j == startY + size * 2)
                        {
                            brush = designSetting.KeyDarkPushColor;
                        }
                        else if (hasLeftClicked == true && hasRightClicked == false && keyBox.PanelIndex == 15
                        && i == startX && j == startY + size * 3)
                        {
                            brush = designSetting.KeyDarkPushColor;
                        }
                        else if (hasLeftClicked == true && hasRightClicked == false && keyBox.PanelIndex == 19
                        && i == startX + size * 4 && j == startY + size * 3)
                        {
                            brush = designSetting.KeyDarkPushColor;
                        }
                        else
                        {
                            brush = designSetting.KeyDarkColor;
                        }
                        rectangle.Fill = brush;
                        keyboard.Children.Add(rectangle);
                    }
                    else
                    {
                        //白背景部分
                        brush = designSetting.KeyLightColor;
                        rectangle.Fill = brush;
                        keyboard.Children.Add(rectangle);
                    }
                }
            }
        }

        //横縦の線を描画
        private void PaintKeyboardLine()
        {
            int startX = mode.StartX;
            int startY = mode.StartY;
            int size = mode.Size;
            // Six vertical lines, the edges of 5 columns, span the full grid height of 4*size;
            // then five horizontal lines, the edges of 4 rows, span 5*size. They are added after
            // the cells, so they are drawn over them.
            for (int i = startX; i <= startX + size * 5; i += size)
            {
                Line lineVertical = new Line();
                lineVertical.X1 = i;
                lineVertical.Y1 = startY;
                lineVertical.X2 = i;
                lineVertical.Y2 = startY + size * 4;
                lineVertical.Stroke = designSetting.LineColor;
                lineVertical.StrokeThickness = 0.5;
                keyboard.Children.Add(lineVertical);
            }
            for (int j = startY; j <= startY + size * 4; j += size)
            {
                Line lineHorizontal = new Line();
                lineHorizontal.X1 = startX;
                lineHorizontal.Y1 = j;
                lineHorizontal.X2 = startX + size * 5;
                lineHorizontal.Y2 = j;
                lineHorizontal.Stroke = designSetting.LineColor;
                lineHorizontal.StrokeThickness = 0.5;
                keyboard.Children.Add(lineHorizontal);
            }
        }

        //mode内容によって描画を指定しキーボードを描画
        private void PaintKeyboardByMode()
        {
            // Chooses one label set from mode.Mode; a mode string other than the five handled here
            // draws no labels.
            int startX = mode.StartX;
            int startY = mode.StartY;
            int size = mode.Size;

            //english,japanese用文字列の描画
            if (mode.Mode == "english")
            {
                PaintEnglishModeText();
            }
            else if (mode.Mode == "ENGLISH")
            {
                PaintENGLISHModeText();
            }
            else if (mode.Mode == "japanese")
            {
                PaintJapaneseModeText();
            }

            //sizeまたはpositionに合わせて大きさを変える
            else if (mode.Mode == "size" || mode.Mode == "position")
            {
                //現在までのモードの色を保つ
                SolidColorBrush brush = new SolidColorBrush(Color.FromArgb(180, 255, 222, 173));
                // In size and position modes a translucent overlay of the whole 5×4 grid, with an
                // outlined border, marks the area being changed, and the PreMode labels are drawn
                // on top of it; an unknown PreMode falls back to the english labels.
                Rectangle rectangle = new Rectangle();
                rectangle.Height = size * 4;
                rectangle.Width = size * 5;
                Canvas.SetLeft(rectangle, startX);
                Canvas.SetTop(rectangle, startY);
                rectangle.Fill = brush;
                brush = new SolidColorBrush(Color.FromRgb(250, 128, 114));
                rectangle.Stroke = brush;
                keyboard.Children.Add(rectangle);
                if (mode.PreMode == "english")
                {
                    PaintEnglishModeText();
                }
                else if (mode.PreMode == "ENGLISH")
                {
                    PaintENGLISHModeText();
                }
                else if (mode.PreMode == "japanese")
                {
                    PaintJapaneseModeText();
                }
                else
                {
                    PaintEnglishModeText();
                }
            }
        }

        //modeがenglishの時の描画
        private void PaintEnglishModeText()
        {
            //文字表示調整
            int startX = mode.StartX - 3;
            // Labels sit a quarter cell into their cell: column c at size*(4c+1)/4 and row r at
            // size*(4r+3)/4, after shifting the origin by (-3, -17). The multiplication runs
            // before the integer division, so size 62 gives 62*3/4 = 46 rather than 62/4*3 = 45.
            int startY = mode.StartY - 17;
            int size = mode.Size;
            SolidColorBrush brush = designSetting.FontDarkColor;

            // The eight white labels fill the two dark columns: ←, →, あ, A down the left column
            // and, at size*17/4, BS, SP, TAB, ENT down the right column.
            TextBlock text = new TextBlock();
            text.Text = "←";
            // Font sizes grow with the cell: at size 60 the arrows use 8 + 20 = 28, the other
            // white labels 2 + 20 = 22 and the letter groups below 3 + 15 = 18.
            text.FontSize = 8 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "BS";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "→";
            text.FontSize = 8 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "SP";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "あ";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "TAB";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "A";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "ENT";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            // The letter-group labels use a second origin shift of (-5, -22) plus small per-label
            // pixel nudges, and are drawn in FontDarkColor instead of white.
            startX = mode.StartX - 5;
            startY = mode.StartY - 22;
            text = new TextBlock();
            text.Text = ":@/_";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4 - 2);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "abc";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4 + 3);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "def";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4 + 3);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "ghi";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4 + 3);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "jkl";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4 + 3);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "mno";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4 + 1);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "pqrs";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "tuv";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4 + 3);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "wxyz";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "a⇔A";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "-+*=";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = ".,?!'";
            text.FontSize = 3 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);
        }

        //modeがENGLISHの時の描画
        private void PaintENGLISHModeText()
        {
            //文字列表示調整
            int startX = mode.StartX - 3;
            // Same grid positions as PaintEnglishModeText, but with upper-case letter groups, a on
            // the bottom-left key instead of A, one origin shift of (-3, -17) for every label, and
            // mostly smaller letter fonts of 1 + size/4.
            int startY = mode.StartY - 17;
            int size = mode.Size;
            SolidColorBrush brush = designSetting.FontDarkColor;

            TextBlock text = new TextBlock();
            text.Text = "←";
            text.FontSize = 8 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "BS";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "→";
            text.FontSize = 8 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "SP";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "あ";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "TAB";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "a";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "ENT";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = ":@/_";
            text.FontSize = 2 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "ABC";
            text.FontSize = 1 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "DEF";
            text.FontSize = 1 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "GHI";
            text.FontSize = 1 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "JKL";
            text.FontSize = 1 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "MNO";
            text.FontSize = 1 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "PQRS";
            text.FontSize = 1 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "TUV";
            text.FontSize = 1 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "WXYZ";
            text.FontSize = 1 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4 - 2);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "a⇔A";
            text.FontSize = 1 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "-+*=";
            text.FontSize = 2 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = ".,?!'";
            text.FontSize = 2 + size / 4;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);
        }

        //modeがjapaneseの時の描画
        private void PaintJapaneseModeText()
        {
            // Differs from the English layouts in the left column (row 2 shows a, row 3 A), the
            // kana labels of 3 + size/3, and the bottom row, where only columns 1 to 3 carry
            // labels, with わ in column 2 and the punctuation key at size*12/4 + 4.
            int startX = mode.StartX - 3;
            int startY = mode.StartY - 17;
            int size = mode.Size;
            SolidColorBrush brush = designSetting.FontDarkColor;

            //文字列表示調整
            TextBlock text = new TextBlock();
            text.Text = "←";
            text.FontSize = 8 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "BS";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "→";
            text.FontSize = 8 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "SP";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "a";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "TAB";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "A";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "ENT";
            text.FontSize = 2 + size / 3;
            text.Foreground = Brushes.White;
            Canvas.SetLeft(text, startX + size * 17 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "あ";
            text.FontSize = 3 + size / 3;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "か";
            text.FontSize = 3 + size / 3;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "さ";
            text.FontSize = 3 + size / 3;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4);
            Canvas.SetTop(text, startY + size * 3 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "た";
            text.FontSize = 3 + size / 3;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "な";
            text.FontSize = 3 + size / 3;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "は";
            text.FontSize = 3 + size / 3;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4);
            Canvas.SetTop(text, startY + size * 7 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "ま";
            text.FontSize = 3 + size / 3;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "や";
            text.FontSize = 3 + size / 3;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "ら";
            text.FontSize = 3 + size / 3;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 13 / 4);
            Canvas.SetTop(text, startY + size * 11 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "わ";
            text.FontSize = 3 + size / 3;
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 9 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.Text = "゛゜小";
            // The two multi-glyph keys use size/3 with no added constant so several glyphs fit in
            // one cell; at size 60 that is 20 against 23 for a single kana.
            text.FontSize = (size / 3);
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 5 / 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);

            text = new TextBlock();
            text.FontSize = (size / 3);
            text.Text = "。、?!";
            text.FontSize = (size / 3);
            text.Foreground = brush;
            Canvas.SetLeft(text, startX + size * 12 / 4 + 4);
            Canvas.SetTop(text, startY + size * 15 / 4);
            keyboard.Children.Add(text);
        }

        //ポップアップ部分を描画
        void PaintPopup()
        {
            // The popup is centred on the press point; for touch with MoveTouchPopup on it is
            // shifted by (movePopupX, movePopupY), only on screen, while the direction tests in
            // Keyboard_MouseMove still measure from clickedX/clickedY.
            int x = clickedX;
            int y = clickedY;
            if (isTouch == true && mode.MoveTouchPopup == true)
            {
                x += movePopupX; y += movePopupY;
            }
            SolidColorBrush lineColor = designSetting.LineColor;
            SolidColorBrush brush = designSetting.KeyPopColor;
            // A 140-wide circle centred on (x, y) forms the backdrop; the 40-wide direction
            // circles are centred on (x, y) and 50 away in each direction, with top-left corners
            // at y-70 for up, y+30 for down, x-70 for left and x+30 for right. Example: press
            // (200, 150) puts the left circle's centre at (150, 150).
            Ellipse ellipse = new Ellipse();
            Canvas.SetLeft(ellipse, x - 70);
            Canvas.SetTop(ellipse, y - 70);
            ellipse.Height = 140;
            ellipse.Width = 140;
            ellipse.Fill = brush;
            ellipse.Stroke = lineColor;
            keyboard.Children.Add(ellipse);

            ellipse = new Ellipse();
            Canvas.SetLeft(ellipse, x - 20);
            Canvas.SetTop(ellipse, y - 20);
            ellipse.Height = 40;
            ellipse.Width = 40;
            ellipse.Fill = brush;
            ellipse.Stroke = lineColor;
            keyboard.Children.Add(ellipse);

            ellipse = new Ellipse();
            Canvas.SetLeft(ellipse, x - 20);
            Canvas.SetTop(ellipse, y - 70);
            ellipse.Height = 40;
            ellipse.Width = 40;
            ellipse.Fill = brush;
            ellipse.Stroke = lineColor;
            keyboard.Children.Add(ellipse);
            // The down circle is left out only during a plain left press (hasLeftClicked, not
            // hasRightClicked) in japanese mode on panels 16, 17 or 18; each bracketed term is
            // false only for one of those panels.
            if ((hasLeftClicked == false || hasRightClicked == true || !mode.Mode.Equals("japanese")
                || keyBox.PanelIndex != 16) &&
                (hasLeftClicked == false || hasRightClicked == true || !mode.Mode.Equals("japanese")
                || keyBox.PanelIndex != 17) &&
                (hasLeftClicked == false || hasRightClicked == true || !mode.Mode.Equals("japanese")
                || keyBox.PanelIndex != 18))
            {
                ellipse = new Ellipse();
                Canvas.SetLeft(ellipse, x - 20);
                Canvas.SetTop(ellipse, y + 30);
                ellipse.Height = 40;
                ellipse.Width = 40;
                ellipse.Fill = brush;
                ellipse.Stroke = lineColor;
                keyboard.Children.Add(ellipse);
            }

            ellipse = new Ellipse();
            Canvas.SetLeft(ellipse, x - 70);
            Canvas.SetTop(ellipse, y - 20);
            ellipse.Height = 40;
            ellipse.Width = 40;
            ellipse.Fill = brush;
            ellipse.Stroke = lineColor;
            keyboard.Children.Add(ellipse);

            ellipse = new Ellipse();
            Canvas.SetLeft(ellipse, x + 30);
            Canvas.SetTop(ellipse, y - 20);
            ellipse.Height = 40;
            ellipse.Width = 40;
            ellipse.Fill = brush;
            ellipse.Stroke = lineColor;
            keyboard.Children.Add(ellipse);

            // The focus circle for PopupIndex is added after the plain circles, so it covers its
            // plain twin in KeyPopFocusColor; the mapping is 0 centre, 1 left, 2 up, 3 right, 4
            // down, and an index outside 0-4 adds no focus circle.
            brush = designSetting.KeyPopFocusColor;
            //ポップアップ部分でフリック先を色付け
            switch (keyBox.PopupIndex)
            {
                case 0:
                    ellipse = new Ellipse();
                    ellipse.Fill = brush;
                    ellipse.Stroke = lineColor;
                    Canvas.SetLeft(ellipse, x - 20);
                    Canvas.SetTop(ellipse, y - 20);
                    ellipse.Height = 40;
                    ellipse.Width = 40;
                    keyboard.Children.Add(ellipse);
                    break;
                case 1:
                    ellipse = new Ellipse();
                    ellipse.Fill = brush;
                    ellipse.Stroke = lineColor;
                    Canvas.SetLeft(ellipse, x - 70);
                    Canvas.SetTop(ellipse, y - 20);
                    ellipse.Height = 40;
                    ellipse.Width = 40;
                    keyboard.Children.Add(ellipse);
                    break;
                case 2:
                    ellipse = new Ellipse();
                    ellipse.Fill = brush;
                    ellipse.Stroke = lineColor;
                    Canvas.SetLeft(ellipse, x - 20);
                    Canvas.SetTop(ellipse, y - 70);
                    ellipse.Height = 40;
                    ellipse.Width = 40;
                    keyboard.Children.Add(ellipse);
                    break;
                case 3:
                    ellipse = new Ellipse();
                    ellipse.Fill = brush;
                    ellipse.Stroke = lineColor;
                    Canvas.SetLeft(ellipse, x + 30);
                    Canvas.SetTop(ellipse, y - 20);
                    ellipse.Height = 40;
                    ellipse.Width = 40;
                    keyboard.Children.Add(ellipse);
                    break;
                case 4:
                    ellipse = new Ellipse();
                    ellipse.Fill = brush;
                    ellipse.Stroke = lineColor;
                    Canvas.SetLeft(ellipse, x - 20);
                    Canvas.SetTop(ellipse, y + 30);
                    ellipse.Height = 40;
                    ellipse.Width = 40;
                    keyboard.Children.Add(ellipse);
                    break;
            }

            // Labels come from mode.LeftRightClick for a chord, mode.RightClick for a right press,
            // and otherwise from keyBox.KeyContent[PanelIndex, direction, 0], which also covers a
            // middle press on panel 20. In every branch the text uses FontDarkColor, held in the
            // reused lineColor variable.
            if (hasRightClicked == true && hasLeftClicked == true)
            {
                //上部分から
                lineColor = designSetting.FontDarkColor;
                TextBlock text = new TextBlock();
                text.Text = mode.LeftRightClick[0].KeyString;
                text.Foreground = lineColor;
                text.FontSize = 18;
                Canvas.SetLeft(text, x - 17);
                Canvas.SetTop(text, y - 12);
                keyboard.Children.Add(text);

                text = new TextBlock();
                text.Text = mode.LeftRightClick[1].KeyString;
                text.Foreground = lineColor;
                text.FontSize = 11;
                Canvas.SetLeft(text, x - 66);
                Canvas.SetTop(text, y - 12);
                keyboard.Children.Add(text);

                text = new TextBlock();
                text.Text = mode.LeftRightClick[2].KeyString;
                text.Foreground = lineColor;
                text.FontSize = 11;
                Canvas.SetLeft(text, x - 19);
                Canvas.SetTop(text, y - 60);
                keyboard.Children.Add(text);

                text = new TextBlock();
                text.Text = mode.LeftRightClick[3].KeyString;
                text.Foreground = lineColor;
                text.FontSize = 11;
                Canvas.SetLeft(text, x + 32);
                Canvas.SetTop(text, y - 12);
                keyboard.Children.Add(text);

                text = new TextBlock();
                text.Text = mode.LeftRightClick[4].KeyString;
                text.Foreground = lineColor;
                text.FontSize = 11;
                Canvas.SetLeft(text, x - 19);
                Canvas.SetTop(text, y + 44);
                keyboard.Children.Add(text);
            }
            else if (hasRightClicked == true)
            {
                // Right-press labels use 16 points for all five slots, with the same positions as
                // the chord labels.
                lineColor = designSetting.FontDarkColor;
                TextBlock text = new TextBlock();
                text.Text = mode.RightClick[0].KeyString;
                text.Foreground = lineColor;
                text.FontSize = 16;
                Canvas.SetLeft(text, x - 17);
                Canvas.SetTop(text, y - 12);
                keyboard.Children.Add(text);

                text = new TextBlock();
                text.Text = mode.RightClick[1].KeyString;
                text.Foreground = lineColor;
                text.FontSize = 16;
                Canvas.SetLeft(text, x - 66);
                Canvas.SetTop(text, y - 12);
                keyboard.Children.Add(text);

                text = new TextBlock();
                text.Text = mode.RightClick[2].KeyString;
                text.Foreground = lineColor;
                text.FontSize = 16;
                Canvas.SetLeft(text, x - 19);
                Canvas.SetTop(text, y - 60);
                keyboard.Children.Add(text);

                text = new TextBlock();
                text.Text = mode.RightClick[3].KeyString;
                text.Foreground = lineColor;
                text.FontSize = 16;
                Canvas.SetLeft(text, x + 32);
                Canvas.SetTop(text, y - 12);
                keyboard.Children.Add(text);

                text = new TextBlock();
                text.Text = mode.RightClick[4].KeyString;
                text.Foreground = lineColor;
                text.FontSize = 16;
                Canvas.SetLeft(text, x - 19);
                Canvas.SetTop(text, y + 44);
                keyboard.Children.Add(text);
            }
            else
            {
                //ポップアップ部分に文字を描画
                lineColor = designSetting.FontDarkColor;
                // Panels 4 and 9 get their own sizes and offsets; every other panel, including the
                // middle-button panel 20, uses the per-mode layout below.
                if (keyBox.PanelIndex == 4)
                {
                    TextBlock text = new TextBlock();
                    text.Text = keyBox.KeyContent[keyBox.PanelIndex, 0, 0].KeyString;
                    text.Foreground = lineColor;
                    text.FontSize = 20;
                    Canvas.SetLeft(text, x - 17);
                    Canvas.SetTop(text, y - 12);
                    keyboard.Children.Add(text);

                    text = new TextBlock();
                    text.Text = keyBox.KeyContent[keyBox.PanelIndex, 1, 0].KeyString;
                    text.Foreground = lineColor;
                    text.FontSize = 20;
                    Canvas.SetLeft(text, x - 66);
                    Canvas.SetTop(text, y - 12);
                    keyboard.Children.Add(text);

                    text = new TextBlock();
                    text.Text = keyBox.KeyContent[keyBox.PanelIndex, 3, 0].KeyString;
                    text.Foreground = lineColor;
                    text.FontSize = 20;
                    Canvas.SetLeft(text, x + 32);
                    Canvas.SetTop(text, y - 12);
                    keyboard.Children.Add(text);

                    text = new TextBlock();
                    text.Text = keyBox.KeyContent[keyBox.PanelIndex, 2, 0].KeyString;
                    text.Foreground = lineColor;
                    text.FontSize = 16;
                    Canvas.SetLeft(text, x - 19);
                    Canvas.SetTop(text, y - 60);
                    keyboard.Children.Add(text);

                    text = new TextBlock();
                    text.Text = keyBox.KeyContent[keyBox.PanelIndex, 4, 0].KeyString;
                    text.Foreground = lineColor;
                    text.FontSize = 16;
                    Canvas.SetLeft(text, x - 19);
                    Canvas.SetTop(text, y + 40);
                    keyboard.Children.Add(text);
                }
                //sp
                else if (keyBox.PanelIndex == 9)
                {
                    TextBlock text = new TextBlock();
                    text.Text = keyBox.KeyContent[keyBox.PanelIndex, 0, 0].KeyString;
                    text.Foreground = lineColor;
                    text.FontSize = 17;
                    Canvas.SetLeft(text, x - 13);
                    Canvas.SetTop(text, y - 10);
                    keyboard.Children.Add(text);

                    text = new TextBlock();
                    text.Text = keyBox.KeyContent[keyBox.PanelIndex, 1, 0].KeyString;
                    text.Foreground = lineColor;
                    text.FontSize = 12;
                    Canvas.SetLeft(text, x - 70);
                    Canvas.SetTop(text, y - 10);
                    keyboard.Children.Add(text);

                    text = new TextBlock();
                    text.Text = keyBox.KeyContent[keyBox.PanelIndex, 2, 0].KeyString;
                    text.Foreground = lineColor;
                    text.FontSize = 12;
                    Canvas.SetLeft(text, x - 19);
                    Canvas.SetTop(text, y - 60);
                    keyboard.Children.Add(text);

                    text = new TextBlock();
                    text.Text = keyBox.KeyContent[keyBox.PanelIndex, 3, 0].KeyString;
                    text.Foreground = lineColor;
                    text.FontSize = 12;
                    Canvas.SetLeft(text, x + 32);
                    Canvas.SetTop(text, y - 10);
                    keyboard.Children.Add(text);

                    text = new TextBlock();
                    text.Text = keyBox.KeyContent[keyBox.PanelIndex, 4, 0].KeyString;
                    text.Foreground = lineColor;
                    text.FontSize = 12;
                    Canvas.SetLeft(text, x - 21);
                    Canvas.SetTop(text, y + 42);
                    keyboard.Children.Add(text);
                }
                //普通パネル
                else
                {
                    //日本語キーボード(ポップアップ部分に上記文字色より濃い文字)
                    if (mode.Mode == "japanese")
                    {
                        TextBlock text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 0, 0].KeyString;
                        text.Foreground = lineColor;
                        // Only the centre slot checks for ゛゜小, drawing it at 12 points with its
                        // own offset, while single kana use 28.
                        if (text.Text == "゛゜小")
                        {
                            text.FontSize = 12;
                            Canvas.SetLeft(text, x - 14);
                            Canvas.SetTop(text, y - 7);
                        }
                        else
                        {
                            text.FontSize = 28;
                            Canvas.SetLeft(text, x - 12);
                            Canvas.SetTop(text, y - 19);
                        }
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 1, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 62);
                        Canvas.SetTop(text, y - 19);
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 2, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 12);
                        Canvas.SetTop(text, y - 69);
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 3, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x + 38);
                        Canvas.SetTop(text, y - 19);
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 4, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 12);
                        Canvas.SetTop(text, y + 30);
                        keyboard.Children.Add(text);
                    }
                    else if (mode.Mode == "ENGLISH")
                    {
                        TextBlock text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 0, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 10);
                        Canvas.SetTop(text, y - 18);
                        // The a⇔A label in the centre is drawn at 14 points instead of 28 and
                        // moved to x-16, y-10 so it sits inside the 40-unit circle.
                        if (text.Text == "a⇔A")
                        {
                            text.FontSize = 14;
                            Canvas.SetLeft(text, x - 16);
                            Canvas.SetTop(text, y - 10);
                        }
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 1, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 62);
                        Canvas.SetTop(text, y - 18);
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 2, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 10);
                        Canvas.SetTop(text, y - 69);
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 3, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x + 40);
                        Canvas.SetTop(text, y - 18);
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 4, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 10);
                        Canvas.SetTop(text, y + 33);
                        keyboard.Children.Add(text);
                    }
                    //englishモード
                    else if (mode.Mode == "english")
                    {
                        // Same as the ENGLISH layout except that the centre, left, right and down
                        // labels sit 2 units higher and the up label 2 units further right.
                        TextBlock text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 0, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 10);
                        Canvas.SetTop(text, y - 20);
                        if (text.Text == "a⇔A")
                        {
                            text.FontSize = 14;
                            Canvas.SetLeft(text, x - 16);
                            Canvas.SetTop(text, y - 10);
                        }
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 1, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 62);
                        Canvas.SetTop(text, y - 20);
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 2, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 8);
                        Canvas.SetTop(text, y - 69);
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 3, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x + 40);
                        Canvas.SetTop(text, y - 20);
                        keyboard.Children.Add(text);

                        text = new TextBlock();
                        text.Text = keyBox.KeyContent[keyBox.PanelIndex, 4, 0].KeyString;
                        text.Foreground = lineColor;
                        text.FontSize = 28;
                        Canvas.SetLeft(text, x - 10);
                        Canvas.SetTop(text, y + 31);
                        keyboard.Children.Add(text);
                    }
                }
            }
        }

        //どのパネルがクリックされたかを判定
        private void WhichPanelPressed()
        {
            // Maps the press point to panel index row*5 + column over the 5×4 grid. Example:
            // StartX = StartY = 10, size 60, press (200, 100): column 3 (190-250), row 1 (70-130),
            // panel 8. Both range ends are inclusive and the tests run in index order, so a point
            // on a shared edge goes to the lower index: (75, 130) gives panel 6, not 11. A point
            // outside the grid gives -1.
            int startX = mode.StartX;
            int startY = mode.StartY;
            int size = mode.Size;
            //1つ目
            if (clickedX >= startX && clickedX <= (startX + size) 
            && clickedY >= startY && clickedY <= (startY + size))
            {
                keyBox.PanelIndex = 0;
            }
            //2つ目
            else if (clickedX >= (startX + size) && clickedX <= (startX + size * 2)
            && clickedY >= startY && clickedY <= (startY + size))
            {
                keyBox.PanelIndex = 1;
            }
            //3つ目
            else if (clickedX >= (startX + size * 2) && clickedX <= (startX + size * 3)
            && clickedY >= startY && clickedY <= (startY + size))
            {
                keyBox.PanelIndex = 2;
            }
            //4つ目
            else if (clickedX >= (startX + size * 3) && clickedX <= (startX + size * 4)
            && clickedY >= startY && clickedY <= (startY + size))
            {
                keyBox.PanelIndex = 3;
            }
            //5つ目
            else if (clickedX >= (startX + size * 4) && clickedX <= (startX + size * 5)
            && clickedY >= startY && clickedY <= (startY + size))
            {
                keyBox.PanelIndex = 4;
            }
            //6つ目
            else if (clickedX >= (startX) && clickedX <= (startX + size)
            && clickedY >= (startY + size) && clickedY <= (startY + size * 2))
            {
                keyBox.PanelIndex = 5;
            }
            //7つ目
            else if (clickedX >= (startX + size) && clickedX <= (startX + size * 2)
            && clickedY >= (startY + size) && clickedY <= (startY + size * 2))
            {
                keyBox.PanelIndex = 6;
            }
            //8つ目
            else if (clickedX >= (startX + size * 2) && clickedX <= (startX + size * 3)
            && clickedY >= (startY + size) && clickedY <= (startY + size * 2))
            {
                keyBox.PanelIndex = 7;
            }
            //9つ目
            else if (clickedX >= (startX + size * 3) && clickedX <= (startX + size * 4)
            && clickedY >= (startY + size) && clickedY <= (startY + size * 2))
            {
                keyBox.PanelIndex = 8;
            }
            //10つ目
            else if (clickedX >= (startX + size * 4) && clickedX <= (startX + size * 5)
            && clickedY >= (startY + size) && clickedY <= (startY + size * 2))
            {
                keyBox.PanelIndex = 9;
            }
            //11つ目　　
            else if (clickedX >= (startX) && clickedX <= (startX + size)
            && clickedY >= (startY + size * 2) && clickedY <= (startY + size * 3))
            {
                // Panel 10 switches between the Japanese and English layouts: english or ENGLISH
                // go to japanese, and japanese or any other mode goes to english.
                // SetKeyboardContent runs only after ChangeMode has set the new mode, and one 半/全
                // element is sent on every press of this panel.
                keyBox.PanelIndex = 10;
                //mode切り替え
                if (mode.Mode == "english")
                    mode.ChangeMode("japanese");
                else if (mode.Mode == "ENGLISH")
                    mode.ChangeMode("japanese");
                else
                    mode.ChangeMode("english");
                keyBox.SetKeyboardContent();

                autoInputRobot.AutoInput(new KeyBoxElement("半/全", false, KeyCodes.VK_IME));
            }
            //12つ目
            else if (clickedX >= (startX + size) && clickedX <= (startX + size * 2)
            && clickedY >= (startY + size * 2) && clickedY <= (startY + size * 3))
            {
                keyBox.PanelIndex = 11;
            }
            //13つ目
            else if (clickedX >= (startX + size * 2) && clickedX <= (startX + size * 3)
            && clickedY >= (startY + size * 2) && clickedY <= (startY + size * 3))
            {
                keyBox.PanelIndex = 12;
            }
            //14つ目
            else if (clickedX >= (startX + size * 3) && clickedX <= (startX + size * 4)
            && clickedY >= (startY + size * 2) && clickedY <= (startY + size * 3))
            {
                keyBox.PanelIndex = 13;
            }
            //15つ目
            else if (clickedX >= (startX + size * 4) && clickedX <= (startX + size * 5)
            && clickedY >= (startY + size * 2) && clickedY <= (startY + size * 3))
            {
                keyBox.PanelIndex = 14;
            }
            //16つ目
            else if (clickedX >= (startX) && clickedX <= (startX + size)
            && clickedY >= (startY + size * 3) && clickedY <= (startY + size * 4))
            {
                // Panel 15 toggles between english and ENGLISH; from japanese or any other mode it
                // goes to ENGLISH and, only in that case, also sends 半/全.
                keyBox.PanelIndex = 15;
                //mode切り替え
                if (mode.Mode == "english")
                    mode.ChangeMode("ENGLISH");
                else if (mode.Mode == "ENGLISH")
                    mode.ChangeMode("english");
                else
                {
                    mode.ChangeMode("ENGLISH");
                    autoInputRobot.AutoInput(new KeyBoxElement("半/全", false, KeyCodes.VK_IME));
                }
                keyBox.SetKeyboardContent();
            }
            //17つ目
            else if (clickedX >= (startX + size) && clickedX <= (startX + size * 2)
            && clickedY >= (startY + size * 3) && clickedY <= (startY + size * 4))
            {
                keyBox.PanelIndex = 16;
            }
            //18つ目
            else if (clickedX >= (startX + size * 2) && clickedX <= (startX + size * 3)
            && clickedY >= (startY + size * 3) && clickedY <= (startY + size * 4))
            {
                keyBox.PanelIndex = 17;
            }
            //19つ目
            else if (clickedX >= (startX + size * 3) && clickedX <= (startX + size * 4)
            && clickedY >= (startY + size * 3) && clickedY <= (startY + size * 4))
            {
                keyBox.PanelIndex = 18;
            }
            //20つ目
            else if (clickedX >= (startX + size * 4) && clickedX <= (startX + size * 5)
            && clickedY >= (startY + size * 3) && clickedY <= (startY + size * 4))
            {
                keyBox.PanelIndex = 19;
            }
            //どこも押されていない
            else
            {
                keyBox.PanelIndex = -1;
            }

            //処理判別
            //フリック可能ならisPopup=true
            if (keyBox.PanelIndex >= 0 && keyBox.PanelIndex <= 9
            || (keyBox.PanelIndex >= 11 && keyBox.PanelIndex <= 13)
            || (keyBox.PanelIndex >= 16 && keyBox.PanelIndex <= 18))
            {
                // Panels 0-9, 11-13 and 16-18 open a flick popup; 10, 14, 15, 19 and the outside
                // value -1 do not, so their release uses the centre element, and -1 sends nothing
                // at all.
                isPopup = true;
            }
            //フリック処理が無い
            else if (keyBox.PanelIndex == 10 || (keyBox.PanelIndex == 14 || keyBox.PanelIndex == 15))
            {
                isPopup = false;
            }
            //どこも押されていない
            else
            {
                isPopup = false;
            }
        }

        //セッター、ゲッター
        public bool ShowSettingWindow
        {
            // Lets code outside this class mark the settings window as closed, so the next click
            // on the setting button creates a new SettingWindow instead of activating the old one.
            set { showSettingWindow = value; }
            get { return showSettingWindow; }
        }
    }
}
