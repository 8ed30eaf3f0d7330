/*
 * Runs the online translation page. The user picks a direction by focusing one of two controls,
 * which sets fromlang and tolang and swaps which marker rectangle shows. btnTranslate_Click puts
 * those codes and the escaped input into a query URL and starts an asynchronous WebClient
 * download. The completion handler writes the reply's XML text content into txtOutput. Other
 * controls swap, copy or clear the texts, and the Changed handlers dim or brighten the clear and
 * copy icons to match whether each box holds text.
 */
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using 有道词典.TranslatorService;

namespace 有道词典
{
    public partial class Stc : PhoneApplicationPage
    {
       //初始值定义
        string fromlang = "en";
        /// <summary>
        /// These defaults give English to Chinese, which matches rectangle3 being the visible
        /// marker when the page is built.
        /// </summary>
        string tolang = "zh-chs";
        /// <summary>
        /// toggle only holds the input text while btToggle_Click swaps the boxes; uri holds the
        /// most recent query.
        /// </summary>
        string toggle = null;
        string uri = null;
        
       //声音文件
        static SoundEffect effectAbout = SoundEffect.FromStream(TitleContainer.OpenStream("sound/About.wav"));
        /// <summary>
        /// Unlike MainPage, this page plays every sound without checking any sound setting.
        /// </summary>
        static SoundEffect effectClear = SoundEffect.FromStream(TitleContainer.OpenStream("sound/Clear.wav"));
        static SoundEffect effectLoaded = SoundEffect.FromStream(TitleContainer.OpenStream("sound/Loaded.wav"));
        static SoundEffect effectNetwork = SoundEffect.FromStream(TitleContainer.OpenStream("sound/Network.wav"));
        static SoundEffect effectPress = SoundEffect.FromStream(TitleContainer.OpenStream("sound/Press.wav"));
        static SoundEffect effectNowords = SoundEffect.FromStream(TitleContainer.OpenStream("sound/NoWords.wav"));
        static SoundEffect effectExit = SoundEffect.FromStream(TitleContainer.OpenStream("sound/Exit.wav"));

        public Stc()
        {
            InitializeComponent();
            rectangle3.Opacity = 1; //Eng->Chs的图标的透明度初始值
            rectangle4.Opacity = 0; //Chs->Eng的图标的透明度初始值
        }

        //返回主页面
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            effectPress.Play();
            // This pushes a new MainPage instead of going back, so its Loaded handler reads the
            // sound setting again.
            NavigationService.Navigate(new Uri("/Mainpage.xaml", UriKind.Relative));
        }

        //退出程序
        protected override void OnBackKeyPress( System.ComponentModel.CancelEventArgs e )
        {
            // e.Cancel stays unset, so the back press goes ahead; with the back stack emptied
            // there is no page to return to and the app closes.
            effectExit.Play();
            while (NavigationService.CanGoBack) NavigationService.RemoveBackEntry(); //清空返回栈，返回键便正常退出程序
        }


        //******************************************************
        //在线翻译功能。
        //1.检测文本框变化功能
        //2.右侧按键
        //        语言选择
        //        文本交换，复制与清除
        //        翻译
        //******************************************************

        //1.检测文本框变化功能
        private void txtInput_Changed(object sender, TextChangedEventArgs e)
        {
            //判断文本框有无内容来设置清除键的透明度
            if (txtInput.Text == "")
                image2.Opacity = 0.1;
            else
                image2.Opacity = 0.4;
        }


        //检测文本框变化功能
        private void txtOutput_Changed(object sender, TextChangedEventArgs e)
        {
            //判断文本框有无内容来设置拷贝键的透明度
            if (txtOutput.Text == "")
                image3.Opacity = 0.1;
            else
                image3.Opacity = 0.4;
        }


        //2.右侧按键

        //清除图标的功能
        private void backImg_Tap(object sender, GestureEventArgs e)
        {
            // Setting Text raises txtInput_Changed, which dims the clear icon to 0.1.
            effectClear.Play();
            txtInput.Text = "";
        }
        
        //拷贝图标的功能
        private void copyImg_Tap(object sender, GestureEventArgs e)
        {
            effectClear.Play();
            Clipboard.SetText(txtOutput.Text);
            // The copy icon is dimmed right after copying and returns to 0.4 on the next change to
            // txtOutput.
            image3.Opacity = 0.1;
        }


        //语言转换（Eng->Chs,Chs->Eng）功能
        private void ENtoCH_GotFocus(object sender, RoutedEventArgs e)
        {  
            effectPress.Play();
            // Only state changes here: the codes take effect in the next query, and a translation
            // already shown is left as it is.
            fromlang = "en";
            tolang = "zh-chs";
            rectangle4.Opacity = 0;
            rectangle3.Opacity = 1;
        }

        

        private void CHtoEN_GotFocus(object sender, RoutedEventArgs e)
        {
            effectPress.Play();
            fromlang = "zh-chs";
            tolang = "en";
            rectangle3.Opacity = 0;
            rectangle4.Opacity = 1; 
       
        }

        //文本交换功能
        private void btToggle_Click(object sender, RoutedEventArgs e)
        {
            effectPress.Play();
            // Both assignments raise the Changed handlers, so both icons' opacities follow the
            // swapped texts.
            toggle = txtInput.Text; //交换文本
            txtInput.Text = txtOutput.Text;
            txtOutput.Text = toggle;
        }

       //翻译功能
        private void btnTranslate_Click(object sender, RoutedEventArgs e)
        {
            effectPress.Play();
            // The query is assembled from fromlang, tolang and the escaped input text. The reply
            // is expected as XML.
            uri = "http://api.microsofttranslator.com/V2/Http.svc/Translate?appId=YOUR_APP_ID&from=" + fromlang + "&to=" + tolang + "&text=" + Uri.EscapeDataString(txtInput.Text);//查询参数，返回XML代码
            // Each click creates its own client and request, and every successful reply overwrites
            // txtOutput when it arrives.
            WebClient client = new WebClient();
            client.DownloadStringCompleted += client_DownloadStringCompleted;
            client.DownloadStringAsync(new Uri(uri));
            // This plays when the request starts, not when the reply arrives.
            effectLoaded.Play();
        }        

        //显示翻译结果
        private void client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // A failed download leaves txtOutput unchanged and shows no message. On success, Value
            // joins all text inside the root, so <string>hello</string> yields hello.
            if (e.Error == null)
                txtOutput.Text = XElement.Parse(e.Result).Value;
        }
        
    }
}
