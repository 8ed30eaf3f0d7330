/*
 * Constructs the application and makes a new phone frame its root visual, ready for navigation.
 */
using Microsoft.Phone.Controls;
using System.Windows;

namespace 有道词典
{
    public partial class App : Application
    {
        public App( )
        {
            InitializeComponent( );
            RootVisual = new PhoneApplicationFrame( ); //应用程序的根框架
        }
    }
}
