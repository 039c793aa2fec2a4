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
            // Online, each tap pushes the menu; still offline, a new page takes this one's place.
            if (CrossConnectivity.Current.IsConnected)
            {   
            await Navigation.PushAsync(new MainPage());
            }
            else
            {
            Navigation.InsertPageBefore(new SemConexao(), this);
            await Navigation.PopAsync();
            }
        }
    }
}
