using System.Windows;

namespace GarmeRen
{
    public partial class App : Application
    {
    }
}
