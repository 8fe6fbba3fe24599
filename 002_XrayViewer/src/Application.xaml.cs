using System.Windows;

namespace Xray.Viewer
{
    /// <summary>
    /// Interaction logic for Application.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
