using Game;
using ProtoMessage;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Job 46 after job 35: the flag battle's messages once the big map has been opened and closed.</summary>
    public class FlagTests
    {
        public FlagTests()
        {
            Launch.Prepare();
        }

        // Job 46: the map panel is destroyed when hidden; its flag pins leave the flag status event with it (they threw on
        // every flag brought home, and the message batch stalled).
        [Fact]
        public void ClosedMapPanelLetsTheFlagStatusPass()
        {
            var info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            long me = info.ID;
            info.ID = 7001;
            WirePeer.Tables((SingleInstance<MapDefManager>.instance, 1001));
            var scene = new Scene();
            scene.Load(1001);
            object scenes = typeof(SingleInstance<>).MakeGenericType(typeof(Scene).Assembly.GetType("Game.SceneManager")).GetProperty("instance").GetValue(null);
            var curScene = scenes.GetType().GetProperty("CurScene");
            object before = curScene.GetValue(scenes);
            curScene.SetValue(scenes, scene);
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_map_panel");
            ui.HideUI("ui_map_panel");
            UnityEngine.EngineLoop.Tick();
            try { SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Update_FlagStatus, new FlagStatusResponse { playerId = 0 }); }
            finally { curScene.SetValue(scenes, before); info.ID = me; } // the other tests run outside a scene
        }
    }
}
