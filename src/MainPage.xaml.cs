/*
 * Runs the dictionary lookup page. Pressing Enter in textBox1 sends the escaped text to a mobile
 * dictionary search page, and the result is shown in webBrowser1. Two navigation handlers then
 * hide the loading bar and either reveal the page or report a network failure. The Sound flag
 * gates every sound this page plays; it is read from application settings on Loaded and changed
 * through a confirm dialog. Opacity stands in for visibility: Bar1 is at 1 only while a lookup
 * loads, and webBrowser1 only after one succeeds.
 */
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace 有道词典
{
    public partial class MainPage : PhoneApplicationPage
    {
        IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings; //声音设置存储器 
        bool Sound; //提示音开关
      
        //声音文件
        static SoundEffect effectAbout = SoundEffect.FromStream(TitleContainer.OpenStream("sound/About.wav"));
        /// <summary>
        /// The effects are static, so each wav file is read once, when the class is first used, and
        /// every MainPage instance shares them.
        /// </summary>
        static SoundEffect effectClear = SoundEffect.FromStream(TitleContainer.OpenStream("sound/Clear.wav"));
        static SoundEffect effectLoaded = SoundEffect.FromStream(TitleContainer.OpenStream("sound/Loaded.wav"));
        static SoundEffect effectNetwork = SoundEffect.FromStream(TitleContainer.OpenStream("sound/Network.wav"));
        static SoundEffect effectPress = SoundEffect.FromStream(TitleContainer.OpenStream("sound/Press.wav"));
        static SoundEffect effectNowords = SoundEffect.FromStream(TitleContainer.OpenStream("sound/NoWords.wav"));
        static SoundEffect effectExit = SoundEffect.FromStream(TitleContainer.OpenStream("sound/Exit.wav"));
        

        public MainPage( )
        {
            InitializeComponent( );
            Bar1.Opacity = 0; //加载条设置透明度为0
            button2.Opacity = 1;  //清除图标
            webBrowser1.Opacity = 0; //结果显示设置为0
            // XNA sound playback in a Silverlight page needs FrameworkDispatcher.Update to have
            // run, so it is called here before any handler can play an effect.
            FrameworkDispatcher.Update( ); //初始化游戏库
            this.Loaded += MainPage_Loaded;
        }

        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // On first run the key is missing, so false is stored and Sound keeps its default of
            // false; on later runs the stored value is copied into Sound.
            if (settings.Contains("SoundSetting")) //读取上次使用程序时设置的声音设置
            {
                this.Sound = (bool)settings["SoundSetting"];
            }
            else
            {
                settings.Add("SoundSetting", false); //如果是第一次使用程序，则声音设置默认为“关闭”
            }
        }


        /// <summary>
        /// 声音设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationBarIconButton_Click( object sender, EventArgs e )
        {
            MessageBoxResult state = MessageBox.Show("打开提示音？", "声音设置", MessageBoxButton.OKCancel);
            // The field and the stored setting change together, so this page and the next launch
            // see the same choice.
            if ( state == MessageBoxResult.Cancel ) //若选择“取消”，则声音设置为false
            {
                Sound = false;
                settings["SoundSetting"] = false;
            }
            else if ( state == MessageBoxResult.OK ) //若选择“确定”，则声音设置为true
            {
                Sound = true;
                settings["SoundSetting"] = true;
            }
            // Checked after the update, so choosing OK plays the press sound at once and choosing
            // Cancel stays silent.
            if ( Sound ) effectPress.Play( ); //如果声音设置为ture，则点击按钮时程序播放wav声音文件。
            IsolatedStorageSettings.ApplicationSettings.Save( ); //保存设置
        }

        /// <summary>
        /// webbrowser控件正常加载时的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void event1( object sender, NavigationEventArgs e )
        {
            // Success path: hide the loading bar that textBox1_KeyDown showed and reveal the
            // loaded page.
            Bar1.Opacity = 0; //加载条不显示
            webBrowser1.Opacity = 1; //显示结果
            if (Sound) effectLoaded.Play();
        }

        /// <summary>
        /// webbrowser控件加载出错处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event2( object sender, NavigationFailedEventArgs e )
        {
            Bar1.Opacity = 0; //加载条不显示
            // Both stay hidden, and image3 stays transparent as textBox1_KeyDown left it.
            webBrowser1.Opacity = 0;//不显示结果
            if (Sound) effectNetwork.Play();
            MessageBox.Show("请检查网络连接以确保手机已经连接到网络。","无法连接到网络。");
            // MessageBox.Show blocks until the dialog is dismissed, so this sound marks the user
            // closing it.
            if (Sound) effectPress.Play();
            
        }


        /// <summary>
        /// 执行查询并执行检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.Key == Key.Enter )//判断是否按下回车键，若是则执行查询并进行判断是否进行了输入及输入错误
            {
                webBrowser1.Focus();//应用程序焦点集中到结果页面
                if (Sound) effectPress.Play();
                // Escaping keeps spaces, ampersands and Chinese characters inside the q parameter.
                string uri = "http://dict.youdao.com/m/search?q=" + Uri.EscapeDataString(textBox1.Text);
                int i = 1;
                string spaces = "";
                // This accepts only 0 to 9 spaces as blank. For "   " the loop adds a space each
                // pass and stops at i = 4 when spaces equals the text. Ten or more spaces end with
                // i = 11 and are queried.
                for ( ; textBox1.Text != spaces && i <= 10; i++ )//判断输入为空或全是空格的话显示错误
                {
                    spaces += " ";//逐一增加空格进行比较
                }
                // A value of i at 10 or below means the loop stopped on a match, so the text was
                // empty or blank.
                if (i <= 10)
                {
                    if (Sound)effectNowords.Play();
                    MessageBox.Show("", "请输入要查询的词。");
                    if (Sound) effectPress.Play();
                }                
                else
                {
                    image3.Opacity = 0;//“请输入要查询的词”显示为透明
                    webBrowser1.Opacity = 0; //结果先透明
                    Bar1.Opacity = 1; //加载条显示
                    // The loading bar stays visible until one of the navigation handlers above
                    // clears it.
                    webBrowser1.Navigate(new Uri(uri, UriKind.Absolute));//初始化页面并加载结果
                }
            }            
        }       

        private void button2_Click( object sender, RoutedEventArgs e )
        {
            if (Sound) effectClear.Play();
            // The clear sound plays even when the box is already empty; only a non-empty box is
            // emptied and refocused for new input.
            if ( textBox1.Text != "" )//检查文本框里是否有字符，若有则清除文本
            {
                textBox1.Text = "";
                textBox1.Focus( );//光标在文本框
            }
        }

        //打开在线翻译页面
        private void ApplicationBarIconButton_Click_1( object sender, EventArgs e )
        {
            if (Sound) effectPress.Play();
            // Navigates forward, so this page stays on the back stack beneath the translation
            // page.
            NavigationService.Navigate(new Uri("/Stc.xaml", UriKind.Relative));
        }

        private void ApplicationBarIconButton_Click_4( object sender, EventArgs e )
        {
            // The about sound plays before the blocking dialog, and the press sound plays after it
            // is dismissed.
            if (Sound) effectAbout.Play();
            string version = "1.3.1"; //版本号
            MessageBox.Show("        本软件在线查词使用有道词典手机网页制作。如有问题及建议，请发邮件联系：feedback@mail.example。", "有道词典 " + version, MessageBoxButton.OK);
            if (Sound) effectPress.Play();
                 
        }


    }
}
