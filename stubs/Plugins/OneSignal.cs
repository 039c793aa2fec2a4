// Stand-in for the OneSignal push SDK (OneSignalSDK.Xamarin, not served): registers this device under a new id.
using System;
using System.Threading.Tasks;

namespace OneSignalSDK.Xamarin
{
    public class OneSignal
    {
        public static OneSignal Default { get; } = new OneSignal();

        public DeviceState DeviceState { get; } = new DeviceState();

        public void Initialize(string appId)
        {
            DeviceState.userId = Guid.NewGuid().ToString();
        }

        public Task<bool> PromptForPushNotificationsWithUserResponse()
        {
            return Task.FromResult(DeviceState.userId != null);
        }
    }

    public class DeviceState
    {
        public string userId { get; internal set; }
    }
}
