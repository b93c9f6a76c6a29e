using UnityEngine;
using System;
using System.Collections.Generic;
using Game;
using MyNetwork;
using GUIGlobal;
using Game.MessagePacket;
using GameUI;

namespace Game
{
    public partial class GameNetwork
    {
        #region Account: register, password, bind phone

        // @4 u8 result: 0 registered, 1 the account is taken, other refused. The connection served only this.
        private void HandleRegistResult()
        {
            byte rs = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(rs == 0 ? 3000 : (rs == 1 ? 3001 : 3002)));
            this.Disconnect(false);
        }

        // @4 u8 result: 0 changed, other refused. The connection served only this.
        private void HandleChangePasswordResult()
        {
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(netMessage.GetInt8(GameCommon.commMsgSize) == 0 ? 3003 : 3004));
            this.Disconnect(false);
        }

        // @4 u8 result: 0 the phone is bound to the account, other refused.
        private void HandleBindPhone()
        {
            bool bound = netMessage.GetInt8(GameCommon.commMsgSize) == 0;
            UICache.BindPhoneCache.HasBindPhone = bound;
            UICache.BindPhoneCache.IsDoingBind = false;
            UICache.BindPhoneCache.UpdateBindPhone();
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(bound ? 3005 : 3006));
        }

        // @4 u8 result: 0 the password was changed through the bound phone, other refused. The connection served only this.
        private void HandleUseBindPhoneChangePSW()
        {
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(netMessage.GetInt8(GameCommon.commMsgSize) == 0 ? 3003 : 3004));
            this.Disconnect(false);
        }

        // @4 u8 result: 0 the phone is no longer bound, other refused.
        private void HandleDeletePhone()
        {
            bool deleted = netMessage.GetInt8(GameCommon.commMsgSize) == 0;
            UICache.BindPhoneCache.HasBindPhone = !deleted;
            UICache.BindPhoneCache.UpdateBindPhone();
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(deleted ? 3007 : 3008));
        }

        // @4 u8 verification codes the account may still be sent. The connection served only this.
        private void HandleVerifyCodeCount()
        {
            UICache.BindPhoneCache.VerifyCodeCount = netMessage.GetInt8(GameCommon.commMsgSize);
            UICache.BindPhoneCache.UpdateBindPhone();
            this.Disconnect(false);
        }

        // Asks how many verification codes the account may still be sent: the account (Delphi 20).
        public void SendVerifyCodeCount(string account)
        {
            PacketBuffer buffer = new PacketBuffer((UInt16)32);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)25));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)CS.CSMessageType.MSG_SMS_COUNT));
            buffer.AddDelphiString(account, 20);
            tcpClient.Send(buffer);
        }

        // A new password for the account whose bound phone got the code: account and phone (Delphi 20), new password MD5.
        public void SendChangePasswordByPhone(string account, string phone, string newPW)
        {
            if (!UILoginGlobal.CryptIsOk)
                return;

            PacketBuffer buffer = new PacketBuffer((UInt16)64);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)62));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)CS.CSMessageType.MSG_CHANGEPSW_USEBINDPHONE));
            buffer.AddDelphiString(account, 20);
            buffer.AddDelphiString(phone, 20);
            buffer.AddMD5String(newPW);
            buffer.DoMyEncrypt(EncryptKey);
            tcpClient.Send(buffer);
        }
        #endregion
    }
}
