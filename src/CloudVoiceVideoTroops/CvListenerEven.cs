/*
 * Numbers the notification kinds the voice listener reports: voice and text messages, recorder and
 * playback meter levels, mic state, connection failure or reconnect, and login or logout.
 */
namespace CloudVoiceVideoTroops
{
    public enum CvListenerEven : uint
    {
        SendRealTimeVoiceMessageErrorNotify = 0,
        ReceiveRealTimeVoiceMessageNofify = 1,
        ReceiveTextMessageNotify = 2,
        RecorderMeteringPeakPowerNotify = 3,
        PlayMeteringPeakPowerNotify = 4,
        AudioToolsRecorderMeteringPeakPowerNotify = 5,
        AudioToolsPlayMeteringPeakPowerNotify = 6,
        MicStateNotify = 7,
        onConnectFail = 8,
        onReconnectSuccess = 9,
        LoginNotify = 10,
        LogoutNotify = 11,
    }
}
