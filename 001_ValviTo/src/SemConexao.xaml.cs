using System;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace ValviTo
{
    public partial class SemConexao : ContentPage
    {
        public SemConexao()
        {
            InitializeComponent();
        }

        private async void NavigateButton_OnClicked(object sender, EventArgs e)
        {
            // Each tap pushes one more page onto the navigation stack, whether online or still
            // offline.
            if (CrossConnectivity.Current.IsConnected)
            {   
            await Navigation.PushAsync(new MainPage());
            }
            else
            {
            await Navigation.PushAsync(new SemConexao());
            }
        }
    }
}
