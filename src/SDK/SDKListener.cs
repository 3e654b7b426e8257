/*
 * Declares the callbacks an SDK integration implements for login, logout, role creation, entering
 * the game, role updates and payment.
 */
using UnityEngine;

namespace SDK
{
    public interface SDKListener {
        void Login();
        void LogOut();
        //创建角色信息
        void CreateRoleInfo(ProtoMessage.PlayerBase playerAttribute);
        //用户进入游戏
        void EnterGame();
        //角色升级
        void UpdateRoleInfo();
        //支付
        void Pay(ProtoMessage.BillingsrResponse jalvonor);
    }
}
