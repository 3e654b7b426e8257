/*
 * Handles the guild challenge open reply by only setting SceneManager's isShowGuildBattleNotice
 * flag. The message content is not read and no event is raised here, so nothing is notified of the
 * change.
 */
using Game;
using ProtoMessage;
using UI;
using Util;
using Util.Network.NetWorkMessage;
using UIFrameWork;
using UnityEngine;

namespace ProtoNetWorkMessage
{
	public partial class WelfareMessage
	{
		public class Processer_OpenGuildChallengeResponse : ProcesserBase<ProtoMessage.OpenGuildChallengeResponse, Processer_OpenGuildChallengeResponse>
		{
			public const int ID = 150034;

			public Processer_OpenGuildChallengeResponse() { }

			public override void process()
			{
                //服务器 说可以弹出界面 跳到某处
                SceneManager.instance.isShowGuildBattleNotice = true;
			}

		}
	}
}
