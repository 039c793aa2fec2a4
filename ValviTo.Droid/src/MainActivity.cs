/*
 * Starts the Android app: it initializes Xamarin.Essentials and then Xamarin.Forms with this
 * activity and its saved state, and then hands a new App to the Forms host.
 */
using Android.App;
using Android.OS;

namespace ValviTo.Droid
{
    [Activity(Label = "ValviTo", Theme = "@style/MainTheme", MainLauncher = true)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }
    }
}
