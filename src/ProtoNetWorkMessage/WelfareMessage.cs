/*
 * Handles the qualification enquiry reply: when GoodList is non-null and non-empty it opens the
 * gongche reward panel with the message, then always raises Update_QualificationEnquiry.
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
		public class Processer_QualificationEnquiryResponse : ProcesserBase<ProtoMessage.QualificationEnquiryResponse, Processer_QualificationEnquiryResponse>
		{
			public const int ID = 150031;

			public Processer_QualificationEnquiryResponse() { }

			public override void process()
			{
                // A null or empty GoodList skips the panel, but the update event below is still
                // raised.
                if (m_ProtoObj.GoodList != null)
				{
					if (m_ProtoObj.GoodList.Count > 0)
					{
						//获得检验到的资质奖励
						UIManager.Instance.ShowUI("ui_gongche_reward_panel",new object[]{ m_ProtoObj });
					}
				}

				GameEventManager.Instance.OnEvent<QualificationEnquiryResponse>(GameEventEnum.Update_QualificationEnquiry,m_ProtoObj);

			}

		}
	}
}
